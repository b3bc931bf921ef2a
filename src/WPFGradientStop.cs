/*
 * Wraps a GradientStop, exchanging its color as a string and its offset as a number.
 */
using System;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
	class WPFGradientStop
	{
		public static V8ObjectImp Create (V8 v8)
		{
			GradientStop	stop=new GradientStop();
			V8ObjectImp		o=new V8ObjectImp(v8, stop);
			// Reads give Color.ToString(), for example "#FFFF0000" for red, and ConvertFromString
			// accepts that form back as well as names like "Red".
			o.Property("color", ()=>{return stop.Color.ToString();}, cl=> {
				stop.Color=(Color)ColorConverter.ConvertFromString(cl.ToString());
			});
			o.Property("offset", ()=> {return stop.Offset;}, v=> {stop.Offset=System.Convert.ToDouble(v);});
			return o;
		}
	}
}
