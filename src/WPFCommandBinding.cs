/*
 * Wraps a command binding. Its "command" property returns a fresh wrapper around the bound command
 * on each read, and on write takes a wrapper whose holder is an ICommand.
 */
using System.Windows;
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI {
	internal class WPFCommandBinding {
		public static V8ObjectImp Create(V8 v8) {
			CommandBinding bind = new CommandBinding ();
			V8ObjectImp ret = new V8ObjectImp (v8, bind);

			ret.Property ("command", () => {
				if (bind.Command != null) {
					return new V8ObjectImp(v8, bind.Command);
				}
				return null;
			}, (object c) => {
				V8ObjectImp imp = (V8ObjectImp)c;
				if (c != null) {
					bind.Command = (ICommand)imp.GetHolder ();
				}
			});

			return ret;
		}
	}
}
