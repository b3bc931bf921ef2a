/*
 * Creates a border with framework-element properties. It adds the one "child" it draws around,
 * its brushes, thicknesses and corner radius.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFBorder {
		public static V8ObjectImp Create(V8 v8) {
			Border border = new Border ();
			V8ObjectImp o = new V8ObjectImp (v8, border);
			// Its instance is discarded; it is built only for what its constructor adds to o.
			new WPFFrameworkElement<Border> (o, border, v8);

			// Child is read and written by name through an Accessor, so any object value is passed
			// through unconverted.
			Property.Base.Attach (o, new Property.Accessor<object> (border, "Child"), "child", v8);
			// The getter turns the WPF brush into a script value with MakeBrush and v8. The setter
			// turns a script value back into a brush with the one-argument overload.
			o.Property ("background", () => {
				return WPFBrush.MakeBrush (border.Background, v8);
			}, (object b) => {
				border.Background = WPFBrush.MakeBrush (b);
			});
			o.Property ("borderBrush", () => {
				return WPFBrush.MakeBrush (border.BorderBrush, v8);
			}, (object b) => {
				border.BorderBrush = WPFBrush.MakeBrush (b);
			});
			// These attach the Border's own members, which WPFFrameworkElement does not add.
			Property.Thickness.Attach (o, new Property.Accessor<Thickness> (border, "BorderThickness"), "borderThickness", v8);
			Property.Thickness.Attach (o, new Property.Accessor<Thickness> (border, "Padding"), "padding", v8);
			Property.CornerRadius.Attach (o, new Property.Accessor<CornerRadius> (border, "CornerRadius"), "cornerRadius", v8);
			return o;
		}
	}
}
