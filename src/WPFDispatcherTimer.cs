/*
 * Wraps a dispatcher timer on the shared UI dispatcher. It exposes the interval in whole
 * milliseconds under two names and adds Start and Stop methods; each tick calls the script's
 * "tick" member.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace valratia.plugin.net.bridge.UI {
	public class WPFDispatcherTimer {
		public static V8ObjectImp Create(V8 v8) {
			DispatcherTimer timer = new DispatcherTimer (DispatcherPriority.Normal, InitUI.dispatcher);
			V8ObjectImp obj = new V8ObjectImp (v8, timer);
			obj.Property ("interval", () => {
				return (int)timer.Interval.TotalMilliseconds;
			}, (object c) => {
				// Convert.ToInt32 rounds fractions, so 250.6 becomes 251 ms; reads truncate
				// TotalMilliseconds to an int.
				timer.Interval = new TimeSpan (0, 0, 0, 0, Convert.ToInt32 (c));
			});
			obj.Property ("timeout", () => {
				return (int)timer.Interval.TotalMilliseconds;
			}, (object c) => {
				timer.Interval = new TimeSpan (0, 0, 0, 0, Convert.ToInt32 (c));
			});
			obj.Method ("Start", () => {
				timer.Start ();
				return null;
			});
			obj.Method ("Stop", () => {
				timer.Stop ();
				return null;
			});

			timer.Tick += new EventHandler ((object sender, EventArgs ev) => {
				obj.CallMethod("tick", null);
			});
			return obj;
		}
	}
}
