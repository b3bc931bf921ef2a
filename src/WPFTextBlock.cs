using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using valratia.plugin.net.bridge.UI.Property;
namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Factory for a script-backed TextBlock: general element properties first, then text, font,
    /// wrap and hyphenation properties.
    /// </summary>
    public class WPFTextBlock
    {
        /// <summary>
        /// Registers the wrap property under the given name, which allows one property under
        /// several aliases.
        /// </summary>
        private static void wrap(V8ObjectImp obj, TextBlock block, String name)
        {
            obj.Property(
                name,
                () =>
                {
                    switch (block.TextWrapping)
                    {
                        case TextWrapping.NoWrap:
                            return "nowrap";

                        case TextWrapping.Wrap:
                            return "wrap";

                        case TextWrapping.WrapWithOverflow:
                            return "wrapWithOverflow";
                    }
                    // Strings the setter does not recognise leave the wrapping unchanged.
                    return "unknown";
                },
                (w) =>
                {
                    switch (w.ToString())
                    {
                        case "nowrap":
                            block.TextWrapping = TextWrapping.NoWrap;
                            break;

                        case "wrap":
                            block.TextWrapping = TextWrapping.Wrap;
                            break;

                        case "wrapWithOverflow":
                            block.TextWrapping = TextWrapping.WrapWithOverflow;
                            break;
                    }
                });
        }

        public static V8ObjectImp Create(V8 v8)
        {
            TextBlock block = new TextBlock();
            V8ObjectImp o = new V8ObjectImp(v8, block);
            // The constructor is called only to attach properties and events onto o; the instance
            // is not kept.
            new WPFFrameworkElement<TextBlock>(o, block, v8);

            Collection<Inline>.Attach(o, block.Inlines, "inlines", v8);

            o.Property("text", () => {
                return block.Text;
            }, (t) => { 
                // Setting Text replaces the content of Inlines, so text and inlines are two views
                // of the same content.
                block.Text = t.ToString();
            });

            // "wrap" and "textWrapping" are aliases bound to the same setting.
            wrap(o, block, "wrap");
            wrap(o, block, "textWrapping");

            valratia.plugin.net.bridge.UI.Property.TextAlignment.Attach(o, new valratia.plugin.net.bridge.UI.Property.Accessor<System.Windows.TextAlignment>(block, "TextAlignment"), "textAlignment", v8);
            // start-
            V8ObjectImp o0 = o;
            // Aliases for the shared font and brush block, which relies on these two names.
            TextBlock e0 = block;
            // fontSize
            o0.Property("fontSize", () => e0.FontSize, (s) => e0.FontSize = Convert.ToDouble(s));
            // fontFamily
            o0.Property("fontFamily", () => e0.FontFamily, (s) => e0.FontFamily = new FontFamily(s.ToString()));
            // fontStretch
            Property.FontStretch.Attach(o0, new Accessor<System.Windows.FontStretch>(e0, "FontStretch"), "fontStretch", v8);
            // fontStyle
            Property.FontStyle.Attach(o0, new Accessor<System.Windows.FontStyle>(e0, "FontStyle"), "fontStyle", v8);
            // fontWeight
            Property.FontWeight.Attach(o0, new Accessor<System.Windows.FontWeight>(e0, "FontWeight"), "fontWeight", v8);
            // background
            o0.Property("background", () => WPFBrush.MakeBrush(e0.Background, v8), (b) => e0.Background = WPFBrush.MakeBrush(b));
            // foreground
            o0.Property("foreground", () => WPFBrush.MakeBrush(e0.Foreground, v8), (b) => e0.Foreground = WPFBrush.MakeBrush(b));
            // -end

            Property.Thickness.Attach(o, new Accessor<System.Windows.Thickness>(block, "Padding"), "padding", v8);

            // hyphenation
            o.Property("hypher",
                () =>
                {
                    return block.IsHyphenationEnabled;
                },
                (h) => 
                {
                    block.IsHyphenationEnabled = Convert.ToBoolean(h);
                });
            o.Property("hyphenation",
                () =>
                {
                    return block.IsHyphenationEnabled;
                },
                (h) => 
                {
                    block.IsHyphenationEnabled = Convert.ToBoolean(h);
                });

            return o;
        }
    }
}
