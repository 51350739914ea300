// Stand-in for Awesome.Iiko.ViewSession, which runs the plugin's windows: none opens here,
// Initialize starts the thread views would run on, Shutdown ends it.
using System.Threading;

namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        private static ManualResetEvent _stopped;
        private static Thread _thread;

        public static void Initialize()
        {
            var stopped = new ManualResetEvent(false);
            _stopped = stopped;
            _thread = new Thread(() => stopped.WaitOne()) { IsBackground = true, Name = "ViewSession" };
            _thread.Start();
        }

        public static void Shutdown()
        {
            _stopped?.Set();
            _thread?.Join();
        }
    }
}
