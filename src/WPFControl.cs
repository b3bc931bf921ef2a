/*
 * Registers script-visible properties and one event for any WPF Control on its wrapper object.
 * Each property pairs a getter and a setter that close over the control, so reads and writes go
 * straight to the live element. Brushes pass through WPFBrush.MakeBrush in both directions.
 * Thickness, alignment and font values go through the Property helpers, which reach the control's
 * property by its name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFControl<T> where T : Control
    {
        public WPFControl(V8ObjectImp o, T e, V8 v8)
        {

            o.Property("borderBrush", () => { return WPFBrush.MakeBrush(e.BorderBrush, v8); },
                b => { e.BorderBrush = WPFBrush.MakeBrush(b); });

            o.Property("background", () => { return WPFBrush.MakeBrush(e.Background, v8); },
                b => { e.Background = WPFBrush.MakeBrush(b); });

            o.Property("foreground", () => { return WPFBrush.MakeBrush(e.Foreground, v8); },
                b => { e.Foreground = WPFBrush.MakeBrush(b); });

            valratia.plugin.net.bridge.UI.Property.Thickness.Attach(o, new Property.Accessor<Thickness>(e, "Padding"), "padding", v8);

            // Content alignment is registered under both a long and a short script name, and each
            // pair reads and writes the same control property.
            valratia.plugin.net.bridge.UI.Property.HorizontalAlignment.Attach(o, new Property.Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalContentAlignment"), "horizontalContentAlignment");
            valratia.plugin.net.bridge.UI.Property.VerticalAlignment.Attach(o, new Property.Accessor<System.Windows.VerticalAlignment>(e, "VerticalContentAlignment"), "verticalContentAlignment");
            valratia.plugin.net.bridge.UI.Property.HorizontalAlignment.Attach(o, new Property.Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalContentAlignment"), "hContentAlign");
            valratia.plugin.net.bridge.UI.Property.VerticalAlignment.Attach(o, new Property.Accessor<System.Windows.VerticalAlignment>(e, "VerticalContentAlignment"), "vContentAlign");

            // Script values are converted with System.Convert, so both the number 3.0 and the
            // string "3" set TabIndex to 3, while values that cannot be converted throw.
            o.Property("tabIndex", () => { return e.TabIndex; }, t => { e.TabIndex = System.Convert.ToInt32(t); });
            o.Property("tabStop", () => { return e.IsTabStop; }, t => { e.IsTabStop = System.Convert.ToBoolean(t); });

            o.Property("fontSize", () => { return e.FontSize; }, s => { e.FontSize = System.Convert.ToDouble(s); });
            o.Property("fontFamily", () => { return e.FontFamily; }, s => { e.FontFamily = new FontFamily(s.ToString()); });

            valratia.plugin.net.bridge.UI.Property.Thickness.Attach(o, new Property.Accessor<Thickness>(e, "BorderThickness"), "borderThickness", v8);
            valratia.plugin.net.bridge.UI.Property.FontStretch.Attach(o, new Property.Accessor<System.Windows.FontStretch>(e, "FontStretch"), "fontStretch", v8);
            valratia.plugin.net.bridge.UI.Property.FontStyle.Attach(o, new Property.Accessor<System.Windows.FontStyle>(e, "FontStyle"), "fontStyle", v8);
            valratia.plugin.net.bridge.UI.Property.FontWeight.Attach(o, new Property.Accessor<System.Windows.FontWeight>(e, "FontWeight"), "fontWeight", v8);

            e.MouseDoubleClick += delegate (object sender, MouseButtonEventArgs ev)
            {
                // The script handler's result decides whether the double-click is marked handled.
                // A null result converts to false and leaves the event unhandled.
                ev.Handled = System.Convert.ToBoolean(o.CallMethod("mouseDoubleClick", null));
            };
        }
    }
}
