/*
 * Wraps a DispatcherFrame so that script can run a nested message loop with Run and end it by
 * setting continue to false from a handler.
 */
using system=System.Windows.Threading;
using System;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFDispatcherFrame
    {
		public static V8ObjectImp Create (V8 v8)
		{
			// Passing true makes the frame exit when the dispatcher is asked to shut down.
			system::DispatcherFrame	frame=new system::DispatcherFrame(true);
			V8ObjectImp		o=new V8ObjectImp(v8, frame);

			o.Property("continue", ()=> { return frame.Continue; }, c=> {
				frame.Continue=System.Convert.ToBoolean(c);
			});
			o.Method("Run", ()=> {
				system::Dispatcher.PushFrame(frame);
				return null;
			});
			return o;
		}
    }
}
