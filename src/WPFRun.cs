/*
 * Builds a WPF Run and its script wrapper, applies the shared text and inline property sets, and
 * exposes the run's text.
 */
using System.Windows.Documents;


namespace valratia.plugin.net.bridge.UI
{
    public class WPFRun
    {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8)
        {
            System.Windows.Documents.Run run = new System.Windows.Documents.Run();
            V8ObjectImp obj = new V8ObjectImp(v8, run);

            new WPFTextElement<System.Windows.Documents.Run>(obj, run, v8);
            new WPFInline<System.Windows.Documents.Run>(obj, run, v8);
            new WPFContentElement<System.Windows.Documents.Run>(obj, run, v8);
            new WPFFrameworkContentElement<System.Windows.Documents.Run>(obj, run, v8);

            // The setter stores the value's string form, so the number 5 becomes "5", and null
            // throws.
            obj.Property("text", () => { return run.Text; }, t => { run.Text = t.ToString(); });


            return obj;
        }
    }
}
