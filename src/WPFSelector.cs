using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Holds no bindings; the selection handler has an empty body.
    /// </summary>
    public class WPFSelector<T>
        where T : Selector
    {
        private static void selectionChanged(object sender, SelectionChangedEventArgs ev)
        {}
    }
}
