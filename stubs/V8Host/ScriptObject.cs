// A stand-in for the V8 host: a script object. It records what the plug-in declares on it, and
// offers a script the calls, reads and writes that go back through its V8Callback.
using System;
using System.Collections.Generic;
using valratia.plugin.net.bridge.UI;

namespace V8Host
{
    public class ScriptObject : V8Object
    {
        private object m_holder;
        private Dictionary<string, Func<object[], object>> m_functions = new Dictionary<string, Func<object[], object>>();

        public readonly HashSet<string> Methods = new HashSet<string>();
        /// <summary>
        /// Each declared property, and whether it is read-only.
        /// </summary>
        public readonly Dictionary<string, bool> Properties = new Dictionary<string, bool>();
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public readonly Dictionary<string, V8Object> Children = new Dictionary<string, V8Object>();
        public V8Callback Callback { get; private set; }
        public bool Weak { get; private set; }

        public void Set(string name, object value)
        {
            Values[name] = value;
        }

        public void AddMethod(string name)
        {
            Methods.Add(name);
        }

        public void AddProperty(string name, bool rdonly)
        {
            Properties[name] = rdonly;
        }

        public void Attach(string name, V8Object child)
        {
            Children[name] = child;
        }

        /// <summary>
        /// Runs the script function set under name with parms as its arguments, null when there
        /// are none; gives null when no function is set.
        /// </summary>
        public object CallMethod(string name, Array parms)
        {
            Func<object[], object> f;
            lock (m_functions)
                if (!m_functions.TryGetValue(name, out f))
                    return null;

            object[] args = null;
            if (parms != null)
            {
                args = new object[parms.Length];
                parms.CopyTo(args, 0);
            }
            return f(args);
        }

        public void SetCallback(V8Callback callback)
        {
            Callback = callback;
        }

        public void SetHolder(object holder)
        {
            m_holder = holder;
        }

        public object GetHolder()
        {
            return m_holder;
        }

        public void SetWeak(bool weak)
        {
            Weak = weak;
        }

        /// <summary>
        /// A script's call of a declared method; scripts pass at most five arguments.
        /// </summary>
        public object Call(string name, params object[] args)
        {
            if (!Methods.Contains(name))
                throw new MissingMethodException("no method " + name);

            object[] p = new object[5];
            args.CopyTo(p, 0);
            return Callback.Method(name, p[0], p[1], p[2], p[3], p[4]);
        }

        /// <summary>
        /// A script's read of a property: an attached child, else the callback's value.
        /// </summary>
        public object Get(string name)
        {
            V8Object child;
            if (Children.TryGetValue(name, out child))
                return child;
            return Callback.Get(name);
        }

        /// <summary>
        /// A script's write of a property, which must be declared writable.
        /// </summary>
        public void Put(string name, object value)
        {
            bool rdonly;
            if (!Properties.TryGetValue(name, out rdonly) || rdonly)
                throw new MissingMemberException("no writable property " + name);
            Callback.Set(name, value);
        }

        /// <summary>
        /// Sets a script function, such as "clicked", that the plug-in calls with CallMethod.
        /// </summary>
        public void On(string name, Func<object[], object> function)
        {
            lock (m_functions)
                m_functions[name] = function;
        }
    }
}
