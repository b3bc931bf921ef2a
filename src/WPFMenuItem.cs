using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFMenuItem
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            MenuItem m = new MenuItem();
            V8ObjectImp mnu = new V8ObjectImp(v8, m);

            new WPFFrameworkElement<MenuItem>(mnu, m, v8);
            new WPFControl<MenuItem>(mnu, m, v8);
            new WPFItemsControl<MenuItem>(mnu, m, v8);
            new WPFHeaderedItemsControl<MenuItem>(mnu, m, v8);

            // A click on this item, and not one that bubbles up from a sub item, is forwarded to
            // the script as a call to the object's "clicked" method with a null argument.
            m.Click += 
                (object sender, System.Windows.RoutedEventArgs e) =>
                {
                    if (e.OriginalSource == sender)
                        mnu.CallMethod("clicked", null);
                };

            return mnu;
        }
    }
}
