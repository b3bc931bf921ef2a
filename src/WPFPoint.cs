/*
 * Wraps a System.Windows.Point with read-write "x" and "y" properties. Point is a value type, so
 * the wrapper holds a boxed copy; each setter reads it, changes one coordinate, and stores it back
 * with SetHolder.
 */
using System;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    class WPFPoint
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Point point = new Point();
            V8ObjectImp obj = new V8ObjectImp(v8, point);

            obj.Property("x",
                () =>
                {
                    return ((Point) obj.GetHolder()).X;
                },
                (v) =>
                {
                    // Without SetHolder the change would stay on the local p; setting x to 3 on
                    // (0,0) stores (3,0).
                    Point p = (Point) obj.GetHolder();
                    p.X = Convert.ToDouble(v);
                    obj.SetHolder(p);
                });

            obj.Property("y",
                () =>
                {
                    return ((Point) obj.GetHolder()).Y;
                },
                (v) =>
                {
                    Point p = (Point) obj.GetHolder();
                    p.Y = Convert.ToDouble(v);
                    obj.SetHolder(p);
                });

            return obj;
        }
    }
}
