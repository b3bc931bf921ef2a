/*
 * Exposes a WPF ContentControl's Content to script as a "content" property on the element's
 * V8ObjectImp wrapper. Content that is not a DependencyObject passes through unchanged, and
 * element content is handed back as a script object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFContentControl<T>
        where T : ContentControl
    {
        public WPFContentControl(V8ObjectImp obj, T e, V8 v8)
        {
            obj.Property("content",
                () =>
                {
                    if (e.Content != null)
                    {
                        // Content that is not a DependencyObject, such as a string, is returned
                        // as is.
                        if (!(e.Content is DependencyObject))
                        {
                            return e.Content;
                        }
                        // V8ObjectAttached.Get is tried first. A new V8ObjectImp is built around
                        // the content only when that lookup yields null.
                        V8ObjectImp o = V8ObjectAttached.Get((DependencyObject)e.Content);
                        if (o == null)
                        {
                            o = new V8ObjectImp(v8, e.Content);
                        }
                        return o;
                    }

                    return null;
                },
                (c) =>
                {
                    try
                    {
                        // A V8ObjectImp value is unwrapped through GetHolder, and a null value
                        // leaves Content unchanged. Any other value makes the cast throw, so the
                        // catch stores it raw; a plain string, for example, becomes the content
                        // itself.
                        V8ObjectImp o = (V8ObjectImp)c;
                        if (o != null)
                        {
                            e.Content = o.GetHolder();
                        }
                    }
                    catch (Exception c1)
                    {
                        e.Content = c;
                    }
                });
        }
    }
}
