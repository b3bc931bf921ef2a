/*
 * Creates a bare wrapper whose holder is a V8Command, so executing that command calls the
 * wrapper's own "clicked" member.
 */
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
	internal class WPFCommand {
		public static V8ObjectImp Create(V8 v8) {
			V8ObjectImp ret = new V8ObjectImp (v8);
			V8Command cmd = new V8Command (ret);
		
			ret.SetHolder (cmd);
			return ret;
		}
	}
}
