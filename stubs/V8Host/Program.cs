// A stand-in for the V8 host, and the example start: it does the host's part, starting the
// plug-in, and then, as a script would, builds a window through the "WPF" object.
using System.Threading;
using valratia.plugin.net.bridge.UI;

namespace V8Host
{
    public class Program
    {
        public static void Main()
        {
            Engine engine = new Engine();
            InitUI.Start(engine);
            InitUI.StartUI();

            // The script.
            ScriptObject wpf = engine.Global("WPF");
            ScriptObject win = (ScriptObject)wpf.Call("Window");
            win.Put("title", "V8Host example");

            ScriptObject panel = (ScriptObject)wpf.Call("StackPanel");
            ScriptObject text = (ScriptObject)wpf.Call("TextBlock");
            ScriptObject box = (ScriptObject)wpf.Call("TextBox");
            ScriptObject button = (ScriptObject)wpf.Call("Button");
            ScriptObject bar = (ScriptObject)wpf.Call("ProgressBar");

            text.Put("text", "Type below and press Copy");
            button.Put("content", "Copy");
            button.On("clicked", args => { text.Put("text", box.Get("text")); return null; });
            bar.Put("height", 16);
            bar.Call("Connect", "example");

            ScriptObject children = (ScriptObject)panel.Get("children");
            children.Call("Add", text);
            children.Call("Add", box);
            children.Call("Add", button);
            children.Call("Add", bar);
            win.Put("content", panel);

            // "closing" runs on the UI thread, and Shutdown waits for that thread to end, so the
            // main thread makes the call.
            ManualResetEvent closing = new ManualResetEvent(false);
            win.On("closing", args => { closing.Set(); return null; });
            win.Put("visible", true);

            // The host's own progress source, which the bar is connected to.
            engine.Total("example", 100);
            for (long i = 0; !closing.WaitOne(100); i = (i + 1) % 101)
                engine.Position("example", i);

            wpf.Call("Shutdown");
        }
    }
}
