/*
 * Wraps a FlowDocument for script with the shared content-element members and a live "blocks"
 * collection. It also maps typography properties such as line height, font size, family, style,
 * weight and stretch onto the document.
 */
using System;
using System.Windows.Documents;
using system=System.Windows;
using System.Windows.Media;


namespace valratia.plugin.net.bridge.UI
{
	public class WPFFlowDocument
	{
		public static V8ObjectImp Create (V8 v8)
		{
			FlowDocument	doc=new FlowDocument();
			V8ObjectImp		o=new V8ObjectImp(v8, doc);

			new WPFFrameworkContentElement<FlowDocument>(o, doc, v8);
			new WPFContentElement<FlowDocument>(o, doc, v8);

			// The collection is attached to doc.Blocks itself, so edits made from script change
			// the rendered content directly.
			valratia.plugin.net.bridge.UI.Property.Collection<Block>.Attach(o,
				doc.Blocks, "blocks", v8);

			// hypher and hyphenation are aliases for the same IsHyphenationEnabled flag.
			o.Property("hypher", ()=> {return doc.IsHyphenationEnabled;}, h=> {doc.IsHyphenationEnabled
				=System.Convert.ToBoolean(h);});

			o.Property("hyphenation", ()=> {return doc.IsHyphenationEnabled;}, h=> {doc.IsHyphenationEnabled
				=System.Convert.ToBoolean(h);});

			o.Property("lineHeight", ()=> {return doc.LineHeight;}
				, h=> {doc.LineHeight=System.Convert.ToDouble(h);});
			o.Property("fontSize", ()=> {return doc.FontSize;}
				, s=> { doc.FontSize=System.Convert.ToDouble(s);} );
			// Reads return the FontFamily object, while writes take its string form, such as
			// "Segoe UI, Arial" for a fallback list.
			o.Property("fontFamily", ()=> {return doc.FontFamily;}
				, s=> {doc.FontFamily=new FontFamily(s.ToString());});
			// The style, weight and stretch wrappers reach the document through Accessor by the
			// WPF property name, so each name must match that property exactly.
			valratia.plugin.net.bridge.UI.Property.FontStyle.Attach(o, 
				new valratia.plugin.net.bridge.UI.Property.Accessor<system::FontStyle>(doc, "FontStyle"), "fontStyle", v8);
			valratia.plugin.net.bridge.UI.Property.FontWeight.Attach(o, 
				new valratia.plugin.net.bridge.UI.Property.Accessor<system::FontWeight>(doc, "FontWeight"), "fontWeight", v8);
			valratia.plugin.net.bridge.UI.Property.FontStretch.Attach(o, 
				new valratia.plugin.net.bridge.UI.Property.Accessor<system::FontStretch>(doc, "FontStretch"), "fontStretch", v8);
			return o;
		}
		protected V8	m_v8;
	}
}
