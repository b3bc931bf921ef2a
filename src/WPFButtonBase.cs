/*
 * Adds the command property and click forwarding that all buttons share, then builds plain buttons
 * with default and cancel flags on top of the framework-element, content-control and control
 * properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI {
public class WPFButtonBase<T> where T: ButtonBase {
	public WPFButtonBase(V8ObjectImp obj, T e, V8 v8) {
		obj.Property (
			"command",
			() => {
				if (e.Command != null) {
					return new V8ObjectImp(v8, e.Command);
				}
				return null;
			},
			(object c) => {
				// A value that is not a wrapper fails the cast and is stored as the button's
				// Content instead.
				try {
					V8ObjectImp o = (V8ObjectImp)c;
					if (o != null) {
						e.Command = (System.Windows.Input.ICommand)o.GetHolder();
					}
				} catch(Exception) {
					e.Content = c;
				}
			});
		// Every click calls the script's "clicked" member with no arguments.
		e.Click += new RoutedEventHandler ((object sender, RoutedEventArgs ev) => {
			obj.CallMethod("clicked", null);
		});
	}
}
	public class WPFButton {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			Button button = new Button ();
			V8ObjectImp o = new V8ObjectImp (v8, button);
			new WPFFrameworkElement<Button> (o, button, v8);
			new WPFContentControl<Button> (o, button, v8);
			new WPFControl<Button> (o, button, v8);
			new WPFButtonBase<Button> (o, button, v8);

			// IsDefault and IsCancel let the Enter and Escape keys activate the button in WPF.
			o.Property ("default", () => {
				return button.IsDefault;
			}, (object d) => {
				button.IsDefault = Convert.ToBoolean(d);
			});
			o.Property ("cancel", () => {
				return button.IsCancel;
			}, (object d) => {
				button.IsCancel = Convert.ToBoolean(d);
			});
			return o;
		}
	}
}
