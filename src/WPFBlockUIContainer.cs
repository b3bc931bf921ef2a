/*
 * Builds a script object around a new BlockUIContainer. The four helper constructors each register
 * their group of properties on the same wrapper, and child then exposes the single element the
 * container hosts.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System.Windows.Documents;
    
    public class WPFBlockUIContainer
    {
        public static V8ObjectImp Create(V8 v8)
        {
            var e = new System.Windows.Documents.BlockUIContainer();
            var o = new V8ObjectImp(v8, e);

            new WPFFrameworkContentElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFBlock<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFTextElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);
            new WPFContentElement<System.Windows.Documents.BlockUIContainer>(o, e, v8);

            UI.Property.Base.Attach(o, new UI.Property.Accessor<object>(e, "Child"), "child", v8);

            return o;
        }
    }
}
