/*
 * Builds a WPF TextBlock and its V8ObjectImp wrapper for script use. Create first applies the
 * shared FrameworkElement members and then registers the text-specific ones: inlines, text,
 * wrapping, alignment, font, brushes, padding and hyphenation. Several settings are registered
 * under two names that act on the same underlying property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using valratia.plugin.net.bridge.UI.Property;
namespace valratia.plugin.net.bridge.UI
{
    public class WPFTextBlock
    {
        /// <summary>
        /// Maps TextWrapping to the strings "nowrap", "wrap" and "wrapWithOverflow" under the given
        /// property name. It can therefore be registered more than once under different names.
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
                    return "unknown";
                },
                (w) =>
                {
                    // Matching is exact and case-sensitive, so an unknown string such as "NoWrap"
                    // leaves the wrapping unchanged.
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
            // The FrameworkElement members are registered on the same wrapper before the
            // TextBlock-specific ones below.
            new WPFFrameworkElement<TextBlock>(o, block, v8);

            // The live Inlines collection is exposed, so runs added from script appear in the
            // block.
            Collection<Inline>.Attach(o, block.Inlines, "inlines", v8);

            o.Property("text", () => {
                return block.Text;
            }, (t) => { 
                // Any value is stored through ToString, so the number 5 becomes the text "5".
                block.Text = t.ToString();
            });

            // "wrap" and "textWrapping" are two names for the same TextWrapping setting.
            wrap(o, block, "wrap");
            wrap(o, block, "textWrapping");

            valratia.plugin.net.bridge.UI.Property.TextAlignment.Attach(o, new valratia.plugin.net.bridge.UI.Property.Accessor<System.Windows.TextAlignment>(block, "TextAlignment"), "textAlignment", v8);
            o.Property("fontSize", () => block.FontSize, (s) => block.FontSize = Convert.ToDouble(s));
            // The getter returns the FontFamily object, while the setter builds a new family from
            // the value's string form.
            o.Property("fontFamily", () => block.FontFamily, (s) => block.FontFamily = new FontFamily(s.ToString()));
            Property.FontStretch.Attach(o, new Accessor<System.Windows.FontStretch>(block, "FontStretch"), "fontStretch", v8);
            Property.FontStyle.Attach(o, new Accessor<System.Windows.FontStyle>(block, "FontStyle"), "fontStyle", v8);
            Property.FontWeight.Attach(o, new Accessor<System.Windows.FontWeight>(block, "FontWeight"), "fontWeight", v8);
            // Brushes pass through WPFBrush.MakeBrush in both directions: one overload builds a
            // script value from a WPF brush, and the other builds a WPF brush from a script value.
            o.Property("background", () => WPFBrush.MakeBrush(block.Background, v8), (b) => block.Background = WPFBrush.MakeBrush(b));
            o.Property("foreground", () => WPFBrush.MakeBrush(block.Foreground, v8), (b) => block.Foreground = WPFBrush.MakeBrush(b));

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
            // "hyphenation" is the long alias of "hypher", and both set IsHyphenationEnabled
            // through Convert.ToBoolean.
            o.Property("hyphenation",
                () =>
                {
                    return block.IsHyphenationEnabled;
                },
                (h) => 
                {
                    block.IsHyphenationEnabled = Convert.ToBoolean(h);
                });

            // The caller gets the configured wrapper, whose holder is the new TextBlock.
            return o;
        }
    }
}
