/*
 * Builds key bindings whose command calls the wrapper's "clicked" member. V8Command adapts a
 * wrapper to ICommand, and the key and modifier properties convert to and from text through the
 * WPF type converters.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI {
	internal class V8Command: ICommand {
		public event EventHandler CanExecuteChanged;
		protected V8ObjectImp m_imp;
		
		public V8Command(V8ObjectImp imp) {
			m_imp = imp;
		}
		/// <summary>
		/// Always executable; this class does not raise CanExecuteChanged.
		/// </summary>
		public bool CanExecute(object parameter) {
			return true;
		}
		/// <summary>
		/// Ignores the parameter and calls "clicked" with no arguments.
		/// </summary>
		public void Execute(object parameter) {
			m_imp.CallMethod ("clicked", null);
		}
	}
	public class WPFKeyBinding {
		public static V8ObjectImp Create(V8 v8) {
			KeyBinding kb = new KeyBinding ();
			V8ObjectImp ret = new V8ObjectImp (v8, kb);
			kb.Command = new V8Command (ret);

			KeyConverter keyconvert = new KeyConverter ();
			ModifierKeysConverter modconvert = new ModifierKeysConverter ();

			ret.Property ("key", () => {
				return keyconvert.ConvertToString(kb.Key);
			}, (object k) => {
				// Text is parsed by KeyConverter, for example "F5" or "A".
				kb.Key = (Key)keyconvert.ConvertFromString(k.ToString());
			});
			ret.Property ("modifier", () => {
				return modconvert.ConvertToString(kb.Modifiers);
			}, (object m) => {
				// Accepts modifier text such as "Ctrl+Shift".
				kb.Modifiers = (ModifierKeys)modconvert.ConvertFromString(m.ToString());
			});
			// Alias of "modifier" with the same conversion.
			ret.Property ("mod", () => {
				return modconvert.ConvertToString(kb.Modifiers);
			}, (object m) => {
				kb.Modifiers = (ModifierKeys)modconvert.ConvertFromString(m.ToString());
			});

			ret.Property ("command", () => {
				if (kb.Command != null) {
					// Each read builds a new wrapper around the current command.
					return new V8ObjectImp(v8, kb.Command);
				}
				return null;
			}, (object c) => {
				// Expects a wrapper whose holder is an ICommand, such as one made by WPFCommand.
				V8ObjectImp imp = (V8ObjectImp)c;
				if (c != null) {
					kb.Command = (ICommand)imp.GetHolder ();
				}
			});

			return ret;
		}
	}
}
