/*
 * Exposes a TextElement's font and brush properties to script. Size and family are handled
 * directly, stretch, style and weight go through the converter helpers, and brushes pass through
 * WPFBrush.MakeBrush in both directions.
 */
using System;
using System.Windows.Documents;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFTextElement<T>
        where T : TextElement
    {
        public WPFTextElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("fontSize", delegate()
            {
                return e.FontSize;
            }, delegate(object s)
            {
                e.FontSize = Convert.ToDouble(s);
            });

            o.Property("fontFamily", delegate()
            {
                return e.FontFamily;
            }, delegate(object s)
            {
                // The getter returns the FontFamily object itself, while writes take text;
                // FontFamily accepts a comma-separated list such as "Arial, Verdana", used as
                // fallbacks.
                e.FontFamily = new FontFamily(s.ToString());
            });

            // The accessors find these properties through reflection by their CLR names, so each
            // name must match TextElement's exactly.
            Property.FontStretch.Attach(o, new Property.Accessor<System.Windows.FontStretch>(e, "FontStretch"), "fontStretch", v8);
            Property.FontStyle.Attach(o, new Property.Accessor<System.Windows.FontStyle>(e, "FontStyle"), "fontStyle", v8);
            Property.FontWeight.Attach(o, new Property.Accessor<System.Windows.FontWeight>(e, "FontWeight"), "fontWeight", v8);

            o.Property("background", delegate()
            {
                return WPFBrush.MakeBrush(e.Background, v8);
            }, delegate(object b)
            {
                e.Background = WPFBrush.MakeBrush(b);
            });

            o.Property("foreground", delegate()
            {
                return WPFBrush.MakeBrush(e.Foreground, v8);
            }, delegate(object b)
            {
                e.Foreground = WPFBrush.MakeBrush(b);
            });
        }
    }
}
