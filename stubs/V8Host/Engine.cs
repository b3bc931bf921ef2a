// A stand-in for the V8 host: the engine side of src/V8.cs, with no JavaScript in it. Scripts are
// C# code that works on ScriptObject, and script functions are C# delegates.
using System;
using System.Collections.Generic;
using valratia.plugin.net.bridge.UI;

namespace V8Host
{
    public class Engine : V8
    {
        private bool m_async_setter;
        private List<Progress> m_bindings = new List<Progress>();

        /// <summary>
        /// The script's global names, as published with Attach.
        /// </summary>
        public readonly Dictionary<string, V8Object> Globals = new Dictionary<string, V8Object>();

        public V8Object CreateObject()
        {
            return new ScriptObject();
        }

        public void Attach(string name, V8Object obj)
        {
            lock (Globals)
                Globals[name] = obj;
        }

        public ScriptObject Global(string name)
        {
            lock (Globals)
                return (ScriptObject)Globals[name];
        }

        public V8Progress BindProgress(V8ProgressCallbacks callbacks)
        {
            lock (m_bindings)
            {
                Progress p = new Progress(callbacks, "progress" + (m_bindings.Count + 1));
                m_bindings.Add(p);
                return p;
            }
        }

        public bool AsyncSetter()
        {
            return m_async_setter;
        }

        public void AsyncSetter(bool async)
        {
            m_async_setter = async;
        }

        public void Log(V8LogMessage type, string message)
        {
            Console.WriteLine(type + ": " + message);
        }

        /// <summary>
        /// Reports a total or a position of the progress source to every binding that
        /// is connected to it.
        /// </summary>
        public void Total(string source, long total)
        {
            foreach (Progress p in Connected(source))
                p.Callbacks.Total(total);
        }

        public void Position(string source, long value)
        {
            foreach (Progress p in Connected(source))
                p.Callbacks.Position(value);
        }

        private List<Progress> Connected(string source)
        {
            lock (m_bindings)
                return m_bindings.FindAll(p => p.IsConnected(source));
        }
    }
}
