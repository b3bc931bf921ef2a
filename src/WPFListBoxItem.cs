/*
 * Creates a ListBoxItem and its script wrapper, and registers the framework element, control and
 * content control properties on it. Each Selected event is forwarded to the script's onSelected
 * method with no arguments.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System.Windows.Controls;
    using System.Windows;

    public class WPFListBoxItem
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            var e = new System.Windows.Controls.ListBoxItem();
            var obj = new V8ObjectImp(v8, e);

            new WPFFrameworkElement<System.Windows.Controls.ListBoxItem>(obj, e, v8);
            new WPFControl<System.Windows.Controls.ListBoxItem>(obj, e, v8);
            new WPFContentControl<System.Windows.Controls.ListBoxItem>(obj, e, v8);

            e.Selected += (sender, arg) =>
            {
                obj.CallMethod("onSelected", null);
            };

            return obj;
        }
    }
}
