/*
 * Builds a WPF LineBreak wrapped for script. It adds no properties of its own, only the text,
 * inline, content and framework-content sets shared with other inline elements.
 */
using System.Windows.Documents;


namespace valratia.plugin.net.bridge.UI
{
    public class WPFLineBreak
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Documents.LineBreak linebreak = new System.Windows.Documents.LineBreak();
            V8ObjectImp obj = new V8ObjectImp(v8, linebreak);

            new WPFTextElement<System.Windows.Documents.LineBreak>(obj, linebreak, v8);
            new WPFInline<System.Windows.Documents.LineBreak>(obj, linebreak, v8);
            new WPFContentElement<System.Windows.Documents.LineBreak>(obj, linebreak, v8);
            new WPFFrameworkContentElement<System.Windows.Documents.LineBreak>(obj, linebreak, v8);

            return obj;
        }
    }
}
