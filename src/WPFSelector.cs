using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Adds "selectedIndex" to a selector's wrapper and calls the script's "selected" method with
    /// the new index whenever its own selection changes.
    /// </summary>
    public class WPFSelector<T>
        where T : Selector
    {
        public WPFSelector(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("selectedIndex", () => { return e.SelectedIndex; }, (i) => { e.SelectedIndex = Convert.ToInt32(i); });

            e.SelectionChanged += selectionChanged;
        }

        private static void selectionChanged(object sender, SelectionChangedEventArgs ev)
        {
            Selector s = (Selector)sender;
            V8ObjectImp o = V8ObjectAttached.Get(s);

            if (o != null && ev.OriginalSource == sender)
                o.CallMethod("selected", s.SelectedIndex);
        }
    }
}
