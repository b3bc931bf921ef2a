/*
 * Supplies a TreeViewItem that uses a style from this control's XAML resources, wrapped for script
 * with the same property sets and events as the plain tree item.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// WPFTreeViewItemWide.xaml の相互作用ロジック
    /// </summary>
    public partial class WPFTreeViewItemWide : UserControl
    {
        /// <summary>
        /// Built once when the type is first used: a throwaway instance of this control is created
        /// only to load its resources and pull out the s_wideStyle entry.
        /// </summary>
        static Style m_style = (Style)(new WPFTreeViewItemWide()).Resources["s_wideStyle"];

        public WPFTreeViewItemWide()
        {
            InitializeComponent();
        }

        public static V8ObjectImp Create(V8 v8)
        {
            TreeViewItem item = new TreeViewItem();
            // Every item created here shares this one cached Style instance.
            item.Style = m_style;
            V8ObjectImp obj = new V8ObjectImp(v8, item);

            new WPFFrameworkElement<TreeViewItem>(obj, item, v8);
            new WPFControl<TreeViewItem>(obj, item, v8);
            new WPFItemsControl<TreeViewItem>(obj, item, v8);
            new WPFHeaderedItemsControl<TreeViewItem>(obj, item, v8);

            obj.Property("expanded", () => { return item.IsExpanded; }, e => { item.IsExpanded = System.Convert.ToBoolean(e); });

            obj.Property("selected", () => { return item.IsSelected; }, e => { item.IsSelected = System.Convert.ToBoolean(e); });

            // Selected is a routed event, so a child item's selection also reaches this handler;
            // only the item's own selection calls onSelected.
            item.Selected += delegate (object sender, RoutedEventArgs e)
            {
                if (e.OriginalSource == sender)
                    obj.CallMethod("onSelected", null);
            };

            // Without this check, expanding a nested item would also call onExpanded on every
            // ancestor item's wrapper, because the routed event bubbles up through them.
            item.Expanded += delegate (object sender, RoutedEventArgs ev)
            {
                if (ev.OriginalSource == sender)
                    obj.CallMethod("onExpanded", null);
            };

            item.Collapsed += delegate (object sender, RoutedEventArgs ev)
            {
                if (ev.OriginalSource == sender)
                    obj.CallMethod("onCollapsed", null);
            };

            return obj;
        }
    }
}
