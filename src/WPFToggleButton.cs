/*
 * Registers check-state properties and events for any WPF ToggleButton on its wrapper. Scripts can
 * read the state as a nullable bool through checked or as one of three strings through state, and
 * each change event calls a named script method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFToggleButton<T> where T : ToggleButton
    {
        public WPFToggleButton(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("threeState", () => { return e.IsThreeState; }, t => { e.IsThreeState = System.Convert.ToBoolean(t); });

            // Reading returns null for the indeterminate state, but writes go through
            // Convert.ToBoolean, so this property can set only true or false.
            o.Property("checked", () => { return e.IsChecked; }, c => { e.IsChecked = System.Convert.ToBoolean(c); });

            o.Property("state",
                () =>
                {
                    if (e.IsChecked == true) { return "checked"; }
                    else if (e.IsChecked == false) { return "unchecked"; }
                    else if (e.IsChecked == null) { return "middle"; }
                    else { return null; }
                },
                c =>
                {
                    // Strings that match no case leave IsChecked unchanged.
                    switch(c.ToString())
                    {
                        case "checked": e.IsChecked = true; break;
                        case "unchecked": e.IsChecked = false; break;
                        case "middle": e.IsChecked = null; break;
                    }
                });

            // Writing checked or state also raises these events, so a script write calls back into
            // onChecked and the matching handlers.
            e.Checked += delegate (object ob, RoutedEventArgs ev)
            {
                o.CallMethod("onChecked", null);
            };

            e.Unchecked += delegate (object ob, RoutedEventArgs ev)
            {
                o.CallMethod("onUnchecked", null);
            };

            e.Indeterminate += delegate(object sender, RoutedEventArgs ev)
            {
                o.CallMethod("onIndeterminate", null);
            };
        }
    }
}
