/*
 * Adds the members shared by gradient brushes to a wrapped brush: the base brush members, a live
 * "stops" collection and three enum properties exchanged as short strings. Each getter answers
 * "unknown" for any enum value it does not list. Each setter ignores a string it does not know,
 * leaving the brush as it was.
 */
using system=System.Windows;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFGradientBrush<T> where T: GradientBrush
	{
		public WPFGradientBrush (V8ObjectImp o, T e, V8 v8)
		{
			new WPFBrush(o, e, v8);
			// Writing "sc", "scrgb" or "scRGB" all select the scRGB mode, but reads always give
			// back "scRGB"; the sRGB names behave the same way.
			o.Property("colorMode", 
				()=> {
					switch (e.ColorInterpolationMode) {
						case ColorInterpolationMode.ScRgbLinearInterpolation:
							return "scRGB";
						case ColorInterpolationMode.SRgbLinearInterpolation:
							return "sRGB";
					}
					return "unknown";
				}
				, m=> {
					switch (m.ToString()) {
						case "scRGB":
						case "scrgb":
						case "sc":
						case "scRgbLinearInterpolation":
							e.ColorInterpolationMode=ColorInterpolationMode.ScRgbLinearInterpolation;
							break;
						case "sRGB":
						case "srgb":
						case "s":
						case "sRgbLinearInterpolation":
							e.ColorInterpolationMode=ColorInterpolationMode.SRgbLinearInterpolation;
							break;
					}
				}
			);
			// The collection is bound to e.GradientStops itself, so stops added from script take
			// effect on this brush.
			valratia.plugin.net.bridge.UI.Property.Collection<GradientStop>.Attach(o
				, e.GradientStops, "stops", v8);
			o.Property("spreadMethod", 
				()=> {
					switch (e.SpreadMethod) {
						case GradientSpreadMethod.Pad:
							return "pad";
						case GradientSpreadMethod.Reflect:
							return "reflect";
						case GradientSpreadMethod.Repeat:
							return "repeat";
					}
					return "unknown";
				}
				, s=>  {
					switch (s.ToString()) {
						case "pad":
							e.SpreadMethod=GradientSpreadMethod.Pad;
							break;
						case "reflect":
							e.SpreadMethod=GradientSpreadMethod.Reflect;
							break;
						case "repeat":
							e.SpreadMethod=GradientSpreadMethod.Repeat;
							break;
					}
				}
			);
			// Reads give "relative" whether "relative" or "relativeToBoundingBox" was written;
			// relative coordinates span 0 to 1 over the painted box.
			o.Property("mappingMode", 
				()=> {
					switch (e.MappingMode) {
						case BrushMappingMode.Absolute:
							return "absolute";
						case BrushMappingMode.RelativeToBoundingBox:
							return "relative";
					}
					return "unknown";
				}
				, m=> {
					switch (m.ToString()) {
						case "absolute":
							e.MappingMode=BrushMappingMode.Absolute;
							break;
						case "relative":
						case "relativeToBoundingBox":
							e.MappingMode=BrushMappingMode.RelativeToBoundingBox;
							break;
					}
				}
			);
		}
	}
}
