/*
 * Creates a WPF Label wrapped for script access, with the control, content-control and
 * framework-element property sets and no properties of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFLabel
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Label l = new Label();

            V8ObjectImp label = new V8ObjectImp(v8, l);

            new WPFControl<Label>(label, l, v8);
            new WPFContentControl<Label>(label, l, v8);
            new WPFFrameworkElement<Label>(label, l, v8);

            return label;
        }
    }
}
