/*
 * Wraps a RadialGradientBrush with the shared gradient members, its center and origin points, and
 * its two radii.
 */
using System;
using system=System.Windows;
using System.Windows.Media;

using valratia.plugin.net.bridge.UI.Property;

namespace valratia.plugin.net.bridge.UI
{
	class WPFRadialGradientBrush
	{
		public static V8ObjectImp Create (V8 v8)
		{
			RadialGradientBrush		gradient=new RadialGradientBrush();
			V8ObjectImp				o=new V8ObjectImp(v8, gradient);

			new WPFGradientBrush<RadialGradientBrush>(o, gradient, v8);
			// center locates the ellipse the gradient spans, and origin is where the first stop
			// begins; moving origin away from center skews the gradient.
			GradientPoint.Attach(o, new Accessor<system::Point>(gradient, "Center"), "center", v8);
			GradientPoint.Attach(o, new Accessor<system::Point>(gradient, "GradientOrigin"), "origin", v8);
			// A null value converts to a radius of 0.
			o.Property("radiusX",()=>{return gradient.RadiusX;}, 
				r=>{gradient.RadiusX=System.Convert.ToDouble(r);});
			o.Property("radiusY", ()=>{return gradient.RadiusY;}, 
				r=>{gradient.RadiusY=System.Convert.ToDouble(r);}
			);
			return o;
		}
	}
}
