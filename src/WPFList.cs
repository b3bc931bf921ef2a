/*
 * Creates a flow-document List from System.Windows.Documents, which is not a control, and wraps it
 * in a V8ObjectImp. The text-element, block and framework-content-element property sets are
 * attached first. Then the marker style is added as "marker" using camelCase names, and the list's
 * ListItems collection as "items".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFList
    {
        public static V8ObjectImp Create(V8 v8)
        {
            List l = new System.Windows.Documents.List();
            V8ObjectImp obj = new V8ObjectImp(v8, l);

            new WPFTextElement<List>(obj, l, v8);
            new WPFBlock<List>(obj, l, v8);
            new WPFFrameworkContentElement<List>(obj, l, v8);

            obj.Property("marker",
                () =>
                {
                    // Each TextMarkerStyle has a name here, e.g. LowerRoman reads as "lowerRoman";
                    // the setter accepts the same names.
                    switch (l.MarkerStyle)
                    {
                        case TextMarkerStyle.None:
                            return "none";
                        case TextMarkerStyle.Disc:
                            return "disc";
                        case TextMarkerStyle.Circle:
                            return "circle";
                        case TextMarkerStyle.Square:
                            return "square";
                        case TextMarkerStyle.Box:
                            return "box";
                        case TextMarkerStyle.LowerRoman:
                            return "lowerRoman";
                        case TextMarkerStyle.UpperRoman:
                            return "upperRoman";
                        case TextMarkerStyle.LowerLatin:
                            return "lowerLatin";
                        case TextMarkerStyle.UpperLatin:
                            return "upperLatin";
                        case TextMarkerStyle.Decimal:
                            return "decimal";
                    }

                    // Reached only for a value that is none of the ten listed styles.
                    return "unknown";
                },
                (m) =>
                {
                    // Exact, case-sensitive match; an unknown name leaves the marker unchanged.
                    switch (m.ToString())
                    {
                        case "none":
                            l.MarkerStyle = TextMarkerStyle.None;
                            break;
                        case "disc":
                            l.MarkerStyle = TextMarkerStyle.Disc;
                            break;
                        case "circle":
                            l.MarkerStyle = TextMarkerStyle.Circle;
                            break;
                        case "square":
                            l.MarkerStyle = TextMarkerStyle.Square;
                            break;
                        case "box":
                            l.MarkerStyle = TextMarkerStyle.Box;
                            break;
                        case "lowerRoman":
                            l.MarkerStyle = TextMarkerStyle.LowerRoman;
                            break;
                        case "upperRoman":
                            l.MarkerStyle = TextMarkerStyle.UpperRoman;
                            break;
                        case "lowerLatin":
                            l.MarkerStyle = TextMarkerStyle.LowerLatin;
                            break;
                        case "upperLatin":
                            l.MarkerStyle = TextMarkerStyle.UpperLatin;
                            break;
                        case "decimal":
                            l.MarkerStyle = TextMarkerStyle.Decimal;
                            break;
                    }
                });

            // The list's own ListItems collection is passed, typed to ListItem, so only list items
            // fit this property.
            Property.Collection<ListItem>.Attach(obj, l.ListItems, "items", v8);

            return obj;
        }
    }
}
