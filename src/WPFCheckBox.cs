/*
 * Wraps a new CheckBox for scripts by stacking five helper wrappers onto one V8ObjectImp, each
 * adding the members of one WPF base class level.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFCheckBox
	{
		protected V8 m_v8;
	
		public static V8ObjectImp Create(V8 v8)
		{
			CheckBox widget = new CheckBox();

			V8ObjectImp imp = new V8ObjectImp (v8, widget);

			// The helpers' own instances are discarded; only the members they register on imp
			// remain.
			new WPFFrameworkElement<CheckBox>(imp, widget, v8);
			new WPFContentControl<CheckBox>(imp, widget, v8);
			new WPFControl<CheckBox>(imp, widget, v8);
			new WPFToggleButton<CheckBox>(imp, widget, v8);
			new WPFButtonBase<CheckBox>(imp, widget, v8);

			return imp;
		}
	}
}
