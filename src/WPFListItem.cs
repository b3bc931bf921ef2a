/*
 * Creates a flow-document ListItem wrapped for script access, with the text-element,
 * content-element and framework-content-element property sets, and exposes its Blocks collection
 * as "blocks".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFListItem
    {
        public static V8ObjectImp Create(V8 v8)
        {
            ListItem li = new System.Windows.Documents.ListItem();
            V8ObjectImp obj = new V8ObjectImp(v8, li);

            new WPFTextElement<ListItem>(obj, li, v8);
            new WPFContentElement<ListItem>(obj, li, v8);
            new WPFFrameworkContentElement<ListItem>(obj, li, v8);

            Property.Collection<Block>.Attach(obj, li.Blocks, "blocks", v8);

            return obj;
        }
    }
}
