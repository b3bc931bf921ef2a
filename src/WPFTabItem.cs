/*
 * Wraps a TabItem with control and headered-content members, plus a selected flag.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    class WPFTabItem
    {
		public static V8ObjectImp Create (V8 v8)
		{
			TabItem		item=new TabItem();
			V8ObjectImp	o=new V8ObjectImp(v8, item);
			new WPFFrameworkElement<TabItem>(o, item, v8);
			new WPFControl<TabItem>(o, item, v8);
			new WPFContentControl<TabItem>(o, item, v8);
			new WPFHeaderedContentControl<TabItem>(o, item, v8);
			// Setting this to true makes the tab the selected one in its TabControl; a null value
			// converts to false.
			o.Property("selected", ()=> {return item.IsSelected;}, s=> {item.IsSelected=System.Convert.ToBoolean(s);});
			return o;
		}
    }
}
