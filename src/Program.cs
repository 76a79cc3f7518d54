using System;
using System.Threading;
using System.Windows.Forms;

namespace XenAdmin
{
    static class Program
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// What the rest of the program reads about the running instance.
        /// </summary>
        public static class Globals
        {
            public static MainWindow TheMainWindow;
            public static int MetricsSamples = 60;
        }

        private static Thread EventThread;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            EventThread = Thread.CurrentThread;
            Globals.TheMainWindow = new MainWindow();
            Application.Run(Globals.TheMainWindow);
        }

        /// <summary>
        /// Runs d on c's UI thread, waiting for it; runs it at once when already there.
        /// </summary>
        public static void Invoke(Control c, Delegate d, params object[] args)
        {
            if (c.InvokeRequired)
                c.Invoke(d, args);
            else
                d.DynamicInvoke(args);
        }

        public static void AssertOnEventThread()
        {
            if (EventThread != null && Thread.CurrentThread != EventThread)
                log.Error("Not on the event thread: " + Environment.StackTrace);
        }
    }
}
