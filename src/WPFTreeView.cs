/*
 * Wraps a TreeView with items-control members, a read-only current item and a selected callback
 * for script.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Controls;

	public class WPFTreeView
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TreeView	tree=new TreeView();
			V8ObjectImp	obj=new V8ObjectImp(v8, tree);

			new WPFFrameworkElement<TreeView>(obj, tree, v8);
			new WPFControl<TreeView>(obj, tree, v8);
			new WPFItemsControl<TreeView>(obj, tree, v8);

			// Returns the selected item's existing wrapper when it has one. An item that is not a
			// DependencyObject fails the cast and gets a fresh wrapper. Passing null as the setter
			// makes current read-only.
			obj.Property("current", ()=> {
				try {
					if (tree.SelectedItem!=null) {
						V8ObjectImp		item=V8ObjectAttached.Get((DependencyObject)tree.SelectedItem);
						if (item!=null) {
							return item;
						}
						return new V8ObjectImp(v8, tree.SelectedItem);
					}
				} catch (System.Exception) {
					return new V8ObjectImp(v8, tree.SelectedItem);
				}
				return null;
			}, null);

			// The script's selected method receives the base object of the new item's wrapper. A
			// DependencyObject with no attached wrapper raises no call, while a value that fails
			// the cast is wrapped fresh in the catch.
			tree.SelectedItemChanged+=delegate(object sender, RoutedPropertyChangedEventArgs<object> e) {
				try {
					DependencyObject	dep=(DependencyObject)e.NewValue;
					V8ObjectImp			item=V8ObjectAttached.Get(dep);
					if (item!=null) {
						object[]	args={item.Base()};
						obj.CallMethod("selected", args);
					}
				} catch (System.Exception) {
					V8ObjectImp		item=new V8ObjectImp(v8, e.NewValue);
					object[]		args={item.Base()};
					obj.CallMethod("selected", args);
				}
			};
			return obj;
		}
		protected V8		m_v8;
	}
}
