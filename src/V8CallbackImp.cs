/*
 * Routes calls, property reads, property writes and detach requests that arrive through the
 * V8Callback interface to C# delegates registered by name, running them on the UI dispatcher.
 * AddMethod, AddProperty, SetDirect and AddDetach fill name-keyed tables, and the interface
 * members look names up in those tables later. An unknown name yields null or does nothing. v82o
 * unwraps arguments before a delegate sees them, and o2v8 unwraps results on the way back. Each
 * delegate exception is caught and logged as a warning instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
    /// @ingroup ui
    /// @cond
    public class V8CallbackImp : V8Callback
    {
        /// <summary>
        /// Fixed five-argument shape: every call passes all five slots, each already converted by
        /// v82o.
        /// </summary>
        public delegate object method_t(object p1, object p2, object p3, object p4, object p5);
        public delegate object getter_t();
        public delegate void setter_t(object value);
        public delegate void detach_t();

        /// <summary>
        /// Host used for warning logs and, in Set, to choose synchronous or queued dispatch through
        /// AsyncSetter.
        /// </summary>
        protected V8 m_v8;
        /// <summary>
        /// Null until AddDetach runs; Detach does nothing while it is null.
        /// </summary>
        protected detach_t m_detach;

        /// <summary>
        /// Keyed by the script-visible name; the first registration for a name wins, and later ones
        /// are logged and dropped.
        /// </summary>
        private Dictionary<string, method_t> m_callbacks = new Dictionary<string, method_t>();
        /// <summary>
        /// Getters and setters are kept in separate tables, so a property can have a getter without
        /// a setter, and Set on it is then a silent no-op.
        /// </summary>
        private Dictionary<string, getter_t> m_getters = new Dictionary<string, getter_t>();
        private Dictionary<string, setter_t> m_setters = new Dictionary<string, setter_t>();
        /// <summary>
        /// Names whose methods run on the calling thread instead of the dispatcher. Only Method
        /// consults this set, and a name may be added before or after its method is registered.
        /// </summary>
        private HashSet<string> m_direct_calls = new HashSet<string>();

        public V8CallbackImp(V8 v8)
        {
            m_v8 = v8;
        }

        object V8Callback.Method(string name, object p1, object p2, object p3,
                                 object p4, object p5)
        {
            // With no UI dispatcher nothing is looked up or run, not even methods marked direct,
            // and the caller gets null.
            if (InitUI.dispatcher == null)
                return null;

            if (m_callbacks.ContainsKey(name))
            {
                object res = null;
                try
                {
                    // Dispatcher.Invoke is synchronous, so the lambda has assigned res before the
                    // return below reads it.
                    if (m_direct_calls.Contains(name) == false)
                        InitUI.dispatcher
                              .Invoke((Action)(() =>
                                   {
                                       try
                                       {
                                           res = m_callbacks[name]
                                                    .Invoke(v82o(p1), v82o(p2),
                                                            v82o(p3), v82o(p4),
                                                            v82o(p5));
                                       }
                                       catch (Exception e)
                                       {
                                           // Catching inside the lambda keeps the exception on the
                                           // UI thread; res stays null and the caller receives
                                           // null.
                                           m_v8.Log(V8LogMessage.Warning,
                                               "V8Callback.Method: " + name
                                               + ": Exception handled: "
                                               + e.Message.ToString());
                                       }
                                   }));
                    else
                        res = m_callbacks[name]
                                .Invoke(v82o(p1), v82o(p2), v82o(p3),
                                        v82o(p4), v82o(p5));
                }
                catch (Exception e)
                {
                    // Reached for exceptions from a direct call, which has no inner handler, or
                    // from Invoke itself.
                    m_v8.Log(V8LogMessage.Warning,
                             "V8Callback.Method: " + name
                             + ": Exception handled: " + e.Message.ToString());
                }

                // A V8ObjectImp result goes back as its Base(); anything else, null included,
                // passes through unchanged.
                return o2v8(res);
            }

            return null;
        }

        object V8Callback.Get(string name)
        {
            if (m_getters.ContainsKey(name))
            {
                object res = null;

                if (InitUI.dispatcher == null)
                    return res;

                try
                {
                    // Getters always run on the dispatcher; SetDirect has no effect here.
                    InitUI.dispatcher.Invoke((Action)(() =>
                        {
                            try
                            {
                                res = m_getters[name].Invoke();
                            }
                            catch (Exception e)
                            {
                                m_v8.Log(V8LogMessage.Warning,
                                    "V8Callback.Get: " + name +
                                    ": Exception handled: " + e.Message.ToString());
                            }
                        }));
                }
                catch (Exception e)
                {
                    m_v8.Log(V8LogMessage.Warning,
                             "V8Callback.Get: " + name +
                             ": Exception handled: " + e.Message.ToString());
                }

                return o2v8(res);
            }

            return null;
        }

        void V8Callback.Set(string name, object value)
        {
            if (InitUI.dispatcher == null)
                return;

            // v82o converts the value only when the lambda runs, which for a queued write is
            // later, on the UI thread.
            Action act =
                () =>
                {
                    try
                    {
                        m_setters[name].Invoke(v82o(value));
                    }
                    catch (Exception e)
                    {
                        m_v8.Log(V8LogMessage.Warning,
                            "V8Callback.Set: " + name +
                            ": Exception handled: " + e.Message.ToString());
                    }
                };

            if (m_setters.ContainsKey(name))
            {
                try
                {
                    // When AsyncSetter is true, BeginInvoke queues the write and Set returns at
                    // once. Setter failures are then logged later inside the lambda, and this
                    // catch sees only errors from queuing.
                    if (m_v8.AsyncSetter())
                        InitUI.dispatcher.BeginInvoke(act);
                    else
                        InitUI.dispatcher.Invoke(act);
                }
                catch (Exception e)
                {
                    m_v8.Log(V8LogMessage.Warning,
                             "V8Callback.Set: " + name +
                             ": Exception handled: " + e.Message.ToString());
                }
            }
        }

        void V8Callback.Detach()
        {
            Action act =
                () =>
                {
                    try
                    {
                        m_detach.Invoke();
                    }
                    catch (Exception e)
                    {
                        m_v8.Log(V8LogMessage.Warning,
                                 "V8Callback.Detach: Exception handled: " +
                                 e.Message.ToString());
                    }
                };

            if (InitUI.dispatcher == null)
                return;

            if (m_detach != null)
            {
                // Runs synchronously, so Detach returns only after the handler has finished or its
                // exception has been logged.
                InitUI.dispatcher.Invoke(act);
            }
        }

        /// <summary>
        /// A null name makes the dictionary throw; that exception is logged and the request is
        /// dropped.
        /// </summary>
        public void AddMethod(string name, method_t meth)
        {
            try
            {
                if (m_callbacks.ContainsKey(name) == false)
                    m_callbacks.Add(name, meth);
                else
                    m_v8.Log(V8LogMessage.Warning,
                             "AddMethod: " + name +
                             ": Method exists. Ignore second request");
            }
            catch (Exception e)
            {
                m_v8.Log(V8LogMessage.Warning,
                         "AddMethod: " + name + ": Exception handled: " +
                         e.Message.ToString());
                m_v8.Log(V8LogMessage.Warning,
                         "  AddMethod request ignored");
            }
        }

        /// <summary>
        /// The getter and setter are registered independently. A name whose getter already exists
        /// can still gain a setter if none is stored, and a null set leaves the setter table
        /// untouched.
        /// </summary>
        public void AddProperty(string name, getter_t get, setter_t set = null)
        {
            try
            {
                if (m_getters.ContainsKey(name) == false)
                    m_getters.Add(name, get);
                else
                    m_v8.Log(V8LogMessage.Warning,
                        "AddProperty Getter: " + name +
                        ": Property exists. Ignore second request");

                if (set != null)
                {
                    if (m_setters.ContainsKey(name) == false)
                        m_setters.Add(name, set);
                    else
                        m_v8.Log(V8LogMessage.Warning,
                            "AddProperty Setter: " + name +
                            ": Property exists. Ignore second request");
                }
            }
            catch (Exception e)
            {
                m_v8.Log(V8LogMessage.Warning,
                         "AddMethod: " + name + ": Exception handled: " +
                         e.Message.ToString());

                m_v8.Log(V8LogMessage.Warning,
                         "  AddMethod request ignored");
            }
        }

        /// <summary>
        /// Adding the same name twice has no further effect.
        /// </summary>
        public void SetDirect(string name)
        {
            m_direct_calls.Add(name);
        }

        /// <summary>
        /// Replaces any earlier handler; only one detach handler is kept.
        /// </summary>
        public void AddDetach(detach_t d)
        {
            m_detach = d;
        }

        /// <summary>
        /// A failed cast is swallowed and the input is returned as is. Null casts without error but
        /// fails the check, so null comes back. Example: a string throws InvalidCastException at
        /// the cast and is returned unchanged.
        /// </summary>
        private object o2v8(object o)
        {
            try
            {
                V8ObjectImp v8 = (V8ObjectImp) o;
                if (o != null)
                    return v8.Base();
            }
            catch (Exception)
            {
            }

            return o;
        }

        /// <summary>
        /// Mirror of o2v8 for incoming values: anything castable to V8Object is replaced by
        /// GetHolder(), so delegates receive the wrapped native object; other values and null pass
        /// through.
        /// </summary>
        private object v82o(object v8)
        {
            try
            {
                V8Object v = (V8Object) v8;
                if (v8 != null)
                    return v.GetHolder();
            }
            catch (Exception)
            {
            }

            return v8;
        }
    }
    /// @endcond
}
