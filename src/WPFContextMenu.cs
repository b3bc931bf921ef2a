/*
 * Builds a WPF ContextMenu, wraps it in a V8ObjectImp for script access, and returns the wrapper.
 * The shared framework-element, control and items-control property sets are attached first by
 * constructing their helpers against the same wrapper and menu. The menu-specific properties
 * "opened", "placement" and "target" are then added as getter/setter pairs that read and write the
 * menu directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFContextMenu
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            ContextMenu m = new ContextMenu();
            V8ObjectImp mnu = new V8ObjectImp(v8, m);

            // These helper objects are not stored; each is given the wrapper and the menu, the
            // same pair the properties below use.
            new WPFFrameworkElement<ContextMenu>(mnu, m, v8);
            new WPFControl<ContextMenu>(mnu, m, v8);
            new WPFItemsControl<ContextMenu>(mnu, m, v8);

            mnu.Property("opened",
                () =>
                {
                    return m.IsOpen;
                },
                (o) =>
                {
                    // Convert.ToBoolean turns true, "True" or a non-zero number into an open menu,
                    // and null into false; a string other than true or false throws
                    // FormatException.
                    m.IsOpen = Convert.ToBoolean(o);
                });
            
            mnu.Property("placement",
                () =>
                {
                    // Maps each PlacementMode to a camelCase name that the setter below accepts
                    // back, e.g. PlacementMode.MousePoint reads as "mousePoint".
                    switch (m.Placement)
                    {
                        case PlacementMode.Absolute:
                            return "absolute";
                        case PlacementMode.Relative:
                            return "relative";
                        case PlacementMode.Bottom:
                            return "bottom";
                        case PlacementMode.Center:
                            return "center";
                        case PlacementMode.Right:
                            return "right";
                        case PlacementMode.AbsolutePoint:
                            return "absolutePoint";
                        case PlacementMode.RelativePoint:
                            return "relativePoint";
                        case PlacementMode.Mouse:
                            return "mouse";
                        case PlacementMode.MousePoint:
                            return "mousePoint";
                        case PlacementMode.Left:
                            return "left";
                        case PlacementMode.Top:
                            return "top";
                        case PlacementMode.Custom:
                            return "custom";
                        default: break;
                    }

                    // Only for a value outside the listed modes; the setter does not accept
                    // "unknown".
                    return "unknown"; 
                },
                (p) =>
                {
                    // Matching is exact and case-sensitive: "Mouse" or any unlisted name falls to
                    // the default and leaves the placement as it was.
                    switch (p.ToString())
                    {
                        case "absolute":
                            m.Placement = PlacementMode.Absolute;
                            break;
                        case "relative":
                            m.Placement = PlacementMode.Relative;
                            break;
                        case "bottom":
                            m.Placement = PlacementMode.Bottom;
                            break;
                        case "center":
                            m.Placement = PlacementMode.Center;
                            break;
                        case "right":
                            m.Placement = PlacementMode.Right;
                            break;
                        case "absolutePoint":
                            m.Placement = PlacementMode.AbsolutePoint;
                            break;
                        case "relativePoint":
                            m.Placement = PlacementMode.RelativePoint;
                            break;
                        case "mouse":
                            m.Placement = PlacementMode.Mouse;
                            break;
                        case "mousePoint":
                            m.Placement = PlacementMode.MousePoint;
                            break;
                        case "left":
                            m.Placement = PlacementMode.Left;
                            break;
                        case "top":
                            m.Placement = PlacementMode.Top;
                            break;
                        case "custom":
                            m.Placement = PlacementMode.Custom;
                            break;
                        default:
                            break;
                    }
                });

            mnu.Property("target",
                () =>
                {
                    // A wrapper already attached to the target is returned as is; otherwise every
                    // read creates a new V8ObjectImp.
                    V8ObjectImp o = V8ObjectAttached.Get(m.PlacementTarget);
                    if (o == null)
                        o = new V8ObjectImp(v8, m.PlacementTarget);
                    return o;
                },
                (t) =>
                {
                    try
                    {
                        // A script wrapper is unwrapped to its held element; a null value casts
                        // without error and leaves the target unchanged.
                        V8ObjectImp o = (V8ObjectImp)t;
                        if (o != null)
                            m.PlacementTarget = (UIElement)o.GetHolder();
                    }
                    catch (Exception)
                    {
                        // Reached when t is not a V8ObjectImp, for example a UIElement passed in
                        // directly, which a second cast assigns as the target.
                        m.PlacementTarget = (UIElement)t;
                    }
                });

            return mnu;
        }
    }
}
