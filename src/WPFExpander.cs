/*
 * Builds a WPF Expander with its script wrapper, stacking the Control, ContentControl,
 * FrameworkElement and HeaderedContentControl property sets and then adding expansion state and
 * direction. Direction is exposed to scripts as lowercase strings.
 */
using System;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFExpander
    {
        public static V8ObjectImp Create(V8 v8)
        {
            Expander expander = new Expander();
            V8ObjectImp obj = new V8ObjectImp(v8, expander);

            new WPFControl<Expander>(obj, expander, v8);
            new WPFContentControl<Expander>(obj, expander, v8);
            new WPFFrameworkElement<Expander>(obj, expander, v8);
            new WPFHeaderedContentControl<Expander>(obj, expander, v8);


            // IsExpanded takes any value System.Convert can turn into a bool, such as true or the
            // string "True".
            obj.Property("expanded", () => { return expander.IsExpanded; }, el => { expander.IsExpanded = System.Convert.ToBoolean(el); });
            obj.Property("expandDirection",
                      () =>
                      {
                          // Maps each ExpandDirection to its lowercase name, and any other value
                          // reads as "unknown".
                          switch (expander.ExpandDirection)
                          {
                              case ExpandDirection.Down: return "down";
                              case ExpandDirection.Left: return "left";
                              case ExpandDirection.Right: return "right";
                              case ExpandDirection.Up: return "up";
                              default: return "unknown";
                          }
                      },
                      d =>
                      {
                          // Matching is exact and case-sensitive, so "Left" or "unknown" falls
                          // through every case and leaves the direction unchanged, while a null
                          // value throws on ToString.
                          switch(d.ToString())
                          {
                              case "down": expander.ExpandDirection = ExpandDirection.Down; break;
                              case "left": expander.ExpandDirection = ExpandDirection.Left; break;
                              case "right": expander.ExpandDirection = ExpandDirection.Right; break;
                              case "up": expander.ExpandDirection = ExpandDirection.Up; break;
                          }
                      });

            return obj;
        }
    }
}
