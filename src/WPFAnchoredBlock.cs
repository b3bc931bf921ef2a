namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Documents;

    /// <summary>
    /// Adds the members of an anchored block, such as a floater, to an existing wrapper, as
    /// WPFBlock does for a block; "blocks" is its content.
    /// </summary>
    public class WPFAnchoredBlock<T> where T : AnchoredBlock
    {
        public WPFAnchoredBlock(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("lineHeight", () => { return e.LineHeight; }, (h) =>
            {
                e.LineHeight = Convert.ToDouble(h);
            });

            o.Property("borderBrush", () => { return WPFBrush.MakeBrush(e.BorderBrush, v8); }, (b) =>
            {
                e.BorderBrush = WPFBrush.MakeBrush(b);
            });

            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "Margin"), "margin", v8);
            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "Padding"), "padding", v8);
            UI.Property.Thickness.Attach(o, new UI.Property.Accessor<System.Windows.Thickness>(e, "BorderThickness"), "borderThickness", v8);
            UI.Property.TextAlignment.Attach(o, new UI.Property.Accessor<System.Windows.TextAlignment>(e, "TextAlignment"), "textAlignment", v8);
            UI.Property.Collection<Block>.Attach(o, e.Blocks, "blocks", v8);
        }
    }
}
