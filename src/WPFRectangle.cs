/*
 * Creates a rectangle shape and its wrapper, then adds the shared framework-element and shape
 * properties to that same wrapper.
 */
using System.Windows;
using System.Windows.Controls;
using Shapes = System.Windows.Shapes;

namespace valratia.plugin.net.bridge.UI {
	public class WPFRectangle {
		public static V8ObjectImp Create(V8 v8) {
			Shapes.Rectangle rect = new Shapes.Rectangle ();
			V8ObjectImp o = new V8ObjectImp (v8, rect);
			new WPFFrameworkElement<Shapes.Rectangle> (o, rect, v8);
			new WPFShape<Shapes.Rectangle> (o, rect, v8);
			return o;
		}
	}
}
