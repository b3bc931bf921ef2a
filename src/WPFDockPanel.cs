/*
 * Wraps a DockPanel with the shared element and panel members, and lets script set the edge a
 * wrapped child docks to through Dock.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Controls;

	public class WPFDockPanel
	{
		public static V8ObjectImp Create (V8 v8)
		{
			DockPanel		panel=new DockPanel();
			V8ObjectImp		o=new V8ObjectImp(v8, panel);
			new WPFFrameworkElement<DockPanel>(o, panel, v8);
			new WPFPanel<DockPanel>(o, panel, v8);
			// lastChildFill and lastFill are two names for the same LastChildFill flag, and a null
			// value converts to false.
			o.Property("lastChildFill", ()=>{return panel.LastChildFill;}
				, l=> {panel.LastChildFill=System.Convert.ToBoolean(l);});
			o.Property("lastFill", ()=>{return panel.LastChildFill;}
				, l=> {panel.LastChildFill=System.Convert.ToBoolean(l);});
			return o;
		}

		public static object Dock (object ob, object d)
		{
			V8ObjectImp	o=(V8ObjectImp)ob;
			if (o!=null) {
				UIElement	e=(UIElement)o.GetHolder();
				if (e!=null) {
					// Only the four lowercase names match, so any other string leaves the current
					// dock unchanged; d must not be null.
					switch (d.ToString()) {
						case "top":
							DockPanel.SetDock(e, System.Windows.Controls.Dock.Top);
							break;
						case "bottom":
							DockPanel.SetDock(e, System.Windows.Controls.Dock.Bottom);
							break;
						case "left":
							DockPanel.SetDock(e, System.Windows.Controls.Dock.Left);
							break;
						case "right":
							DockPanel.SetDock(e, System.Windows.Controls.Dock.Right);
							break;
					}
				}
			}
			return null;
		}
	}
}
