/*
 * Creates a WPF Polyline wrapped for script access, with framework-element and shape property
 * sets, its fill rule as "fillRule" and its points as "points".
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Ink;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFPolyline
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Polyline pl = new Polyline();
            V8ObjectImp obj = new V8ObjectImp(v8, pl);

            new WPFFrameworkElement<Polyline>(obj, pl, v8);
            new WPFShape<Polyline>(obj, pl, v8);

            // Must run before the "points" attach below, which is handed this PointCollection
            // instance.
            pl.Points = new PointCollection();

            Property.FillRule.Attach(obj,
                        new Property.Accessor<FillRule>(pl, "FillRule"),
                        "fillRule");

            Property.Collection<Point>.Attach(obj, pl.Points, "points", v8);

            return obj;
        }
    }
}
