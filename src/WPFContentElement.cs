/*
 * Adds enabled and focusable flags and a Focus method to the script wrapper of any ContentElement.
 * The setters convert with Convert.ToBoolean, and Focus returns null to the script.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Controls;
    using System.Windows;

    public class WPFContentElement<T> where T : System.Windows.ContentElement
    {
        public WPFContentElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("enabled", () => { return e.IsEnabled; }, (el) => { e.IsEnabled = Convert.ToBoolean(el); });
            o.Property("focusable", () => { return e.Focusable; }, (el) => { e.Focusable = Convert.ToBoolean(el); });
            o.Method("Focus", () => { e.Focus(); return null; });
        }
    }
}
