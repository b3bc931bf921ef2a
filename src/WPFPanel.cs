/*
 * Adds the members every wrapped panel shares: its Children as a live "children" list, and a
 * background converted through WPFBrush in both directions.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;

	public class WPFPanel<T> where T: System.Windows.Controls.Panel
	{
		public WPFPanel (V8ObjectImp o, T e, V8 v8)
		{
			valratia.plugin.net.bridge.UI.Property.List<UIElement>.Attach(o, e.Children, "children", v8);
			o.Property("background", ()=> {return WPFBrush.MakeBrush(e.Background, v8);}
				,b=> {e.Background=WPFBrush.MakeBrush(b);});
		}
	}
}
