/*
 * Tests the startup paths: reading command-line test parameters, running the executable in
 * self-test mode and writing its results file, checking for updates, and saving and reloading
 * remembered servers. AutomatedTests keeps its parameters, test tables and stack in static fields.
 * The tests set or clear those fields before use, and clear them again afterwards, so no state
 * leaks from one test into the next. Several steps run modal dialogs or timers on the WinForms
 * message loop, so answers are given from Timer ticks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using XenAdmin.Actions;
using XenAdmin.Dialogs;
using XenAdmin.Network;
using Xunit;

namespace XenAdmin.Tests
{
    public class StartupTests
    {
        [Fact]
        public void CommandLineParametersReachTheSelfTestRun()
        {
            // TestParameters is static, so it is cleared before and after the test to keep other
            // tests from seeing these keys.
            AutomatedTests.TestParameters.Clear();
            // Each argument is split at its first '=' only, so "filename=a=b.xva" keeps "a=b.xva"
            // as its value. A bare word such as "export" maps to an empty string.
            Program.ReadTestParameters(new[] { "host=lab-host1", "export", "vm=Build Server", "filename=a=b.xva" });
            Assert.Equal("lab-host1", AutomatedTests.TestParameters["host"]);
            Assert.Equal("", AutomatedTests.TestParameters["export"]);
            Assert.Equal("Build Server", AutomatedTests.TestParameters["vm"]);
            Assert.Equal("a=b.xva", AutomatedTests.TestParameters["filename"]);
            AutomatedTests.TestParameters.Clear();
        }

        [Fact]
        public void SelfTestRunOfOneTestEndsWithTheResultsClosed()
        {
            // A fresh random folder is used as the working directory, so the relative RESULTSFILE
            // is written there and no other run's file is read.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Starts XenAdmin.exe under mono with one named test, GetUpdates, and waits for the
            // process itself to exit.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XenAdmin.exe") + "\" testname=GetUpdates")
                { WorkingDirectory = folder, UseShellExecute = false };
            using (Process run = Process.Start(start))
            {
                // Waits at most 60 seconds. A hung run is killed so the test fails instead of
                // blocking the suite.
                bool exited = run.WaitForExit(60000);
                if (!exited)
                    run.Kill();
                Assert.True(exited);
            }
            XElement group = XDocument.Load(Path.Combine(folder, AutomatedTests.RESULTSFILE)).Root.Element("group");
            // The group holds exactly two tests, in order: the requested GetUpdates() and then
            // ExitApplication(), which ends the run.
            Assert.Equal(new[] { "GetUpdates()", "ExitApplication()" }, group.Elements("test").Select(t => (string)t.Element("name")).ToArray());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SelfTestExportThatFailsIsWrittenAsAFailure()
        {
            TabTests.WithWindow((window, c) =>
            {
                AutomatedTests.log = log4net.LogManager.GetLogger(typeof(AutomatedTests));
                // The export target sits in a random folder under the temp path that is never
                // created, so the export is expected to fail. The "R&D" name puts an ampersand
                // into the logged path.
                AutomatedTests.TestParameters["vm"] = "Build Server";
                AutomatedTests.TestParameters["filename"] = Path.Combine(Path.GetTempPath(), "R&D " + Path.GetRandomFileName(), "export.xva");
                // The private static tables are replaced by reflection so that ExportVM is the
                // only test, run by TestExportVM with no dependencies and no earlier results.
                SetStatic("TestExecutors", new Dictionary<string, string> { { "ExportVM", "TestExportVM" } });
                SetStatic("TestDependencies", new Dictionary<string, string[]> { { "ExportVM", new string[0] } });
                SetStatic("TestResults", new Dictionary<string, bool>());
                AutomatedTests.testStack = new Stack<string>(new[] { "ExportVM" });
                // Only the opening tag is written, since the run appends test elements; the
                // closing tag is added before parsing below.
                File.WriteAllText(AutomatedTests.RESULTSFILE, "<results>");
                // RunDebugTests has the (sender, EventArgs) shape of a timer tick. It is called by
                // hand, once per wait check, until the test stack is empty.
                MethodInfo tick = typeof(AutomatedTests).GetMethod("RunDebugTests", BindingFlags.NonPublic | BindingFlags.Static);
                try
                {
                    TestServer.WaitUntil(() =>
                    {
                        tick.Invoke(null, new object[] { null, EventArgs.Empty });
                        return AutomatedTests.testStack.Count == 0;
                    });
                    // Parsing succeeds only if the ampersand in the logged path was escaped, and
                    // the log still reads back as "R&D".
                    XElement test = XDocument.Parse(File.ReadAllText(AutomatedTests.RESULTSFILE) + "</results>").Root.Element("test");
                    Assert.Equal("Fail", (string)test.Element("state"));
                    Assert.Contains("R&D", (string)test.Element("log"));
                }
                finally
                {
                    AutomatedTests.TestParameters.Clear();
                    File.Delete(AutomatedTests.RESULTSFILE);
                }
            }, TestServer.Host);
        }

        /// <summary>
        /// Sets a non-public static field of AutomatedTests by name. A wrong name makes GetField
        /// return null, so SetValue throws a NullReferenceException.
        /// </summary>
        private static void SetStatic(string name, object value)
        {
            typeof(AutomatedTests).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        [Fact]
        public void CheckForUpdatesReportsANewerVersionOrTheError()
        {
            // Two checks run at the same time: one against the real feed URL and one against a
            // feed name that cannot be found. Both must complete before any assert.
            var found = new CheckForUpdatesAction(ConnectionErrorMessages.CHECK_FOR_UPDATES_URL);
            found.RunAsync();
            var missing = new CheckForUpdatesAction("no-such-feed.xml");
            missing.RunAsync();
            TestServer.WaitUntil(() => found.IsCompleted && missing.IsCompleted);

            Assert.True(found.Succeeded);
            Assert.Equal(string.Format(ConnectionErrorMessages.NEWER_GUI_AVAILABLE, "4.2.0"), found.Description);
            // A failed check reports the fixed error message as its Description rather than the
            // exception text.
            Assert.False(missing.Succeeded);
            Assert.Equal(ConnectionErrorMessages.CHECK_FOR_UPDATES_ERROR_MESSAGE, missing.Description);
        }

        [Fact]
        public void RememberedServersAreOfferedAndReconnectedOnOkOnly()
        {
            // The session file is redirected to a temp file so that saving does not touch the
            // user's own remembered servers.
            SaveSessionDialog.SessionFile = Path.GetTempFileName();
            using (var window = new MainWindow())
            {
                // Reading Handle forces the window handle to be created without showing the form,
                // so controls and invokes on the window work.
                var handle = window.Handle;
                Program.Globals.TheMainWindow = window;
                try
                {
                    // One connection is saved and then disconnected and cleared, so the tree is
                    // empty before the saved session is reloaded.
                    Program.Globals.XenConnections.Add(TestServer.Connect(TestServer.Host));
                    using (var save = new SaveSessionDialog())
                        MainWindowTests.Click(save, "SaveButton_Click");
                    Program.Globals.XenConnections[0].Disconnect();
                    Program.Globals.XenConnections.Clear();

                    // ReconnectSavedSession shows modal dialogs. A WinForms Timer still ticks
                    // inside their message loop, so it can answer them. Cancelling must leave no
                    // server nodes.
                    Timer answer = new Timer { Interval = 50 };
                    answer.Tick += delegate
                    {
                        if (LoadSessionDialog.TheLoadSessionDialog != null)
                            LoadSessionDialog.TheLoadSessionDialog.CancelButton.PerformClick();
                    };
                    answer.Start();
                    window.ReconnectSavedSession();
                    Assert.Empty(window.treeView.Nodes[0].Nodes);

                    answer.Stop();
                    // The second timer accepts the load dialog and then fills the add-server
                    // dialog. The empty-password check makes the Add click happen once, because
                    // later ticks find "password" already set.
                    answer = new Timer { Interval = 50 };
                    answer.Tick += delegate
                    {
                        if (LoadSessionDialog.TheLoadSessionDialog != null)
                            LoadSessionDialog.TheLoadSessionDialog.AcceptButton.PerformClick();
                        AddServerDialog add = AddServerDialog.TheAddServerDialog;
                        if (add != null && add.PasswordTextBox.Text == "")
                        {
                            Assert.Equal(TestServer.Host, add.ServerNameComboBox.Text);
                            add.PasswordTextBox.Text = "password";
                            MainWindowTests.Click(add, "AddButton_Click");
                        }
                    };
                    answer.Start();
                    window.ReconnectSavedSession();
                    answer.Stop();
                    // Reconnection finishes asynchronously, so the test waits for the single
                    // server node before checking its text.
                    TestServer.WaitUntil(() => window.treeView.Nodes[0].Nodes.Count == 1);
                    Assert.Equal(TestServer.Host, window.treeView.Nodes[0].Nodes[0].Text);
                }
                finally
                {
                    // Cleanup always runs. It disconnects whatever was connected, clears the
                    // globals and deletes the temp session file, even after a failed assert.
                    foreach (XenConnection c in Program.Globals.XenConnections)
                        c.Disconnect();
                    Program.Globals.XenConnections.Clear();
                    Program.Globals.TheMainWindow = null;
                    File.Delete(SaveSessionDialog.SessionFile);
                }
            }
        }
    }
}
