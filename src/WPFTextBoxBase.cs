/*
 * Adds scroll-bar and read-only properties shared by text boxes. It then builds a text box whose
 * text script code can read and set, and which reports every change to the script.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI {
public class WPFTextBoxBase<T> where T: TextBoxBase {
	public WPFTextBoxBase(V8ObjectImp o, T e, V8 v8) {
		// "hscroll" and "vscroll" map to horizontal and vertical scroll-bar visibility through the
		// shared helper.
		Property.ScrollBarVisibility.Attach (
			o,
			new Property.Accessor<ScrollBarVisibility>(e, "HorizontalScrollBarVisibility"),
			"hscroll");
		Property.ScrollBarVisibility.Attach (
			o,
			new Property.Accessor<ScrollBarVisibility>(e, "VerticalScrollBarVisibility"),
			"vscroll");
		o.Property (
			"readonly",
			() => {
				return e.IsReadOnly;
			},
			(object t) => {
				e.IsReadOnly = Convert.ToBoolean(t);
			});
	}
}
	public class WPFTextBox {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			TextBox box = new TextBox ();
			V8ObjectImp obj = new V8ObjectImp (v8, box);
			new WPFFrameworkElement<TextBox> (obj, box, v8);
			new WPFControl<TextBox> (obj, box, v8);
			new WPFTextBoxBase<TextBox> (obj, box, v8);

			obj.Property ("text", () => {
				return box.Text;
			}, (object t) => {
				// The value is stored as its ToString form, so the number 5 becomes "5".
				box.Text = t.ToString ();
			});
			box.TextChanged += new TextChangedEventHandler((object sender, TextChangedEventArgs e) => {
				// Passes the whole new text as the single argument; TextChanged also fires when
				// script code sets "text".
				obj.CallMethod("changed", new object[]{box.Text});
			});
			return obj;
		}
	}
}
