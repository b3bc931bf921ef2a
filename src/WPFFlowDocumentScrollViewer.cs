/*
 * Builds a FlowDocumentScrollViewer and its script wrapper, adding scroll-bar visibility and a
 * document property on top of the FrameworkElement and Control sets. The document property
 * converts between script wrappers and WPF FlowDocument objects.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFlowDocumentScrollViewer
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            FlowDocumentScrollViewer viewer = new FlowDocumentScrollViewer();
            V8ObjectImp obj = new V8ObjectImp(v8, viewer);

            new WPFFrameworkElement<FlowDocumentScrollViewer>(obj, viewer, v8);
            new WPFControl<FlowDocumentScrollViewer>(obj, viewer, v8);

            valratia.plugin.net.bridge.UI.Property.ScrollBarVisibility.Attach(obj, new Property.Accessor<System.Windows.Controls.ScrollBarVisibility>(viewer, "HorizontalScrollBarVisibility"), "hscroll");
            valratia.plugin.net.bridge.UI.Property.ScrollBarVisibility.Attach(obj, new Property.Accessor<System.Windows.Controls.ScrollBarVisibility>(viewer, "VerticalScrollBarVisibility"), "vscroll");


            obj.Property("document",
                    () => {
                        // Prefers the wrapper stored on the document by V8ObjectAttached. If none
                        // is found, a new wrapper is made on each read, so two reads can return
                        // different objects.
                        V8ObjectImp docv8 = V8ObjectAttached.Get(viewer.Document);

                        if (docv8 == null)
                        {
                            docv8 = new V8ObjectImp(v8, viewer.Document);
                        }
                        return docv8;
                    },
                    d => { try { V8ObjectImp docv8 = (V8ObjectImp)d; if (docv8 != null) { viewer.Document = (System.Windows.Documents.FlowDocument)docv8.GetHolder(); } } catch (System.Exception) { viewer.Document = (System.Windows.Documents.FlowDocument)d; } });

            return obj;
        }
    }
}
