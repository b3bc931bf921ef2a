/*
 * Exposes a WPF Canvas to script as a wrapped V8ObjectImp that carries the shared
 * framework-element and panel members. It also provides static setters for the Canvas attached
 * edge offsets. These setters take any wrapped element, not the canvas itself, and the offsets
 * only affect layout once that element is among a Canvas's children.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Controls;

	public class WPFCanvas
	{
		public static V8ObjectImp Create (V8 v8)
		{
			Canvas			canvas=new Canvas();
			V8ObjectImp		o=new V8ObjectImp(v8, canvas);
			new WPFFrameworkElement<Canvas>(o, canvas, v8);
			new WPFPanel<Canvas>(o, canvas, v8);
			return o;
		}

		public static object SetTop (object c, object n)
		{
			// A null argument passes the cast and is skipped, while a holder that is not a
			// UIElement throws InvalidCastException. A null offset converts to 0.
			V8ObjectImp	o=(V8ObjectImp)c;
			if (o!=null) {
				UIElement	e=(UIElement)o.GetHolder();
				if (e!=null) {
					Canvas.SetTop(e, System.Convert.ToDouble(n));
				}
			}
			return null;
		}

		public static object SetBottom (object c, object n)
		{
			V8ObjectImp	o=(V8ObjectImp)c;
			if (o!=null) {
				UIElement	e=(UIElement)o.GetHolder();
				if (e!=null) {
					Canvas.SetBottom(e, System.Convert.ToDouble(n));
				}
			}
			return null;
		}

		public static object SetLeft (object c, object n)
		{
			V8ObjectImp	o=(V8ObjectImp)c;
			if (o!=null) {
				UIElement	e=(UIElement)o.GetHolder();
				if (e!=null) {
					Canvas.SetLeft(e, System.Convert.ToDouble(n));
				}
			}
			return null;
		}

		public static object SetRight (object c, object n)
		{
			V8ObjectImp	o=(V8ObjectImp)c;
			if (o!=null) {
				UIElement	e=(UIElement)o.GetHolder();
				if (e!=null) {
					Canvas.SetRight(e, System.Convert.ToDouble(n));
				}
			}
			return null;
		}
		protected V8	m_v8;
	}
}
