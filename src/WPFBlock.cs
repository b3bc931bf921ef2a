/*
 * Adds the properties shared by every WPF Block to the script object that wraps that block, so one
 * constructor serves each concrete block type. Each getter reads the block directly, and each
 * setter converts the script value before writing it back. Nothing is kept in the instance once
 * construction ends.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Documents;

    public class WPFBlock<T> where T : Block
    {
        public WPFBlock(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("lineHeight", () => { return e.LineHeight; }, (h) =>
            {
                e.LineHeight = Convert.ToDouble(h);
            });

            // The getter hands the brush back as a script wrapper. The setter takes either a
            // wrapper or a color string, resolved by WPFBrush.MakeBrush.
            o.Property("borderBrush", () => { return WPFBrush.MakeBrush(e.BorderBrush, v8); }, (b) =>
            {
                e.BorderBrush = WPFBrush.MakeBrush(b);
            });

            // hypher and hyphenation are two names for the same IsHyphenationEnabled value.
            o.Property("hypher", () => { return e.IsHyphenationEnabled; }, (h) =>
            {
                e.IsHyphenationEnabled = Convert.ToBoolean(h);
            });

            o.Property("hyphenation", () => { return e.IsHyphenationEnabled; }, (h) =>
            {
                e.IsHyphenationEnabled = Convert.ToBoolean(h);
            });

            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "Margin"), "margin", v8);
            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "Padding"), "padding", v8);
            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "BorderThickness"), "borderThickness", v8);
            UI.Property.TextAlignment.Attach(o, new UI.Property.Accessor<System.Windows.TextAlignment>(e, "TextAlignment"), "textAlignment", v8);
        }
    }
}
