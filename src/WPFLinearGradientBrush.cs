/*
 * Wraps a LinearGradientBrush with the shared gradient members and its start and end points, which
 * are reached through Accessor by their WPF property names. Under relative mapping, the points run
 * from 0 to 1 over the painted box.
 */
using system=System.Windows;
using System.Windows.Media;
using valratia.plugin.net.bridge.UI.Property;

namespace valratia.plugin.net.bridge.UI
{
	class WPFLinearGradientBrush
	{
		public static V8ObjectImp Create (V8 v8)
		{
			LinearGradientBrush		p=new LinearGradientBrush();
			V8ObjectImp				o=new V8ObjectImp(v8, p);

			new WPFGradientBrush<LinearGradientBrush>(o, p, v8);

			GradientPoint.Attach(o, new Accessor<system::Point>(p, "EndPoint"), "end", v8);
			GradientPoint.Attach(o, new Accessor<system::Point>(p, "StartPoint"), "start", v8);
			return o;
		}
	}
}
