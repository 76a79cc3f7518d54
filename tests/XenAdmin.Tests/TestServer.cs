using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using XenAdmin.Network;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XenAdmin.Tests
{
    /// <summary>
    /// Connections to the stand-in servers, and waiting while UI events are pumped.
    /// </summary>
    static class TestServer
    {
        public const string Host = "lab-host1";
        public const string Pool = "lab-pool";

        /// <summary>
        /// A connected XenConnection with its first download merged.
        /// </summary>
        public static XenConnection Connect(string server)
        {
            XenConnection connection = new XenConnection(server, "root", "password");
            Exception error = null;
            bool done = false;
            connection.ConnectionResult += delegate(object s, ConnectionResultEventArgs e) { error = e.Error; done = true; };
            connection.BeginConnect();
            WaitUntil(() => done);
            if (error != null)
                throw error;
            return connection;
        }

        /// <summary>
        /// Pumps UI events until the condition holds; throws after the timeout.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    throw new TimeoutException("Condition not met in time");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
