using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
	/// <summary>
	/// Adds a header property to a script wrapper; the getter returns a plain header, such as text,
	/// as it is, and reuses any wrapper already attached to the header before making a new one.
	/// </summary>
	public class WPFHeaderedContentControl<T> where T : HeaderedContentControl
	{
		public WPFHeaderedContentControl (V8ObjectImp o, T e, V8 v8)
		{
			// The setter stores the wrapped holder for script objects; if the cast fails it stores
			// the raw value, such as a plain string.
			o.Property (
				"header",
				() => { if (e.Header != null && !(e.Header is DependencyObject)) return e.Header; DependencyObject ob = (DependencyObject)e.Header; V8ObjectImp imp = V8ObjectAttached.Get (ob); if (imp == null) imp = new V8ObjectImp (v8, ob); return imp; },
				(t) => { try { V8ObjectImp ob = (V8ObjectImp)t; if (ob != null) e.Header = ob.GetHolder(); } catch (Exception) { e.Header = t; } }
			);
		}
	}
}
