/*
 * Wraps a Polygon with element and shape members, its fill rule and a live "points" collection.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System.Windows;
	using System.Windows.Shapes;
	using System.Windows.Media;

	public class WPFPolygon
	{
		public static V8ObjectImp Create (V8 v8)
		{
			Polygon			p=new Polygon();
			V8ObjectImp		o=new V8ObjectImp(v8, p);

			new WPFFrameworkElement<Polygon>(o, p, v8);
			new WPFShape<Polygon>(o, p, v8);

			// The collection is assigned before Attach so that script edits go to the same
			// instance the polygon draws from.
			p.Points=new PointCollection();
			Property.FillRule.Attach(o, new Property.Accessor<FillRule>(p, "FillRule"), "fillRule");
			valratia.plugin.net.bridge.UI.Property.Collection<Point>.Attach(o, p.Points, "points", v8);
			return o;
		}
	}
}
