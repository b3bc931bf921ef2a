/*
 * Adds an ItemsControl's read-only hasItems flag and its item collection to an existing script
 * wrapper.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFItemsControl<T> where T : ItemsControl
	{
		public WPFItemsControl (V8ObjectImp o, T e, V8 v8)
		{
			o.Property ("hasItems", () => { return e.HasItems; }, null);
			new WPFItemCollection (o, e.Items, v8);
		}
	}
}
