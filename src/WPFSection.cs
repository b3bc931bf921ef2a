/*
 * Creates a flow-document Section wrapped for script access, attaching text-element, block,
 * content-element and framework-content-element property sets and exposing its Blocks as "blocks".
 */
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFSection
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            Section sec = new Section();

            V8ObjectImp obj = new V8ObjectImp(v8, sec);

            new WPFTextElement<Section>(obj, sec, v8);
            new WPFBlock<Section>(obj, sec, v8);
            new WPFContentElement<Section>(obj, sec, v8);
            new WPFFrameworkContentElement<Section>(obj, sec, v8);

            Property.Collection<Block>.Attach(obj, sec.Blocks, "blocks", v8);

            return obj;
        }
    }
}
