/*
 * Builds a WPF Image wrapped in a V8ObjectImp and attaches the shared framework-element
 * properties. It then adds image-specific ones: the source as a URI string, the source as a
 * wrapped ImageSource, and the two stretch settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFImage
    {
        protected V8 m_v8;

        public static V8ObjectImp Create(V8 v8)
        {
            Image img = new Image();
            V8ObjectImp i = new V8ObjectImp(v8, img);

            new WPFFrameworkElement<Image>(i, img, v8);

            i.Property("uri",
                () =>
                {
                    return img.Source.ToString();
                },
                (u) =>
                {
                    // new Uri(string) needs an absolute URI; a relative path such as "a.png"
                    // throws UriFormatException before the source changes.
                    img.Source = new BitmapImage(new Uri(u.ToString()));
                });

            Property.Stretch.Attach(i,
                    new Property.Accessor<System.Windows.Media.Stretch>(img, "Stretch"),
                    "stretch", v8);

            i.Property("stretchDirection",
                () =>
                {
                    // Names are shortened both ways: DownOnly reads as "down" and UpOnly as "up".
                    // The setter ignores other strings.
                    switch (img.StretchDirection)
                    {
                        case StretchDirection.Both:
                            return "both";
                        case StretchDirection.DownOnly:
                            return "down";
                        case StretchDirection.UpOnly:
                            return "up";
                    }

                    return "unknown";
                },
                (d) =>
                {
                    switch (d.ToString())
                    {
                        case "both":
                            img.StretchDirection = StretchDirection.Both;
                            break;
                        case "up":
                            img.StretchDirection = StretchDirection.UpOnly;
                            break;
                        case "down":
                            img.StretchDirection = StretchDirection.DownOnly;
                            break;
                    }
                });

            i.Property("source",
                () => 
                {
                    // Reuses a wrapper already attached to the source; otherwise every read
                    // creates a new one.
                    V8ObjectImp o = V8ObjectAttached.Get(img.Source);
                    if (o == null)
                        o = new V8ObjectImp(v8, img.Source);
                    return o;
                },
                (s) =>
                {
                    try
                    {
                        // The image receives a Clone of the source, so later changes to the
                        // script's ImageSource do not reach this image. A non-wrapper value is
                        // cast to ImageSource directly in the catch.
                        V8ObjectImp o = (V8ObjectImp)s;
                        if (o != null)
                            img.Source = ((System.Windows.Media.ImageSource)o.GetHolder()).Clone();
                    }
                    catch (Exception)
                    {
                        img.Source = ((System.Windows.Media.ImageSource)s).Clone();
                    }
                });

            return i;
        }
    }
}
