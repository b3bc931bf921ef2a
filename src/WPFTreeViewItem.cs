using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Factory for a script-facing TreeViewItem with expanded and selected state and selection and
    /// expand callbacks.
    /// </summary>
    public class WPFTreeViewItem
    {
        protected V8 m_v8;
        public static V8ObjectImp Create(V8 v8)
        {
            TreeViewItem item = new TreeViewItem();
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

            // Expanded and Collapsed are routed too, so nested items raise them here as well; only
            // the item's own change calls the script.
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
