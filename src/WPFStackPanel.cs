/*
 * Creates a stack panel with framework-element and panel properties and an "orientation" property
 * set through the shared orientation helper.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFStackPanel {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			StackPanel panel = new StackPanel ();
			V8ObjectImp o = new V8ObjectImp (v8, panel);
			new WPFFrameworkElement<StackPanel> (o, panel, v8);
			new WPFPanel<StackPanel> (o, panel, v8);

			Property.Orientation.Attach (o, new Property.Accessor<Orientation>(panel, "Orientation"), "orientation");
			return o;
		}
	}
}
