/*
 * Creates a WPF ScrollViewer wrapped for script access, with properties for content scrolling and
 * for horizontal and vertical scroll-bar visibility. Two static functions set the ScrollViewer
 * scroll-bar attached properties on any wrapped UIElement. They translate the names "auto",
 * "disabled", "hidden" and "visible" through setscroll.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFScrollViewer
    {
        /// <summary>
        /// Lets setscroll apply a chosen visibility without knowing which attached property it
        /// sets.
        /// </summary>
        private delegate void setter(ScrollBarVisibility scr);

        public static V8ObjectImp Create(V8 v8)
        {
            ScrollViewer scroll = new ScrollViewer();
            V8ObjectImp obj = new V8ObjectImp(v8, scroll);

            new WPFFrameworkElement<ScrollViewer>(obj, scroll, v8);
            new WPFControl<ScrollViewer>(obj, scroll, v8);
            new WPFContentControl<ScrollViewer>(obj, scroll, v8);

            obj.Property("canScroll",
                () =>
                {
                    return scroll.CanContentScroll;
                },
                (c) =>
                {
                    // Through Convert.ToBoolean, null gives false and a string must read true or
                    // false.
                    scroll.CanContentScroll = Convert.ToBoolean(c);
                });

            Property.ScrollBarVisibility.Attach(obj,
                new Property.Accessor<ScrollBarVisibility>
                    (scroll, "HorizontalScrollBarVisibility"),
                "hscroll");

            Property.ScrollBarVisibility.Attach(obj,
                new Property.Accessor<ScrollBarVisibility>
                    (scroll, "VerticalScrollBarVisibility"),
                "vscroll");

            return obj;
        }

        /// <summary>
        /// Exact, case-sensitive match; any other string calls nothing and leaves the element as it
        /// was.
        /// </summary>
        private static void setscroll(object v, setter s)
        {
            switch (v.ToString())
            {
                case "auto":
                    s(ScrollBarVisibility.Auto);
                    break;
                case "disabled":
                    s(ScrollBarVisibility.Disabled);
                    break;
                case "hidden":
                    s(ScrollBarVisibility.Hidden);
                    break;
                case "visible":
                    s(ScrollBarVisibility.Visible);
                    break;
            }
        }

        /// <summary>
        /// o must be a V8ObjectImp or null; null does nothing. Another type throws
        /// InvalidCastException at the cast, as does a holder that is not a UIElement. The function
        /// always returns null.
        /// </summary>
        public static object SetHorizontalScrollBarVisibility(object o,
                                                              object v)
        {
            V8ObjectImp obj = (V8ObjectImp)o;
            if (obj != null)
            {
                UIElement el = (UIElement) obj.GetHolder();
                if(el != null)
                    setscroll(v,
                              (ScrollBarVisibility vis) =>
                            {
                                    // Sets the attached property on el itself, which need not be a
                                    // ScrollViewer; e.g. "hidden" gives
                                    // ScrollBarVisibility.Hidden.
                                    ScrollViewer.SetHorizontalScrollBarVisibility(
                                            el as DependencyObject, vis);
                            });
            }
            return null;
        }

        /// <summary>
        /// Same steps as the horizontal version, applied to the vertical attached property.
        /// </summary>
        public static object SetVerticalScrollBarVisibility(object o, object v)
        {
            V8ObjectImp obj = (V8ObjectImp) o;
            if (obj != null)
            {
                UIElement el = (UIElement) obj.GetHolder();
                if (el != null)
                    setscroll(v,
                              (ScrollBarVisibility vis) =>
                              {
                                  ScrollViewer.SetVerticalScrollBarVisibility(
                                          el as DependencyObject, vis);
                              });
            }
            return null;
        }
    }
}
