using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using XenAdmin.Core;
using XenAdmin.Dialogs;
using XenAdmin.Model;
using XenAdmin.Network;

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
            public static readonly List<XenConnection> XenConnections = new List<XenConnection>();
            internal static readonly Core.PropertyManager PropertyManager = new Core.PropertyManager();

            /// <summary>
            /// Name prefix of the objects the program creates for its own use; they are not shown.
            /// </summary>
            public static string GuiTempObjectPrefix = "__gui__";
        }

        private static Thread EventThread;

        [STAThread]
        static void Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            ReadTestParameters(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            EventThread = Thread.CurrentThread;
            Globals.TheMainWindow = new MainWindow();
            Globals.TheMainWindow.Shown += MainWindow_Shown;
            Application.Run(Globals.TheMainWindow);
        }

        /// <summary>
        /// Takes key=value arguments (a bare key counts as key=) into the self-test run's
        /// parameters; any such argument starts that run once the main window is up.
        /// </summary>
        internal static void ReadTestParameters(string[] args)
        {
            foreach (string arg in args)
            {
                int i = arg.IndexOf('=');
                if (i < 0)
                    AutomatedTests.TestParameters[arg] = "";
                else
                    AutomatedTests.TestParameters[arg.Substring(0, i)] = arg.Substring(i + 1);
            }
        }

        /// <summary>
        /// Once the main window is up: the self-test run when asked for, the tip of the day, then
        /// the offer to reconnect the remembered servers.
        /// </summary>
        private static void MainWindow_Shown(object sender, EventArgs e)
        {
            if (AutomatedTests.TestParameters.Count > 0)
                AutomatedTests.ConfigureTestSuite();
            new TipOfTheDay().Show(Globals.TheMainWindow);
            Globals.TheMainWindow.ReconnectSavedSession();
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

        /// <summary>
        /// The location of a folder shipped next to the program, e.g. the Images folder the
        /// overview pages load their pictures from.
        /// </summary>
        public static Uri UriOfResource(string name)
        {
            return new Uri(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
        }

        /// <summary>
        /// True for server objects the program keeps out of view: those it is still creating
        /// under a temporary name.
        /// </summary>
        public static bool ObjectIsHidden(string opaqueRef)
        {
            foreach (XenConnection connection in Globals.XenConnections)
            {
                XenModelObject<XenAPI.VM> vm = connection.Resolve(new XenAPI.XenRef<XenAPI.VM>(opaqueRef));
                if (vm != null && vm.Server.name_label != null && vm.Server.name_label.StartsWith(Globals.GuiTempObjectPrefix))
                    return true;
            }
            return false;
        }

        public static void AssertOnEventThread()
        {
            if (EventThread != null && Thread.CurrentThread != EventThread)
                log.Error("Not on the event thread: " + Environment.StackTrace);
        }
    }
}
