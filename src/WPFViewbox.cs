/*
 * Wraps a Viewbox with element members, its stretch mode and direction exchanged as strings, and
 * its single child.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFViewbox
	{

		public static V8ObjectImp Create (V8 v8)
		{
			Viewbox		box=new Viewbox();
			V8ObjectImp		o=new V8ObjectImp(v8, box);

			new WPFFrameworkElement<Viewbox>(o, box, v8);

			// Unknown strings are ignored, leaving the stretch unchanged. uniform keeps the aspect
			// ratio, and uniformToFill keeps it while cropping to fill the box.
			o.Property("stretch", ()=> {
				switch (box.Stretch) {
					case Stretch.Fill:					return "fill";
					case Stretch.None:					return "none";
					case Stretch.Uniform:				return "uniform";
					case Stretch.UniformToFill:			return "uniformToFill";
					default:										return "unknown";
				}
			}, s=> { 
				switch (s.ToString()) {
					case "fill":
						box.Stretch=Stretch.Fill;
						break;
					case "none":
						box.Stretch=Stretch.None;
						break;
					case "uniform":
						box.Stretch=Stretch.Uniform;
						break;
					case "uniformToFill":
						box.Stretch=Stretch.UniformToFill;
						break;
				}
			});
			// With "down" the box only shrinks content larger than itself, and with "up" it only
			// enlarges smaller content.
			o.Property("stretchDirection", ()=> {
				switch (box.StretchDirection) {
					case StretchDirection.Both:					return "both";
					case StretchDirection.DownOnly:				return "down";
					case StretchDirection.UpOnly:				return "up";
					default:											return "unknown";
				}
			}, d=> {
				switch (d.ToString()) {
					case "both":
						box.StretchDirection=StretchDirection.Both;
						break;
					case "up":
						box.StretchDirection=StretchDirection.UpOnly;
						break;
					case "down":
						box.StretchDirection=StretchDirection.DownOnly;
						break;
				}
			});

			// Reuses the child's attached wrapper when there is one; otherwise a new wrapper is
			// made on every read.
			o.Property("child", ()=> {
				if (box.Child!=null) {
					V8ObjectImp	child=V8ObjectAttached.Get(box.Child);
					if (child==null) {
						child=new V8ObjectImp(v8, box.Child);
					}
					return child;
				}
				return null;
			}, c=> { try {
				V8ObjectImp	obj=(V8ObjectImp)c;
				if (obj!=null) {
					box.Child=(UIElement)obj.GetHolder();
				}
			} catch (Exception) {

			} });
			return o;
		}
		protected V8	m_v8;
	}
}
