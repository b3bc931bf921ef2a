/*
 * Binds WPF property values to script objects. Each Attach registers getter and setter delegates
 * on a V8ObjectImp under a script name. Enum values travel as fixed camel-case strings. Struct
 * values such as Thickness, CornerRadius and Point become sub-objects whose fields write the whole
 * struct back. Collections become sub-objects with Add, Remove, Get, Clear and count. Most
 * delegates read through an Accessor when they run, so the script sees the element's current value
 * rather than one taken at Attach. Wrappers coming from script are unwrapped with GetHolder before
 * they reach WPF.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace valratia.plugin.net.bridge.UI.Property
{
    class HorizontalAlignment
    {
        /// <summary>
        /// The getter gives "unknown" only for a value outside the four named members. The setter
        /// matches case-sensitively, so "Left" leaves the property unchanged, and a null argument
        /// throws from ToString.
        /// </summary>
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.HorizontalAlignment> ac, string name)
        {
            o.Property(name,
                delegate()
                {
                    switch (ac.Get())
                    {
                        case (System.Windows.HorizontalAlignment.Center):
                            return "center";
                        case (System.Windows.HorizontalAlignment.Stretch):
                            return "stretch";
                        case (System.Windows.HorizontalAlignment.Left):
                            return "left";
                        case (System.Windows.HorizontalAlignment.Right):
                            return "right";
                    }

                    return "unknown";
                },
                delegate(object hlgn)
                {
                    // ToString lets non-string values be compared by their text; a number such as
                    // 1 becomes "1" and matches no case, so nothing is set.
                    switch (hlgn.ToString())
                    {
                        case ("center"):
                            ac.Set(System.Windows.HorizontalAlignment.Center);
                            break;
                        case ("stretch"):
                            ac.Set(System.Windows.HorizontalAlignment.Stretch);
                            break;
                        case ("left"):
                            ac.Set(System.Windows.HorizontalAlignment.Left);
                            break;
                        case ("right"):
                            ac.Set(System.Windows.HorizontalAlignment.Right);
                            break;
                    }
                });
        }
    }

    class VerticalAlignment
    {
        /// <summary>
        /// Same string rules as HorizontalAlignment, with "top" and "bottom" in place of left and
        /// right.
        /// </summary>
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.VerticalAlignment> ac, string name)
        {
            o.Property(name,
                delegate()
                {
                    switch (ac.Get())
                    {
                        case (System.Windows.VerticalAlignment.Center):
                            return "center";
                        case (System.Windows.VerticalAlignment.Stretch):
                            return "stretch";
                        case (System.Windows.VerticalAlignment.Top):
                            return "top";
                        case (System.Windows.VerticalAlignment.Bottom):
                            return "bottom";
                    }

                    return "unknown";
                },
                delegate(object vlgn)
                {
                    switch (vlgn.ToString())
                    {
                        case ("center"):
                            ac.Set(System.Windows.VerticalAlignment.Center);
                            break;
                        case ("stretch"):
                            ac.Set(System.Windows.VerticalAlignment.Stretch);
                            break;
                        case ("top"):
                            ac.Set(System.Windows.VerticalAlignment.Top);
                            break;
                        case ("bottom"):
                            ac.Set(System.Windows.VerticalAlignment.Bottom);
                            break;
                    }
                });
        }
    }

    class ScrollBarVisibility
    {
        /// <summary>
        /// In WPF, "hidden" hides the bar but keeps the content scrollable, while "disabled" turns
        /// scrolling off in that direction.
        /// </summary>
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Controls.ScrollBarVisibility> ac, string name)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Controls.ScrollBarVisibility.Auto):
                        return "auto";
                    case (System.Windows.Controls.ScrollBarVisibility.Disabled):
                        return "disabled";
                    case (System.Windows.Controls.ScrollBarVisibility.Hidden):
                        return "hidden";
                    case (System.Windows.Controls.ScrollBarVisibility.Visible):
                        return "visible";
                }

                return "unknown";
            },
            delegate(object v)
            {
                switch (v.ToString())
                {
                    case ("auto"):
                        ac.Set(System.Windows.Controls.ScrollBarVisibility.Auto);
                        break;
                    case ("disabled"):
                        ac.Set(System.Windows.Controls.ScrollBarVisibility.Disabled);
                        break;
                    case ("hidden"):
                        ac.Set(System.Windows.Controls.ScrollBarVisibility.Hidden);
                        break;
                    case ("visible"):
                        ac.Set(System.Windows.Controls.ScrollBarVisibility.Visible);
                        break;
                }
            });
        }
    }

    class Orientation
    {
        /// <summary>
        /// Only two strings are accepted; anything else, such as "Horizontal", is ignored.
        /// </summary>
        public static void Attach (V8ObjectImp o, Accessor<System.Windows.Controls.Orientation> ac, string name)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Controls.Orientation.Horizontal):
                        return "horizontal";
                    case (System.Windows.Controls.Orientation.Vertical):
                        return "vertical";
                }

                return "unknown";
            },
            delegate(object or)
            {
                switch (or.ToString())
                {
                    case ("horizontal"):
                        ac.Set(System.Windows.Controls.Orientation.Horizontal);
                        break;
                    case ("vertical"):
                        ac.Set(System.Windows.Controls.Orientation.Vertical);
                        break;
                }
            });
        }
    }

    class Thickness
    {
        /// <summary>
        /// Thickness is a struct, so changing the copy that Get returns would not reach the
        /// element. Each side's setter therefore reads the whole value, changes one side and sets
        /// it back. For left 1, top 2, right 3, bottom 4, writing 10 to "top" sets left 1, top 10,
        /// right 3, bottom 4.
        /// </summary>
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Thickness> ac, string name, V8 v8)
        {
            // j is made once per call and passed to o.Attach under name at the end; all of its
            // delegates share ac.
            V8ObjectImp j = new V8ObjectImp(v8);

            j.Property("top", delegate()
            {
                return ac.Get().Top;
            },
            delegate(object th)
            {
                System.Windows.Thickness t = ac.Get();
                t.Top = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("bottom", delegate()
            {
                return ac.Get().Bottom;
            },
            delegate(object th)
            {
                System.Windows.Thickness t = ac.Get();
                t.Bottom = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("left", delegate()
            {
                return ac.Get().Left;
            },
            delegate(object th)
            {
                System.Windows.Thickness t = ac.Get();
                t.Left = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("right", delegate()
            {
                return ac.Get().Right;
            },
            delegate(object th)
            {
                System.Windows.Thickness t = ac.Get();
                t.Right = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("all", delegate()
            {
                // Reading "all" gives null even when the four sides are equal.
                return null;
            },
            delegate(object w)
            {
                // Writes all four sides in one Set, so writing 5 gives 5 on every side.
                System.Windows.Thickness t = ac.Get();
                t.Left = Convert.ToDouble(w);
                t.Right = Convert.ToDouble(w);
                t.Top = Convert.ToDouble(w);
                t.Bottom = Convert.ToDouble(w);
                ac.Set(t);
            });

            o.Attach(name, j);
        }
    }

    class CornerRadius
    {
        /// <summary>
        /// Uses the same read-modify-write pattern as Thickness, since CornerRadius is also a
        /// struct, with the four corners named in camel case.
        /// </summary>
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.CornerRadius> ac, string name, V8 v8)
        {
            V8ObjectImp j = new V8ObjectImp(v8);

            j.Property("topLeft", delegate()
            {
                return ac.Get().TopLeft;
            },
            delegate(object th)
            {
                System.Windows.CornerRadius t = ac.Get();
                t.TopLeft = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("bottomLeft", delegate()
            {
                return ac.Get().BottomLeft;
            },
            delegate(object th)
            {
                System.Windows.CornerRadius t = ac.Get();
                t.BottomLeft = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("topRight", delegate()
            {
                return ac.Get().TopRight;
            },
            delegate(object th)
            {
                System.Windows.CornerRadius t = ac.Get();
                t.TopRight = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("bottomRight", delegate()
            {
                return ac.Get().BottomRight;
            },
            delegate(object th)
            {
                System.Windows.CornerRadius t = ac.Get();
                t.BottomRight = Convert.ToDouble(th);
                ac.Set(t);
            });

            j.Property("all", delegate()
            {
                // As in Thickness, "all" reads as null and writes one radius to every corner.
                return null;
            },
            delegate(object w)
            {
                System.Windows.CornerRadius t = ac.Get();
                t.TopLeft = Convert.ToDouble(w);
                t.TopRight = Convert.ToDouble(w);
                t.BottomLeft = Convert.ToDouble(w);
                t.BottomRight = Convert.ToDouble(w);
                ac.Set(t);
            });

            o.Attach(name, j);
        }
    }

    class Collection<T>
    {
        /// <summary>
        /// ICollection&lt;T&gt; has no indexer, so Get walks the enumeration. The collection passed
        /// here is captured, so these methods keep acting on that instance even if the element is
        /// later given a different one.
        /// </summary>
        public static void Attach(V8ObjectImp o, System.Collections.Generic.ICollection<T> e, string name, V8 v8)
        {
            V8ObjectImp collection = new V8ObjectImp(v8);

            collection.Method("Add", delegate(object child)
            {
                try
                {
                    // A value that is not a wrapper throws InvalidCastException here and is added
                    // as is by the catch; a null argument passes the cast and adds nothing.
                    V8ObjectImp ch = (V8ObjectImp)child;

                    if (ch != null)
                        e.Add((T)ch.GetHolder());
                }
                catch (Exception)
                {
                    // The raw value still has to cast to T; if it does not, the exception leaves
                    // the method.
                    e.Add((T)child);
                }

                return null;
            });

            collection.Method("Remove", delegate(object child)
            {
                try
                {
                    V8ObjectImp ch = (V8ObjectImp)child;

                    // ICollection.Remove returns false for an absent item, and that result is
                    // ignored, so removing something not present does nothing.
                    if (ch != null)
                        e.Remove((T)ch.GetHolder());
                }
                catch (Exception)
                {
                    e.Remove((T)child);
                }

                return null;
            });

            collection.Method("Clear", delegate()
            {
                e.Clear();

                return null;
            });

            collection.Property("count", delegate()
            {
                // count gets only this getter and no setter.
                return e.Count;
            }, null);

            collection.Method("Get", delegate(object item)
            {
                if (e.Count > 0)
                {
                    // Convert.ToInt32 rounds a fractional number to the nearest even integer, so
                    // 1.5 becomes 2 and 2.5 also becomes 2.
                    int i = Convert.ToInt32(item);

                    // A negative index passes this check but never equals x, which starts at 0, so
                    // the loop ends and null is returned. With three items, Get(1) returns the
                    // second in enumeration order, while Get(3) and Get(-1) both give null.
                    if (i < e.Count)
                    {
                        int x = 0;

                        foreach (T ch in e)
                        {
                            object child = ch;

                            if (x == i)
                            {
                                try
                                {
                                    // A DependencyObject child reads back the wrapper
                                    // V8ObjectAttached already holds for it, if any. A child of
                                    // another type fails the cast, the empty catch swallows the
                                    // exception, and the child is wrapped anew below.
                                    V8ObjectImp prop = V8ObjectAttached.Get((DependencyObject)child);

                                    if (prop == null)
                                    {
                                        return new V8ObjectImp(v8, child);
                                    }
                                    else
                                    {
                                        return  prop;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                return new V8ObjectImp(v8, child);
                            }

                            x++;
                        }
                    }
                }

                return null;
            });

            o.Attach(name, collection);
        }
    }

    class List<T>
    {
        /// <summary>
        /// Takes the non-generic IList, so items are read directly by index; T is used only for the
        /// casts in Add and Remove.
        /// </summary>
        public static void Attach(V8ObjectImp o, System.Collections.IList e, string name, V8 v8)
        {
            V8ObjectImp list = new V8ObjectImp(v8);

            list.Method("Add", delegate(object child)
            {
                try
                {
                    // Same unwrapping as Collection.Add: a wrapper gives its holder, and any other
                    // value is cast to T in the catch.
                    V8ObjectImp ch = (V8ObjectImp)child;

                    if (ch != null)
                        e.Add((T)ch.GetHolder());
                }
                catch (Exception)
                {
                    e.Add((T)child);
                }

                return null;
            });

            list.Method("Remove", delegate(object child)
            {
                try
                {
                    V8ObjectImp ch = (V8ObjectImp)child;

                    if (ch != null)
                        e.Remove((T)ch.GetHolder());
                }
                catch (Exception)
                {
                    // IList.Remove leaves the list unchanged when the item is not found, so no
                    // error reaches script.
                    e.Remove((T)child);
                }

                return null;
            });

            list.Method("RemoveAt", delegate(object index)
            {
                // The Count test returns null for an empty list before the index is converted, so
                // even an unconvertible index gives null there.
                if (e.Count > 0)
                {
                    int i = Convert.ToInt32(index);

                    if (i >= 0 && i < e.Count)
                    {
                        // Read before RemoveAt, because afterwards index i names the next item.
                        // With items a, b, c, RemoveAt(1) returns a wrapper of b and leaves a, c.
                        object removed = e[i];

                        // A failed RemoveAt is swallowed, and null is returned as for a bad index.
                        try
                        {
                            e.RemoveAt(i);
                
                            // This is always a new wrapper, unlike Get, which reuses an attached
                            // one.
                            return new V8ObjectImp(v8, removed);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return null;
            });

            list.Method("Clear", delegate()
            {
                e.Clear();

                return null;
            });

            list.Property("count", delegate()
            {
                return e.Count;
            }, null);

            list.Method("Get", delegate(object item)
            {
                if (e.Count > 0)
                {
                    // The same bound rule as RemoveAt applies.
                    int i = Convert.ToInt32(item);

                    if (i >= 0 && i < e.Count)
                    {
                        try
                        {
                            // e[i] is read up to twice; an item that is not a DependencyObject
                            // fails the cast and is wrapped by the final return.
                            V8ObjectImp prop = V8ObjectAttached.Get((DependencyObject)e[i]);

                            if (prop == null)
                            {
                                return new V8ObjectImp(v8, e[i]);
                            }
                            else
                            {
                                return prop;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        return new V8ObjectImp(v8, e[i]);
                    }
                }

                return null;
            });

            o.Attach(name, list);
        }
    }

    class Cursor
    {
        /// <summary>
        /// Cursor values are compared with == by reference, so only the shared instances from
        /// Cursors match; a cursor made any other way, such as from a file, reads as "unknown".
        /// Each of the 28 comparisons calls ac.Get again, so one read can repeat the reflection
        /// lookup up to 28 times.
        /// </summary>
        public static void Attach (V8ObjectImp o, Accessor<System.Windows.Input.Cursor> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                // A null cursor matches none of the tests and reads as "unknown".
                return  ac.Get() == System.Windows.Input.Cursors.AppStarting ? "appStarting" :
                        ac.Get() == System.Windows.Input.Cursors.Arrow ? "arrow" :
                        ac.Get() == System.Windows.Input.Cursors.ArrowCD ? "arrowCD" :
                        ac.Get() == System.Windows.Input.Cursors.Cross ? "cross" :
                        ac.Get() == System.Windows.Input.Cursors.Hand ? "hand" :
                        ac.Get() == System.Windows.Input.Cursors.Help ? "help" :
                        ac.Get() == System.Windows.Input.Cursors.IBeam ? "iBeam" :
                        ac.Get() == System.Windows.Input.Cursors.No ? "no" :
                        ac.Get() == System.Windows.Input.Cursors.None ? "none" :
                        ac.Get() == System.Windows.Input.Cursors.Pen ? "pen" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollAll ? "scrollAll" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollE ? "scrollE" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollN ? "scrollN" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollNE ? "scrollNE" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollNS ? "scrollNS" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollNW ? "scrollNW" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollS ? "scrollS" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollSE ? "scrollSE" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollSW ? "scrollSW" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollW ? "scrollW" :
                        ac.Get() == System.Windows.Input.Cursors.ScrollWE ? "scrollWE" :
                        ac.Get() == System.Windows.Input.Cursors.SizeAll ? "sizeAll" :
                        ac.Get() == System.Windows.Input.Cursors.SizeNESW ? "sizeNESW" :
                        ac.Get() == System.Windows.Input.Cursors.SizeNS ? "sizeNS" :
                        ac.Get() == System.Windows.Input.Cursors.SizeNWSE ? "sizeNWSE" :
                        ac.Get() == System.Windows.Input.Cursors.SizeWE ? "sizeWE" :
                        ac.Get() == System.Windows.Input.Cursors.UpArrow ? "upArrow" :
                        ac.Get() == System.Windows.Input.Cursors.Wait ? "wait" :
                        "unknown";
            }, delegate(object c)
            {
                // Unlike the enum helpers, an unmatched string is not ignored: the default case
                // sets null.
                switch (c.ToString())
                {
                    case ("appStarting"):
                        ac.Set(System.Windows.Input.Cursors.AppStarting);
                        break;
                    case ("arrow"):
                        ac.Set(System.Windows.Input.Cursors.Arrow);
                        break;
                    case ("arrowCD"):
                        ac.Set(System.Windows.Input.Cursors.ArrowCD);
                        break;
                    case ("cross"):
                        ac.Set(System.Windows.Input.Cursors.Cross);
                        break;
                    case ("hand"):
                        ac.Set(System.Windows.Input.Cursors.Hand);
                        break;
                    case ("help"):
                        ac.Set(System.Windows.Input.Cursors.Help);
                        break;
                    case ("iBeam"):
                        ac.Set(System.Windows.Input.Cursors.IBeam);
                        break;
                    case ("no"):
                        ac.Set(System.Windows.Input.Cursors.No);
                        break;
                    case ("none"):
                        ac.Set(System.Windows.Input.Cursors.None);
                        break;
                    case ("pen"):
                        ac.Set(System.Windows.Input.Cursors.Pen);
                        break;
                    case ("scrollAll"):
                        ac.Set(System.Windows.Input.Cursors.ScrollAll);
                        break;
                    case ("scrollE"):
                        ac.Set(System.Windows.Input.Cursors.ScrollE);
                        break;
                    case ("scrollN"):
                        ac.Set(System.Windows.Input.Cursors.ScrollN);
                        break;
                    case ("scrollNE"):
                        ac.Set(System.Windows.Input.Cursors.ScrollNE);
                        break;
                    case ("scrollNS"):
                        ac.Set(System.Windows.Input.Cursors.ScrollNS);
                        break;
                    case ("scrollNW"):
                        ac.Set(System.Windows.Input.Cursors.ScrollNW);
                        break;
                    case ("scrollS"):
                        ac.Set(System.Windows.Input.Cursors.ScrollS);
                        break;
                    case ("scrollSE"):
                        ac.Set(System.Windows.Input.Cursors.ScrollSE);
                        break;
                    case ("scrollSW"):
                        ac.Set(System.Windows.Input.Cursors.ScrollSW);
                        break;
                    case ("scrollW"):
                        ac.Set(System.Windows.Input.Cursors.ScrollW);
                        break;
                    case ("scrollWE"):
                        ac.Set(System.Windows.Input.Cursors.ScrollWE);
                        break;
                    case ("sizeAll"):
                        ac.Set(System.Windows.Input.Cursors.SizeAll);
                        break;
                    case ("sizeNESW"):
                        ac.Set(System.Windows.Input.Cursors.SizeNESW);
                        break;
                    case ("sizeNS"):
                        ac.Set(System.Windows.Input.Cursors.SizeNS);
                        break;
                    case ("sizeNWSE"):
                        ac.Set(System.Windows.Input.Cursors.SizeNWSE);
                        break;
                    case ("sizeWE"):
                        ac.Set(System.Windows.Input.Cursors.SizeWE);
                        break;
                    case ("upArrow"):
                        ac.Set(System.Windows.Input.Cursors.UpArrow);
                        break;
                    case ("wait"):
                        ac.Set(System.Windows.Input.Cursors.Wait);
                        break;
                    default:
                        // Writing back the "unknown" read from a custom cursor therefore clears
                        // the cursor rather than keeping it.
                        ac.Set(null);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Lowercase names for TextAlignment; an unrecognised string is ignored on write.
    /// </summary>
    class TextAlignment
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.TextAlignment> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.TextAlignment.Left):
                        return "left";
                    case (System.Windows.TextAlignment.Right):
                        return "right";
                    case (System.Windows.TextAlignment.Center):
                        return "center";
                    case (System.Windows.TextAlignment.Justify):
                        return "justify";
                }

                return "unknown";
            },
            delegate(object v)
            {
                // Matching is case-sensitive, so "Justify" is ignored, and a null argument throws
                // from ToString.
                switch (v.ToString())
                {
                    case ("left"):
                        ac.Set(System.Windows.TextAlignment.Left);
                        break;
                    case ("right"):
                        ac.Set(System.Windows.TextAlignment.Right);
                        break;
                    case ("center"):
                        ac.Set(System.Windows.TextAlignment.Center);
                        break;
                    case ("justify"):
                        ac.Set(System.Windows.TextAlignment.Justify);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// The same names as the "stretch" of WPFViewbox; an unrecognised string is ignored on write.
    /// </summary>
    class Stretch
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.Stretch> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Media.Stretch.None):
                        return "none";
                    case (System.Windows.Media.Stretch.Fill):
                        return "fill";
                    case (System.Windows.Media.Stretch.Uniform):
                        return "uniform";
                    case (System.Windows.Media.Stretch.UniformToFill):
                        return "uniformToFill";
                }

                return "unknown";
            },
            delegate(object v)
            {
                // "uniformToFill" must keep its capital T and F; "uniformtofill" is ignored.
                switch (v.ToString())
                {
                    case ("none"):
                        ac.Set(System.Windows.Media.Stretch.None);
                        break;
                    case ("fill"):
                        ac.Set(System.Windows.Media.Stretch.Fill);
                        break;
                    case ("uniform"):
                        ac.Set(System.Windows.Media.Stretch.Uniform);
                        break;
                    case ("uniformToFill"):
                        ac.Set(System.Windows.Media.Stretch.UniformToFill);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Only "evenOdd" and "nonzero" are accepted; anything else is ignored.
    /// </summary>
    class FillRule
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.FillRule> ac, string name)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Media.FillRule.EvenOdd):
                        return "evenOdd";
                    case (System.Windows.Media.FillRule.Nonzero):
                        return "nonzero";
                }

                return "unknown";
            },
            delegate(object v)
            {
                // Spelled exactly as the getter returns them: "evenOdd" with a capital O and
                // "nonzero" all in lower case.
                switch (v.ToString())
                {
                    case ("evenOdd"):
                        ac.Set(System.Windows.Media.FillRule.EvenOdd);
                        break;
                    case ("nonzero"):
                        ac.Set(System.Windows.Media.FillRule.Nonzero);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Lowercase names for the cap drawn at a line or dash end; an unrecognised string is ignored.
    /// </summary>
    class PenLineCap
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.PenLineCap> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Media.PenLineCap.Flat):
                        return "flat";
                    case (System.Windows.Media.PenLineCap.Square):
                        return "square";
                    case (System.Windows.Media.PenLineCap.Round):
                        return "round";
                    case (System.Windows.Media.PenLineCap.Triangle):
                        return "triangle";
                }

                return "unknown";
            },
            delegate(object v)
            {
                // Matching is case-sensitive, so "Flat" is ignored.
                switch (v.ToString())
                {
                    case ("flat"):
                        ac.Set(System.Windows.Media.PenLineCap.Flat);
                        break;
                    case ("square"):
                        ac.Set(System.Windows.Media.PenLineCap.Square);
                        break;
                    case ("round"):
                        ac.Set(System.Windows.Media.PenLineCap.Round);
                        break;
                    case ("triangle"):
                        ac.Set(System.Windows.Media.PenLineCap.Triangle);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Lowercase names for the joint between line segments; an unrecognised string is ignored.
    /// </summary>
    class PenLineJoin
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Media.PenLineJoin> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                switch (ac.Get())
                {
                    case (System.Windows.Media.PenLineJoin.Miter):
                        return "miter";
                    case (System.Windows.Media.PenLineJoin.Bevel):
                        return "bevel";
                    case (System.Windows.Media.PenLineJoin.Round):
                        return "round";
                }

                return "unknown";
            },
            delegate(object v)
            {
                // Only three names are accepted; cap names such as "square" or "flat" are ignored
                // here.
                switch (v.ToString())
                {
                    case ("miter"):
                        ac.Set(System.Windows.Media.PenLineJoin.Miter);
                        break;
                    case ("bevel"):
                        ac.Set(System.Windows.Media.PenLineJoin.Bevel);
                        break;
                    case ("round"):
                        ac.Set(System.Windows.Media.PenLineJoin.Round);
                        break;
                }
            });
        }
    }

    /// <summary>
    /// FontStretch is a struct, not an enum, so it goes through WPF's own converter: reading gives
    /// its text, such as "Condensed", and writing takes any text the converter parses.
    /// </summary>
    class FontStretch
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontStretch> ac, string name, V8 v8)
        {
            // One converter is made per call and shared by both delegates.
            FontStretchConverter conv = new FontStretchConverter();

            o.Property(name, delegate()
            {
                return conv.ConvertToString(ac.Get());
            },
            delegate(object v)
            {
                // ConvertFromString throws for text it cannot parse, so the property stays as it
                // was.
                ac.Set((System.Windows.FontStretch)conv.ConvertFromString(v.ToString()));
            });
        }
    }

    /// <summary>
    /// Same converter pattern as FontStretch; "italic" and "Italic" both parse.
    /// </summary>
    class FontStyle
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontStyle> ac, string name, V8 v8)
        {
            FontStyleConverter conv = new FontStyleConverter();

            o.Property(name, delegate()
            {
                return conv.ConvertToString(ac.Get());
            },
            delegate(object v)
            {
                ac.Set((System.Windows.FontStyle)conv.ConvertFromString(v.ToString()));
            });
        }
    }

    /// <summary>
    /// Same converter pattern as FontStretch; reading gives names such as "Bold".
    /// </summary>
    class FontWeight
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.FontWeight> ac, string name, V8 v8)
        {
            FontWeightConverter conv = new FontWeightConverter();

            o.Property(name, delegate()
            {
                return conv.ConvertToString(ac.Get());
            },
            delegate(object v)
            {
                ac.Set((System.Windows.FontWeight)conv.ConvertFromString(v.ToString()));
            });
        }
    }

    /// <summary>
    /// Read-only; returns the wrapper already attached to the parent, else a new one, and null
    /// when there is no parent.
    /// </summary>
    class Parent
    {
        public static void Attach(V8ObjectImp o, Accessor<DependencyObject> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                DependencyObject p = ac.Get();

                if (p == null)
                    return null;

                V8ObjectImp w = V8ObjectAttached.Get(p);

                if (w == null)
                    w = new V8ObjectImp(v8, p);

                return w;
            }, null);
        }
    }

    /// <summary>
    /// Adds a sub-object with "x" and "y"; Point is a struct, so each write reads a copy, changes
    /// it and writes it back whole, as Thickness does.
    /// </summary>
    class GradientPoint
    {
        public static void Attach(V8ObjectImp o, Accessor<System.Windows.Point> ac, string name, V8 v8)
        {
            V8ObjectImp j = new V8ObjectImp(v8);

            j.Property("x", delegate()
            {
                return ac.Get().X;
            },
            delegate(object v)
            {
                System.Windows.Point p = ac.Get();
                p.X = Convert.ToDouble(v);
                ac.Set(p);
            });

            j.Property("y", delegate()
            {
                return ac.Get().Y;
            },
            delegate(object v)
            {
                System.Windows.Point p = ac.Get();
                p.Y = Convert.ToDouble(v);
                ac.Set(p);
            });

            o.Attach(name, j);
        }
    }

    /// <summary>
    /// Adds a sub-object over the window's taskbar button, giving the window one when it has none.
    /// </summary>
    class TaskbarItemInfo
    {
        public static void Attach(V8ObjectImp o, System.Windows.Window win, string name, V8 v8)
        {
            // This runs at Attach time, so attaching gives the window a TaskbarItemInfo even if
            // script never uses it.
            if (win.TaskbarItemInfo == null)
                win.TaskbarItemInfo = new System.Windows.Shell.TaskbarItemInfo();

            // info is captured here; if the window's TaskbarItemInfo is later replaced elsewhere,
            // these properties keep acting on this one.
            System.Windows.Shell.TaskbarItemInfo info = win.TaskbarItemInfo;
            V8ObjectImp j = new V8ObjectImp(v8);

            j.Property("description", delegate()
            {
                return info.Description;
            },
            delegate(object d)
            {
                // A null argument throws from ToString.
                info.Description = d.ToString();
            });

            j.Property("progressState", delegate()
            {
                switch (info.ProgressState)
                {
                    case (System.Windows.Shell.TaskbarItemProgressState.None):
                        return "none";
                    case (System.Windows.Shell.TaskbarItemProgressState.Indeterminate):
                        return "indeterminate";
                    case (System.Windows.Shell.TaskbarItemProgressState.Normal):
                        return "normal";
                    case (System.Windows.Shell.TaskbarItemProgressState.Error):
                        return "error";
                    case (System.Windows.Shell.TaskbarItemProgressState.Paused):
                        return "paused";
                }

                return "unknown";
            },
            delegate(object s)
            {
                // Same case-sensitive matching as the enum helpers; an unknown string leaves the
                // state unchanged.
                switch (s.ToString())
                {
                    case ("none"):
                        info.ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;
                        break;
                    case ("indeterminate"):
                        info.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Indeterminate;
                        break;
                    case ("normal"):
                        info.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;
                        break;
                    case ("error"):
                        info.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Error;
                        break;
                    case ("paused"):
                        info.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Paused;
                        break;
                }
            });

            // A number from 0 to 1; WPF clamps values outside that range.
            j.Property("progressValue", delegate()
            {
                return info.ProgressValue;
            },
            delegate(object v)
            {
                info.ProgressValue = Convert.ToDouble(v);
            });

            o.Attach(name, j);
        }
    }
}
