/*
 * Hosts a WPF dispatcher on its own STA thread and stops it again. StartUI starts the thread and
 * blocks until gui_thread has published its dispatcher; Shutdown clears that field, shuts the
 * dispatcher down, waits for ShutdownFinished and joins the thread. All state is static and shared
 * between the calling thread and the GUI thread. Start must run first, because Shutdown and the
 * exception path log through the V8 stored by the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace valratia.plugin.net.bridge.UI
{
    public class InitUI
    {
        private static AutoResetEvent shutdown_done = new AutoResetEvent(false);
        private static Thread GuiThread = null;
        private static V8 m_v8 = null;
        private static AutoResetEvent init_done = new AutoResetEvent(false);

        public static System.Windows.Threading.Dispatcher dispatcher
        {
            get;
            protected set;
        }

        public static void Start(V8 v8)
        {
            new InitUI(v8);
        }

        public static void Shutdown()
        {
            m_v8.Log(V8LogMessage.Info, "WPF::Shutdown request");

            // Locking on the event makes concurrent Shutdown calls run one at a time; the second
            // finds dispatcher null and returns.
            lock (shutdown_done)
            {
                if (dispatcher != null)
                {
                    m_v8.Log(V8LogMessage.Info, "WPF::Shutdown flush dispatcher");

                    System.Windows.Threading.Dispatcher d = dispatcher;

                    // Cleared before InvokeShutdown so that gui_thread treats an exception leaving
                    // Dispatcher.Run as the end of the thread and does not restart it.
                    dispatcher = null;

                    d.ShutdownFinished += delegate(object sender, EventArgs e)
                    {
                        shutdown_done.Set();
                    };

                    d.InvokeShutdown();

                    shutdown_done.WaitOne();

                    if (GuiThread != null)
                        GuiThread.Join();

                    GuiThread = null;
                }
            }
        }

        private InitUI(V8 v8)
        {
            v8.CreateObject();
            new WPF(v8);

            m_v8 = v8;
        }

        public delegate void onStartT(InitUI initUI);

        public static void StartUI()
        {
            GuiThread = new Thread(gui_thread);
            GuiThread.SetApartmentState(ApartmentState.STA);
            GuiThread.Start();

            // gui_thread sets this only after storing dispatcher, so dispatcher is non-null when
            // this returns.
            init_done.WaitOne();
        }

        protected static void gui_thread()
        {
            bool done = false;

            while (!done)
            {
                done = true;
                try
                {
                    dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                    init_done.Set();

                    System.Windows.Threading.Dispatcher.Run();

                }
                catch (Exception   e)
                {
                    m_v8.Log(V8LogMessage.Warning, "GUI thread exception handled: " + e.Message);

                    if (dispatcher == null)
                    {
                        m_v8.Log(V8LogMessage.Warning, "GUI thread dispatcher == null, set shutdown_done event");

                        shutdown_done.Set();
                    }

                    // Loops again, rerunning Dispatcher.Run after the exception, only while
                    // dispatcher is still set.
                    done = (dispatcher == null);
                }
            }
        }
    }
}
