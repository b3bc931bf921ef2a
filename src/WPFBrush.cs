/*
 * Converts between WPF brushes and script objects in both directions, and builds solid and image
 * brushes for scripts. MakeBrush(object) turns a script value into a Brush, and MakeBrush(Brush,
 * V8) reuses or creates the wrapper for a brush. Solid and Image each create a brush and wrap it,
 * add opacity through the constructor, and then add their own properties.
 */
namespace valratia.plugin.net.bridge.UI
{
    using System;
    using System.Windows.Media;
    using System.Windows.Controls;

    public class WPFBrush
    {
        public WPFBrush(V8ObjectImp o, Brush e, V8 v8)
        {
            o.Property("opacity", () => { return e.Opacity; }, (op) =>
            {
                e.Opacity = Convert.ToDouble(op);
            });
        }

        public static Brush MakeBrush(object b)
        {
            // A script wrapper yields its held object as the brush. Any other value fails the cast
            // and is read as a color string, so "Red" or "#FF0000" becomes a new SolidColorBrush.
            // A null value passes the cast and returns null, and a string ColorConverter cannot
            // parse throws out of the catch block.
            try
            {
                V8ObjectImp v8 = (V8ObjectImp)b;
                if (v8 != null)
                    return (Brush)v8.GetHolder();
            }
            catch (Exception)
            {
                return new SolidColorBrush((Color)ColorConverter.ConvertFromString(b.ToString()));
            }

            return null;
        }

        public static V8ObjectImp MakeBrush(Brush br, V8 v8)
        {
            // Reuses the wrapper already attached to this brush, so one brush keeps one script
            // object.
            V8ObjectImp o = V8ObjectAttached.Get(br);
            if (o == null)
                o = new V8ObjectImp(v8, br);

            return o;
        }

        public static V8ObjectImp Solid(object c, V8 v8)
        {
            var br = new System.Windows.Media.SolidColorBrush();
            var o = new V8ObjectImp(v8, br);

            new WPFBrush(o, br, v8);

            if (c != null)
                br.Color = (Color)ColorConverter.ConvertFromString(c.ToString());

            o.Property("color", () => { return br.Color.ToString(); }, (cl) =>
            {
                br.Color = (Color)ColorConverter.ConvertFromString(cl.ToString());
            });

            return o;
        }

        public static V8ObjectImp Image(object img, V8 v8)
        {
            var br = new ImageBrush();
            var o = new V8ObjectImp(v8, br);
            new WPFBrush(o, br, v8);

            V8ObjectImp iobj = (V8ObjectImp)img;
            if (iobj != null)
            {
                Image c = (Image)iobj.GetHolder();
                if (c != null)
                {
                    br.ImageSource = c.Source;
                }
            }

            // Both getters give null while no image source has been set.
            o.Property("image", () => { return br.ImageSource?.ToString(); }, (i) =>
            {
                V8ObjectImp iobj1 = (V8ObjectImp)i;
                if (iobj1 != null)
                {
                    Image c = (Image)iobj1.GetHolder();
                    if (c != null)
                    {
                        br.ImageSource = c.Source;
                    }
                }
            });

            o.Property("uri", () => { return br.ImageSource?.ToString(); }, (u) =>
                {
                    br.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(u.ToString()));
                });

            return o;
        }

    }
}
