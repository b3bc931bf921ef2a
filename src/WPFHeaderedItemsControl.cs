/*
 * Adds a "header" property to headered item controls. On read it returns the wrapper attached to
 * the header element, or a new one, and a plain header, such as text, as it is. On write it
 * accepts a wrapper, whose holder becomes the header, or any plain value, such as text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI {
public class WPFHeaderedItemsControl<T> where T: HeaderedItemsControl {
	public WPFHeaderedItemsControl(V8ObjectImp o, T e, V8 v8) {
		o.Property (
			"header",
			() => {
				if (e.Header != null && !(e.Header is DependencyObject)) {
					return e.Header;
				}
				DependencyObject v = (DependencyObject)(e.Header);
				V8ObjectImp ret = V8ObjectAttached.Get (v);
				if (ret == null) {
					ret = new V8ObjectImp(v8, v);
				}
				return ret;
			},
			(object t) => {
				try {
					V8ObjectImp ret = (V8ObjectImp)t;
					if (ret != null) {
						e.Header = ret.GetHolder ();
					}
				} catch(Exception) {
					e.Header = t;
				}
			});
	}
}
}
