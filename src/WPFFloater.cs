/*
 * Builds a WPF document Floater wrapped for script, applying the text, content, anchored-block,
 * framework-content and inline property sets to one wrapper, then exposing horizontalAlignment
 * through the shared alignment helper.
 */
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFloater
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Documents.Floater floater = new System.Windows.Documents.Floater();
            V8ObjectImp obj = new V8ObjectImp(v8, floater);

            new WPFTextElement<System.Windows.Documents.Floater>(obj, floater, v8);
            new WPFContentElement<System.Windows.Documents.Floater>(obj, floater, v8);
            new WPFAnchoredBlock<System.Windows.Documents.Floater>(obj, floater, v8);
            new WPFFrameworkContentElement<System.Windows.Documents.Floater>(obj, floater, v8);
            new WPFInline<System.Windows.Documents.Floater>(obj, floater, v8);

            // The Floater's own HorizontalAlignment is reached by name through the accessor, the
            // same way WPFControl binds content alignment.
            valratia.plugin.net.bridge.UI.Property.HorizontalAlignment.Attach(obj, new Property.Accessor<System.Windows.HorizontalAlignment>(floater, "HorizontalAlignment"), "horizontalAlignment");

            return obj;
        }

    }
}
