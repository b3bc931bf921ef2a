/*
 * Wraps a ListBox by layering the element, control, items-control and selector members onto one
 * script object; each helper is constructed only for its effect on o.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Controls;

	public class WPFListBox
	{
		public static V8ObjectImp Create (V8 v8)
		{
			ListBox		box=new ListBox();
			V8ObjectImp	o=new V8ObjectImp(v8, box);

			new WPFFrameworkElement<ListBox>(o, box, v8);
			new WPFControl<ListBox>(o, box, v8);
			new WPFItemsControl<ListBox>(o, box, v8);
			new WPFSelector<ListBox>(o, box, v8);
			return o;
		}
		protected V8	m_v8;
	}
}
