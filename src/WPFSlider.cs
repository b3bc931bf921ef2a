/*
 * Creates a slider with framework-element, control and range properties, and an "orientation"
 * property set through the shared orientation helper.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFSlider {
		public static V8ObjectImp Create(V8 v8) {
			Slider slider = new Slider ();
			V8ObjectImp o = new V8ObjectImp (v8, slider);
			new WPFFrameworkElement<Slider> (o, slider, v8);
			new WPFControl<Slider> (o, slider, v8);
			new WPFRangeBase<Slider> (o, slider, v8);

			Property.Orientation.Attach (o, new Property.Accessor<Orientation>(slider, "Orientation"), "orientation");
			return o;
		}
	}
}
