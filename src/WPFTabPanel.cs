/*
 * Wraps a TabPanel, the panel that lays out tab headers, with the shared element and panel
 * members.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Controls.Primitives;

	public class WPFTabPanel
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TabPanel	p=new TabPanel();
			V8ObjectImp	o=new V8ObjectImp(v8, p);
			new WPFFrameworkElement<TabPanel>(o, p, v8);
			new WPFPanel<TabPanel>(o, p, v8);
			return o;
		}
	}
}
