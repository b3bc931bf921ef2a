/*
 * Wraps a Hyperlink with text-element members, a live "inlines" collection and its target uri, and
 * forwards navigation requests to script.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows.Documents;
	using System.Windows.Navigation;
	using System.Windows;

	public class WPFHyperlink
	{
		public static V8ObjectImp Create (V8 v8)
		{
			Hyperlink	hyper=new Hyperlink();
			V8ObjectImp	obj=new V8ObjectImp(v8, hyper);
			new WPFTextElement<Hyperlink>(obj, hyper, v8);
			new WPFContentElement<Hyperlink>(obj, hyper, v8);
			valratia.plugin.net.bridge.UI.Property.Collection<Inline>.Attach(obj,
				hyper.Inlines, "inlines", v8);

			obj.Property("uri", ()=> {return hyper.NavigateUri.ToString();}
				, t=> {  hyper.NavigateUri=new System.Uri(t.ToString());});

			// This handler does not navigate. Instead, the script object's clicked method receives
			// the uri as a string and the target frame name, and must act on them itself.
			hyper.RequestNavigate+=delegate(object sender,RequestNavigateEventArgs e) {
				object[]	args={e.Uri.ToString(), e.Target};
				obj.CallMethod("clicked", args);
			};

			return obj;
		}
		protected V8	m_v8;
	}
} 
