using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Factory for a script-facing RichTextBox with the text box properties and the FlowDocument it
    /// edits as "document".
    /// </summary>
    public class WPFRichTextBox
    {
        public static V8ObjectImp Create(V8 v8)
        {
            RichTextBox box = new RichTextBox();
            V8ObjectImp obj = new V8ObjectImp(v8, box);

            new WPFFrameworkElement<RichTextBox>(obj, box, v8);
            new WPFControl<RichTextBox>(obj, box, v8);
            new WPFTextBoxBase<RichTextBox>(obj, box, v8);

            // Reuses the document's attached wrapper as the "document" of
            // WPFFlowDocumentScrollViewer does, and takes a wrapper or a FlowDocument.
            Property.Base.Attach(obj, new Property.Accessor<object>(box, "Document"), "document", v8);

            return obj;
        }
    }
}
