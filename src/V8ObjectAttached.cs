/*
 * Stores a script-side wrapper object on a WPF element as an attached dependency property, so code
 * that holds only the element can find its wrapper again. Attach and Clear accept any object and
 * cast it, and Get returns null when nothing is attached. Every exception, such as one from a
 * non-DependencyObject or a null element, is caught and ignored.
 */
using System;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    public class V8ObjectAttached
    {
        public static readonly DependencyProperty V8ObjectProperty =
            DependencyProperty.RegisterAttached("V8ObjectHolder",
            typeof(V8ObjectImp), typeof(V8ObjectAttached));

        public static void Attach(object element, V8ObjectImp holder)
        {
           try
            {
                DependencyObject elem = (DependencyObject)element;
                elem.SetValue(V8ObjectProperty, holder);
            } catch (System.Exception)
            {

            }

            

        }

        public static void Clear(object element)
        {
            try
            {
                DependencyObject elem = (DependencyObject)element;
                elem.ClearValue(V8ObjectProperty);
            } catch (System.Exception)
            {

            }

        }

        public static V8ObjectImp Get(DependencyObject element)
        {
            try
            {
                return (V8ObjectImp)element.GetValue(V8ObjectProperty);
            } catch (System.Exception)
            {

            }
            return null;
        }
    }
}
