/*
 * Creates a line shape with framework-element and shape properties and adds its four endpoint
 * coordinates, which are converted to double when set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Shapes = System.Windows.Shapes;

namespace valratia.plugin.net.bridge.UI {
	public class WPFLine {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			Shapes.Line line = new Shapes.Line ();
			V8ObjectImp o = new V8ObjectImp (v8, line);
			new WPFFrameworkElement<Shapes.Line> (o, line, v8);
			new WPFShape<Shapes.Line> (o, line, v8);

			// Coordinates are in the line's own space; x1=0, y1=0, x2=100, y2=50 draws a segment
			// 100 wide and 50 high.
			o.Property ("x1", () => {
				return line.X1;
			}, (object v) => {
				line.X1 = Convert.ToDouble(v);
			});
			o.Property ("x2", () => {
				return line.X2;
			}, (object v) => {
				line.X2 = Convert.ToDouble(v);
			});
			o.Property ("y1", () => {
				return line.Y1;
			}, (object v) => {
				line.Y1 = Convert.ToDouble(v);
			});
			o.Property ("y2", () => {
				return line.Y2;
			}, (object v) => {
				line.Y2 = Convert.ToDouble(v);
			});
			return o;
		}
	}
}
