/*
 * Creates an inline container that hosts a UI element inside flowing text. It applies
 * text-element, inline, content-element and framework-content-element properties to one wrapper
 * and adds a "child" property bound to Child.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI {
	public class WPFInlineUIContainer {
		protected V8 m_v8;
		public static V8ObjectImp Create(V8 v8) {
			InlineUIContainer ctl = new InlineUIContainer ();
			V8ObjectImp o = new V8ObjectImp (v8, ctl);
			new WPFTextElement<InlineUIContainer> (o, ctl, v8);
			new WPFInline<InlineUIContainer> (o, ctl, v8);
			new WPFContentElement<InlineUIContainer> (o, ctl, v8);
			new WPFFrameworkContentElement<InlineUIContainer> (o, ctl, v8);

			Property.Base.Attach (o, new Property.Accessor<object> (ctl, "Child"), "child", v8);

			return o;
		}
	}
}
