/*
 * Wraps a TabControl using the same element, control, items-control and selector layers as the
 * list box, so tabs are added to it as items.
 */
using System.Windows.Controls;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    class WPFTabControl
    {
		public static V8ObjectImp Create (V8 v8)
		{
			TabControl	c=new TabControl();
			V8ObjectImp	o=new V8ObjectImp(v8, c);
			new WPFFrameworkElement<TabControl>(o, c, v8);
			new WPFControl<TabControl>(o, c, v8);
			new WPFItemsControl<TabControl>(o, c, v8);
			new WPFSelector<TabControl>(o, c, v8);
			return o;
		}
    }
}
