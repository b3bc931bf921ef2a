/*
 * Creates an ellipse shape and its wrapper, then adds the shared framework-element and shape
 * properties to that same wrapper.
 */
using System.Windows;
using System.Windows.Controls;
using Shapes = System.Windows.Shapes;

namespace valratia.plugin.net.bridge.UI {
	public class WPFEllipse {
		public static V8ObjectImp Create(V8 v8) {
			Shapes.Ellipse ellipse = new Shapes.Ellipse ();
			V8ObjectImp o = new V8ObjectImp (v8, ellipse);
			new WPFFrameworkElement<Shapes.Ellipse> (o, ellipse, v8);
			new WPFShape<Shapes.Ellipse> (o, ellipse, v8);
			return o;
		}
	}
}
