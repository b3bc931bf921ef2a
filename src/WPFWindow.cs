/*
 * Creates a WPF Window and the script object that controls it. After the shared framework element,
 * content control and control properties, it maps enum-valued window settings to short strings in
 * both directions. It also wires mouse dragging and closing to script behavior, and adds title,
 * icon, position, transparency, activation and taskbar members. Each string-mapped setter changes
 * the window only for a recognized string and ignores any other.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Input;

    public class WPFWindow
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            var win = new System.Windows.Window();
            var obj = new V8ObjectImp(v8, win);

            new WPFFrameworkElement<System.Windows.Window>(obj, win, v8);
            new WPFContentControl<System.Windows.Window>(obj, win, v8);
            new WPFControl<System.Windows.Window>(obj, win, v8);

            obj.Property("style", () =>
            {
                // Maps each WindowStyle to a short name, for example ToolWindow to "tool". Any
                // other value reads as "unknown", which the setter does not accept back.
                switch (win.WindowStyle)
                {
                    case System.Windows.WindowStyle.None:
                        return "none";
                    case System.Windows.WindowStyle.SingleBorderWindow:
                        return "single";
                    case System.Windows.WindowStyle.ThreeDBorderWindow:
                        return "three";
                    case System.Windows.WindowStyle.ToolWindow:
                        return "tool";
                    default:
                        return "unknown";
                }
            }, (s) =>
            {
                // Convert.ToString turns a null value into an empty string, which matches no case,
                // so the style stays as it was.
                switch (Convert.ToString(s))
                {
                    case "none":
                        win.WindowStyle = System.Windows.WindowStyle.None;
                        break;
                    case "single":
                        win.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
                        break;
                    case "three":
                        win.WindowStyle = System.Windows.WindowStyle.ThreeDBorderWindow;
                        break;
                    case "tool":
                        win.WindowStyle = System.Windows.WindowStyle.ToolWindow;
                        break;
                }
            });

            obj.Property("resizeMode", () =>
            {
                switch (win.ResizeMode)
                {
                    case System.Windows.ResizeMode.CanMinimize:
                        return "canMinimize";
                    case System.Windows.ResizeMode.CanResize:
                        return "canResize";
                    case System.Windows.ResizeMode.CanResizeWithGrip:
                        return "canResizeWithGrip";
                    case System.Windows.ResizeMode.NoResize:
                        return "noResize";
                }
                return "unknown";
            }, (r) =>
            {
                // Accepts the names the getter returns and also shorter aliases: "minimize",
                // "resize" and "none" set CanMinimize, CanResize and NoResize.
                switch (r.ToString())
                {
                    case "canMinimize":
                    case "minimize":
                        win.ResizeMode = System.Windows.ResizeMode.CanMinimize;
                        break;
                    case "canResize":
                    case "resize" :
                        win.ResizeMode = System.Windows.ResizeMode.CanResize;
                        break;
                    case "canResizeWithGrip":
                        win.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
                        break;
                    case "noResize":
                    case "none":
                        win.ResizeMode = System.Windows.ResizeMode.NoResize;
                        break;
                }
            });

            // A left-button press that reaches this handler starts DragMove, so the window can be
            // dragged without a title bar, as when the style is none.
            win.MouseLeftButtonDown += (sender, e) =>
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                    win.DragMove();
            };

            obj.Property("title", () => { return win.Title; }, (t) => { win.Title = t.ToString(); });
            // The getter always returns null. The setter takes a wrapper holding an Image and
            // copies that image's Source to the window icon; a null wrapper or an empty holder
            // leaves the icon unchanged.
            obj.Property("icon", () => { return null; }, (i) => 
            {
                V8ObjectImp iobj = (V8ObjectImp)i;
                if (iobj != null)
                {
                    Image img = (Image)iobj.GetHolder();
                    if (img != null)
                    {
                        win.Icon = img.Source;
                    }
                }
            });
            // AllowsTransparency can only be changed before the window is shown; WPF throws if it
            // is set afterwards.
            obj.Property("allowsTransparency", () => { return win.AllowsTransparency; }, (a) => { win.AllowsTransparency = Convert.ToBoolean(a); });

            // Every close request is cancelled here and handed to the script's closing method, so
            // the window does not close through this route on its own.
            win.Closing += (sender, e) =>
            {
                e.Cancel = true;
                obj.CallMethod("closing", null);
            };

            obj.Property("sizeToContent", () =>
            {
                switch (win.SizeToContent)
                {
                    case System.Windows.SizeToContent.Height:
                        return "height";
                    case System.Windows.SizeToContent.Manual:
                        return "manual";
                    case System.Windows.SizeToContent.Width:
                        return "width";
                    case System.Windows.SizeToContent.WidthAndHeight:
                        return "both";
                }

                return "unknown";
            }, (s) =>
            {
                // "both" and "widthAndHeight" both select WidthAndHeight, while the getter only
                // ever returns "both".
                switch (s.ToString())
                {
                    case "height":
                        win.SizeToContent = System.Windows.SizeToContent.Height;
                        break;
                    case "manual":
                        win.SizeToContent = System.Windows.SizeToContent.Manual;
                        break;
                    case "width":
                        win.SizeToContent = System.Windows.SizeToContent.Width;
                        break;
                    case "both" : 
                    case "widthAndHeight":
                        win.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
                        break;
                }
            });

            obj.Property("showInTaskbar", () => { return win.ShowInTaskbar; }, (s) => { win.ShowInTaskbar = Convert.ToBoolean(s); });
            obj.Property("left", () => { return win.Left; }, (s) => { win.Left = Convert.ToDouble(s); });
            obj.Property("top", () => { return win.Top; }, (s) => { win.Top = Convert.ToDouble(s); });

            obj.Property("location", () =>
            {
                switch (win.WindowStartupLocation)
                {
                    case System.Windows.WindowStartupLocation.CenterOwner:
                        return "centerOwner";
                    case System.Windows.WindowStartupLocation.CenterScreen:
                        return "centerScreen";
                    case System.Windows.WindowStartupLocation.Manual:
                        return "manual";
                }
                return "unknown";
            }, (l) =>
            {
                // WPF reads WindowStartupLocation when it first positions the window, so this
                // setting only matters before the window is shown.
                switch (l.ToString())
                {
                    case "centerOwner":
                        win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        break;
                    case "centerScreen":
                        win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        break;
                    case "manual":
                        win.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                        break;
                }
            });

            // active is given no setter; scripts change it through Activate, which returns the
            // bool from Window.Activate.
            obj.Property("active", () => { return win.IsActive; }, null);

            obj.Method("Activate", () => { return win.Activate(); });

            // The taskbar member is attached to the window itself rather than through an Accessor,
            // unlike the property helpers used elsewhere here.
            UI.Property.TaskbarItemInfo.Attach(obj, win, "taskbar", v8);

            return obj;
        }
    }
}
