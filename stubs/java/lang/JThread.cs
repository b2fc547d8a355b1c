// Stand-in for java.lang.Thread: a background thread; an uncaught exception ends the thread only, as in Java.
using System;
using System.Threading;

namespace java.lang
{
    public class JThread
    {
        private readonly ThreadStart body_;

        public JThread(JRunnable r)
        {
            body_ = r.Run;
        }

        public JThread(ThreadStart body)
        {
            body_ = body;
        }

        public void Start()
        {
            Thread t = new Thread(() =>
            {
                try
                {
                    body_();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Exception in thread: " + e);
                }
            });
            // A background thread lets the process exit before it finishes, unlike Java's default
            // non-daemon threads.
            t.IsBackground = true;
            t.Start();
        }

        public static void Sleep(long millis)
        {
            Thread.Sleep((int)millis);
        }
    }
}
