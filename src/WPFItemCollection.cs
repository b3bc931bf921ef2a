/*
 * Exposes a WPF ItemCollection on an existing script wrapper as its "items" list property.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFItemCollection
    {
        public WPFItemCollection(V8ObjectImp o, ItemCollection e, V8 v8)
        {
            Property.List<object>.Attach(o, e, "items", v8);
        }
    }
}
