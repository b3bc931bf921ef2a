/*
 * Exposes the common FrameworkElement surface to script by registering named properties and
 * methods on the element's V8ObjectImp wrapper. Size, visibility, focus, alignment, margin,
 * cursor, tooltip, menu, bindings, automation id and parent each map to a getter and optional
 * setter, and script values are converted with Convert. The constructor also subscribes to the
 * element's layout, focus, mouse and visibility events and forwards each one to a script method of
 * a fixed name through CallMethod. For mouse events the script's return value decides whether WPF
 * treats the event as handled. Other wrappers can run this constructor on their element before
 * adding their own members.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Automation;
using valratia.plugin.net.bridge.UI.Property;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFrameworkElement<T>
        where T : FrameworkElement
    {
        /// <summary>
        /// Maps the button that changed to the short name passed to the script's mouseUp and
        /// mouseDown methods. Any button not listed yields an empty string.
        /// </summary>
        private static String btnid(MouseButtonEventArgs ev)
        {
            switch (ev.ChangedButton)
            {

                case MouseButton.Left:
                    return "left";

                case MouseButton.Right:
                    return "right";

                case MouseButton.Middle:
                    return "middle";

                case MouseButton.XButton1:
                    return "x1";

                case MouseButton.XButton2:
                    return "x2";
            }
            return "";
        }

        public WPFFrameworkElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("width", () => e.Width, (w) => e.Width = Convert.ToDouble(w));
            o.Property("height", () => e.Height, (h) => e.Height = Convert.ToDouble(h));
            // No setter is passed for actualWidth, actualHeight and focused, because WPF computes
            // these values itself.
            o.Property("actualWidth", () => e.ActualWidth, null);
            o.Property("actualHeight", () => e.ActualHeight, null);
            // The getter reads IsVisible, which is also false while an ancestor is hidden, so it
            // can read false right after being set true. Setting false uses Hidden rather than
            // Collapsed, so the element keeps its layout space.
            o.Property("visible", () => e.IsVisible, (v) => e.Visibility = Convert.ToBoolean(v) ? Visibility.Visible : Visibility.Hidden);
            o.Property("maxWidth", () => e.MaxWidth, (w) => e.MaxWidth = Convert.ToDouble(w));
            o.Property("maxHeight", () => e.MaxHeight, (h) => e.MaxHeight = Convert.ToDouble(h));
            o.Property("minWidth", () => e.MinWidth, (w) => e.MinWidth = Convert.ToDouble(w));
            o.Property("minHeight", () => e.MinHeight, (h) => e.MinHeight = Convert.ToDouble(h));
            o.Property("enabled", () => e.IsEnabled, (h) => e.IsEnabled = Convert.ToBoolean(h));

            o.Property("focused", () => e.IsFocused, null);
            o.Property("focusable", () => e.Focusable, (el) => e.Focusable = Convert.ToBoolean(el));

            Property.HorizontalAlignment.Attach(o, new Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalAlignment"), "horizontalAlignment");
            Property.VerticalAlignment.Attach(o, new Accessor<System.Windows.VerticalAlignment>(e, "VerticalAlignment"), "verticalAlignment");

            // halign and valign are short aliases that attach the same alignment accessors a
            // second time under another name.
            Property.HorizontalAlignment.Attach(o, new Accessor<System.Windows.HorizontalAlignment>(e, "HorizontalAlignment"), "halign");
            Property.VerticalAlignment.Attach(o, new Accessor<System.Windows.VerticalAlignment>(e, "VerticalAlignment"), "valign");
            Property.Thickness.Attach(o, new Accessor<System.Windows.Thickness>(e, "Margin"), "margin", v8);

            // Focus returns null to the script; whether WPF actually moved focus is not reported.
            o.Method("Focus", (m) => { e.Focus(); return null; });

            o.Property("opacity", () => e.Opacity, (op) => e.Opacity = Convert.ToDouble(op));
            // The brush is returned as a script object. V8ObjectAttached.Get is tried first, and a
            // new wrapper is made only when that lookup yields null.
            o.Property("opacityMask",
                () =>
                {
                    Brush m = e.OpacityMask;
                    V8ObjectImp r = V8ObjectAttached.Get(m);
                    if (r == null)
                    {
                        r = new V8ObjectImp(v8, m);
                    }
                    return r;
                },
                (b) =>
                {
                    // Only a wrapper whose holder is a non-null Brush replaces the mask. A null
                    // value or a null holder leaves the current mask in place.
                    V8ObjectImp o1 = (V8ObjectImp)b;
                    if (o1 != null)
                    {
                        Brush m = (Brush)o1.GetHolder();
                        if (m != null)
                        {
                            e.OpacityMask = m;
                        }
                    }
                });

            o.Property("tooltip",
                () =>
                {
                    // A plain tooltip such as a string goes back to the script as is. Element
                    // tooltips are wrapped the same way as opacityMask.
                    if (e.ToolTip != null && !(e.ToolTip is DependencyObject))
                    {
                        return e.ToolTip;
                    }
                    DependencyObject m = (DependencyObject)e.ToolTip;
                    V8ObjectImp r = V8ObjectAttached.Get(m);
                    if (r == null)
                    {
                        r = new V8ObjectImp(v8, m);
                    }
                    return r;
                },
                (t) =>
                {
                    try
                    {
                        // A V8ObjectImp tooltip is unwrapped to its holder. Any other value makes
                        // the cast throw, and the catch stores that value itself as the tooltip.
                        V8ObjectImp o1 = (V8ObjectImp)t;
                        if (o1 != null)
                        {
                            e.ToolTip = o1.GetHolder();
                        }
                    }
                    catch (Exception c)
                    {
                        e.ToolTip = t;
                    }
                });

            o.Property("menu",
                () =>
                {
                    DependencyObject m = (DependencyObject)e.ContextMenu;
                    V8ObjectImp r = V8ObjectAttached.Get(m);
                    if (r == null)
                    {
                        r = new V8ObjectImp(v8, m);
                    }
                    return r;
                },
                (t) =>
                {
                    try
                    {
                        V8ObjectImp o1 = (V8ObjectImp)t;
                        if (o1 != null)
                        {
                            // The holder must be a ContextMenu, because the cast result is
                            // assigned straight to ContextMenu.
                            e.ContextMenu = (ContextMenu)o1.GetHolder();
                        }
                    }
                    catch (Exception c)
                    {
                        e.ContextMenu = (ContextMenu)t;
                    }
                });

            Property.Cursor.Attach(o, new Accessor<System.Windows.Input.Cursor>(e, "Cursor"), "cursor", v8);

            // Only the two WPF directions have names; the getter falls back to "unknown" for any
            // other value.
            o.Property("flowDirection",
                () =>
                {
                    switch (e.FlowDirection)
                    {
                        case FlowDirection.LeftToRight:
                            return "leftToRight";

                        case FlowDirection.RightToLeft:
                            return "rightToLeft";
                    }
                    return "unknown";
                },
                (f) =>
                {
                    // The string form of the value is matched exactly and case-sensitively. Any
                    // unrecognized string, such as "rtl", leaves FlowDirection unchanged.
                    switch (f.ToString())
                    {
                        case "leftToRight":
                            e.FlowDirection = FlowDirection.LeftToRight;
                            break;

                        case "rightToLeft":
                            e.FlowDirection = FlowDirection.RightToLeft;
                            break;

                        default:
                            break;
                    }
                });

            // The element's live InputBindings and CommandBindings collections are exposed, so
            // script edits change the element's bindings directly.
            valratia.plugin.net.bridge.UI.Property.List<KeyBinding>.Attach(o, e.InputBindings, "keyBindings", v8);
            valratia.plugin.net.bridge.UI.Property.List<CommandBinding>.Attach(o, e.CommandBindings, "commandBindings", v8);

            o.Property("automationId",
                () =>
                {
                    // Both automationId and autoId read and write the same
                    // AutomationProperties.AutomationId, so a write through either name shows up
                    // in the other.
                    return e.GetValue(AutomationProperties.AutomationIdProperty).ToString();
                },
                (a) =>
                {
                    e.SetValue(AutomationProperties.AutomationIdProperty, a.ToString());
                });

            o.Property("autoId",
                () =>
                {
                    return e.GetValue(AutomationProperties.AutomationIdProperty).ToString();
                },
                (a) =>
                {
                    e.SetValue(AutomationProperties.AutomationIdProperty, a.ToString());
                });


            // The parent is exposed through an accessor on the element's Parent property, for
            // reading the logical parent from script.
            Parent.Attach(o, new Accessor<System.Windows.DependencyObject>(e, "Parent"), "parent", v8);

            // event

            e.SizeChanged += (sender, ev) => 
            {
                // Passes the new actual size, so a resize to 300 by 200 calls resized(300, 200).
                o.CallMethod("resized", e.ActualWidth, e.ActualHeight);
            };

            e.Loaded += (sender, ev) =>
            {
                o.CallMethod("onLoaded", null);
            };
            e.GotFocus += (sender, ev) =>
            {
                o.CallMethod("onFocused", null);
            };
            e.LostFocus += (sender, ev) =>
            {
                o.CallMethod("onUnfocused", null);
            };

            e.MouseUp += (sender, ev) =>
            {
                // Convert.ToBoolean turns a null result into false. A script handler that returns
                // nothing therefore leaves the event unhandled, so it keeps routing, while
                // returning true stops it.
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseUp", btnid(ev)));
            };
            e.MouseDown += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseDown", btnid(ev)));
            };
            e.MouseLeftButtonUp += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseLeftButtonUp", null));
            };
            e.MouseLeftButtonDown += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseLeftButtonDown", null));
            };
            e.MouseRightButtonUp += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseRightButtonUp", null));
            };
            e.MouseRightButtonDown += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseRightButtonDown", null));
            };
            e.MouseEnter += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseEnter", null));
            };
            e.MouseLeave += (sender, ev) =>
            {
                ev.Handled = Convert.ToBoolean(o.CallMethod("mouseLeave", null));
            };

            e.IsVisibleChanged += (sender, ev) =>
            {
                // NewValue is the new IsVisible value, passed as a boxed bool.
                o.CallMethod("onVisible", ev.NewValue);
            };

        }

    }
}
