/*
 * Builds a WPF ComboBoxItem and its script wrapper, layering the FrameworkElement, Control and
 * ContentControl property sets onto that single wrapper before returning it.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFComboBoxItem
    {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8)
        {
            ComboBoxItem item = new ComboBoxItem();
            V8ObjectImp obj = new V8ObjectImp(v8, item);

            new WPFFrameworkElement<ComboBoxItem>(obj, item, v8);
            new WPFControl<ComboBoxItem>(obj, item, v8);
            new WPFContentControl<ComboBoxItem>(obj, item, v8);

            return obj;
        }
    }
}
