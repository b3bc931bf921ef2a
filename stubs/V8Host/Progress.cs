// A stand-in for the V8 host: a progress binding, which joins the callbacks of the plug-in to the
// progress sources that the engine reports.
using System.Collections.Generic;
using valratia.plugin.net.bridge.UI;

namespace V8Host
{
    public class Progress : V8Progress
    {
        private string m_id;
        private HashSet<string> m_sources = new HashSet<string>();

        public readonly V8ProgressCallbacks Callbacks;

        public Progress(V8ProgressCallbacks callbacks, string id)
        {
            Callbacks = callbacks;
            m_id = id;
        }

        public string Id()
        {
            return m_id;
        }

        public void Connect(string id)
        {
            lock (m_sources)
                m_sources.Add(id);
        }

        public void Disconnect(string id)
        {
            lock (m_sources)
                m_sources.Remove(id);
        }

        public bool IsConnected(string source)
        {
            lock (m_sources)
                return m_sources.Contains(source);
        }
    }
}
