/*
 * Registers script properties for any WPF Shape on its wrapper: fill and stroke brushes, the dash
 * pattern, stretch, line caps and joins, and numeric stroke settings. Brushes convert through
 * WPFBrush.MakeBrush and enum values through the Property helpers, each closing over the live
 * shape.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;


namespace valratia.plugin.net.bridge.UI
{
    public class WPFShape<T> where T : System.Windows.Shapes.Shape
    {
        public WPFShape(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("fill", () => { return WPFBrush.MakeBrush(e.Fill, v8); },
                        b => { e.Fill = WPFBrush.MakeBrush(b); });

            o.Property("stroke", () => { return WPFBrush.MakeBrush(e.Stroke, v8); },
                        b => { e.Stroke = WPFBrush.MakeBrush(b); });

            // The getter always returns null, so scripts can set the dash pattern but cannot read
            // it back.
            o.Property("strokeDashArray", () => { return null; },
                        t =>
                        {
                            // A value that is not an array fails this cast and throws, and a null
                            // array leaves the current dash pattern in place.
                            Array arr = (Array)t;

                            if (arr != null)
                            {
                                DoubleCollection col = new DoubleCollection();
                                // Each element is converted to double in order. For example, [4,
                                // 2] with strokeThickness 2 draws 8-unit dashes with 4-unit gaps,
                                // because WPF scales dash entries by the stroke thickness.
                                for (int i = 0; i < arr.Length; ++i)
                                {
                                    col.Add(System.Convert.ToDouble(arr.GetValue(i)));
                                }
                                e.StrokeDashArray = col;
                            }
                        });

            valratia.plugin.net.bridge.UI.Property.Stretch.Attach(o, new Property.Accessor<Stretch>(e, "Stretch"), "stretch", v8);
            valratia.plugin.net.bridge.UI.Property.PenLineCap.Attach(o, new Property.Accessor<PenLineCap>(e, "StrokeDashCap"), "strokeDashCap", v8);
            valratia.plugin.net.bridge.UI.Property.PenLineCap.Attach(o, new Property.Accessor<PenLineCap>(e, "StrokeEndLineCap"), "strokeEndLineCap", v8);
            valratia.plugin.net.bridge.UI.Property.PenLineCap.Attach(o, new Property.Accessor<PenLineCap>(e, "StrokeStartLineCap"), "strokeStartLineCap", v8);
            valratia.plugin.net.bridge.UI.Property.PenLineJoin.Attach(o, new Property.Accessor<PenLineJoin>(e, "StrokeLineJoin"), "strokeLineJoin", v8);

            o.Property("strokeDashOffset", () => { return e.StrokeDashOffset; },
                        of => { e.StrokeDashOffset = System.Convert.ToDouble(of); });

            o.Property("strokeThickness", () => { return e.StrokeThickness; },
                        of => { e.StrokeThickness = System.Convert.ToDouble(of); });
        }
    }
}
