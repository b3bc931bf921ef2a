/*
 * Exposes a RangeBase control's limits, value and step sizes as script properties, with "min" and
 * "max" as second names over the same Minimum and Maximum. Every value change is reported to the
 * script method "changed".
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFRangeBase<T>
        where T : RangeBase
    {
        public WPFRangeBase(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("minimum", delegate()
            {
                return e.Minimum;
            }, delegate(object m)
            {
                e.Minimum = Convert.ToDouble(m);
            });

            o.Property("min", delegate()
            {
                return e.Minimum;
            }, delegate(object m)
            {
                e.Minimum = Convert.ToDouble(m);
            });

            o.Property("maximum", delegate()
            {
                return e.Maximum;
            }, delegate(object m)
            {
                e.Maximum = Convert.ToDouble(m);
            });

            o.Property("max", delegate()
            {
                return e.Maximum;
            }, delegate(object m)
            {
                e.Maximum = Convert.ToDouble(m);
            });

            o.Property("value", delegate()
            {
                return e.Value;
            }, delegate(object v)
            {
                // WPF coerces Value into the current range, so with minimum 0 and maximum 10,
                // writing 15 stores 10.
                e.Value = Convert.ToDouble(v);
            });

            o.Property("smallChange", delegate()
            {
                return e.SmallChange;
            }, delegate(object v)
            {
                e.SmallChange = Convert.ToDouble(v);
            });

            o.Property("largeChange", delegate()
            {
                return e.LargeChange;
            }, delegate(object v)
            {
                e.LargeChange = Convert.ToDouble(v);
            });

            // ValueChanged is raised for any change of Value, including a script write or a
            // coercion after a new maximum, so "changed" also fires for the script's own writes;
            // it receives only the new value.
            e.ValueChanged += delegate(object sender, RoutedPropertyChangedEventArgs<double> val)
            {
                o.CallMethod("changed", val.NewValue);
            };
        }
    }
}
