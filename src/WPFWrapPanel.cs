/*
 * Creates a wrap panel with framework-element and panel properties. It adds an "orientation"
 * property through the shared orientation helper, plus item width and height, which are converted
 * to double when set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFWrapPanel {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			WrapPanel wrap = new WrapPanel ();
			V8ObjectImp o = new V8ObjectImp (v8, wrap);
			new WPFFrameworkElement<WrapPanel> (o, wrap, v8);
			new WPFPanel<WrapPanel> (o, wrap, v8);

			Property.Orientation.Attach (o, new Property.Accessor<Orientation>(wrap, "Orientation"), "orientation");
			o.Property ("itemWidth", () => {
				return wrap.ItemWidth;
			}, (object w) => {
				wrap.ItemWidth = Convert.ToDouble(w);
			});
			o.Property ("itemHeight", () => {
				return wrap.ItemHeight;
			}, (object h) => {
				wrap.ItemHeight = Convert.ToDouble(h);
			});
			return o;
		}
	}
}
