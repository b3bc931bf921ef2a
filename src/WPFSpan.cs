/*
 * Builds a WPF Span wrapped for script with the shared text and inline property sets. Unlike Run,
 * it exposes its Inlines collection under "inlines" through the Collection helper.
 */
using System;
using System.Windows.Documents;


namespace valratia.plugin.net.bridge.UI
{
    public class WPFSpan
    {
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Documents.Span span = new System.Windows.Documents.Span();
            V8ObjectImp obj = new V8ObjectImp(v8, span);

            new WPFTextElement<System.Windows.Documents.Span>(obj, span, v8);
            new WPFInline<System.Windows.Documents.Span>(obj, span, v8);
            new WPFContentElement<System.Windows.Documents.Span>(obj, span, v8);
            new WPFFrameworkContentElement<System.Windows.Documents.Span>(obj, span, v8);

            valratia.plugin.net.bridge.UI.Property.Collection<Inline>.Attach(obj, span.Inlines, "inlines", v8);


            return obj;
        }
    }
}
