/*
 * Builds a password box with framework-element and control properties. Both "text" and "password"
 * read and write Password, and each change calls "changed" with the current password.
 */
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFPasswordBox {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			PasswordBox box = new PasswordBox ();
			V8ObjectImp obj = new V8ObjectImp (v8, box);
			new WPFFrameworkElement<PasswordBox> (obj, box, v8);
			new WPFControl<PasswordBox> (obj, box, v8);

			obj.Property ("text", () => {
				return box.Password;
			}, (object t) => {
				box.Password = t.ToString ();
			});
			obj.Property ("password", () => {
				return box.Password;
			}, (object t) => {
				box.Password = t.ToString ();
			});
			// Fires after writes from script code too, so setting "password" also calls "changed".
			box.PasswordChanged += new RoutedEventHandler((object sender, RoutedEventArgs ev) => {
				obj.CallMethod("changed", new object[]{box.Password});
			});
			return obj;
		}
	}
}
