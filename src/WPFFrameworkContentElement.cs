/*
 * Exposes the tooltip, context menu, cursor and parent of a FrameworkContentElement on its script
 * wrapper. Elements are handed to scripts as wrappers, reusing one already attached to the element
 * before creating a new one. Setters unwrap incoming wrappers back to the held WPF object.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Controls;
    using System.Windows;

    public class WPFFrameworkContentElement<T> where T : FrameworkContentElement
    {
        public WPFFrameworkContentElement(V8ObjectImp o, T e, V8 v8)
        {
            o.Property("tooltip", () =>
            {
                // A tooltip that is not a DependencyObject, such as plain text, is returned as is.
                if (e.ToolTip != null && !(e.ToolTip is DependencyObject))
                    return e.ToolTip;
                DependencyObject el = (DependencyObject)e.ToolTip;
                V8ObjectImp vo = V8ObjectAttached.Get(el);
                if (vo == null)
                    vo = new V8ObjectImp(v8, el);

                return vo;
            }, (t) =>
            {
                // A wrapper sets its held object as the tooltip. Any other value, such as plain
                // text, makes the cast throw and is stored as is. A null value leaves the tooltip
                // unchanged.
                try
                {
                    V8ObjectImp vo = (V8ObjectImp)t;
                    if (vo != null)
                        e.ToolTip = vo.GetHolder();
                }
                catch (Exception)
                {
                    e.ToolTip = t;
                }
            });

            o.Property("menu", () =>
            {
                DependencyObject el = e.ContextMenu;
                V8ObjectImp vo = V8ObjectAttached.Get(el);
                if (vo == null)
                    vo = new V8ObjectImp(v8, el);

                return vo;
            }, (t) =>
            {
                try
                {
                    V8ObjectImp vo = (V8ObjectImp)t;
                    if (vo != null)
                        e.ContextMenu = (ContextMenu)vo.GetHolder();
                }
                catch (Exception)
                {
                    // Here a value that is not a wrapper must already be a ContextMenu, or this
                    // cast throws.
                    e.ContextMenu = (ContextMenu)t;
                }
            });

            UI.Property.Cursor.Attach(o, new UI.Property.Accessor<System.Windows.Input.Cursor>(e, "Cursor"), "cursor", v8);
            UI.Property.Parent.Attach(o, new UI.Property.Accessor<DependencyObject>(e, "Parent"), "parent", v8);
        }
    }
}
