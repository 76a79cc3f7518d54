/*
 * Runs scripted UI tests against the main window on a Windows Forms timer and records each outcome
 * as XML in a results file. ConfigureTestSuite reads TestParameters, fills a name-to-method table
 * and a dependency table, writes the XML header and pushes the starting test onto a stack. On each
 * tick RunDebugTests looks at the top of that stack, first pushing any prerequisites that have no
 * recorded result, then calls the matching TestProvider method by reflection. A test method pops
 * itself when it is done, or sets testActive so that it is called again on later ticks while it
 * polls. The shared static fields carry state between ticks, and ExitApplication writes the footer
 * and ends the process.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;

using log4net;
using XenAPI;
using XenAdmin.Core;
using XenAdmin.Controls;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Dialogs;
using XenAdmin.Actions;
using XenAdmin.Wizards;
using XenAdmin;

namespace XenAdmin
{
    /// <summary>
    /// All suite state lives in static fields, so a process holds one run at most. The work happens
    /// inside Windows Forms timer ticks, which are raised on the thread running the message loop,
    /// so the tests read and set controls directly with no marshalling.
    /// </summary>
    class AutomatedTests
    {
        /// <summary>
        /// A relative name, so the file is created in the process's current working directory.
        /// ConfigureTestSuite truncates it at the start and every recorded test appends to it.
        /// </summary>
        public const String RESULTSFILE = "UITestResults.xml";
        /// <summary>
        /// Configures logging, registers the tests and starts the timer that runs them.
        /// </summary>
        public static void ConfigureTestSuite()
        {
            // Reads log4net settings from the config file in the current working directory and
            // reloads them if that file changes while the run is in progress.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo("XenAdmin.exe.config"));
            // The logger is named after AutomatedTests. It must be assigned before anything else
            // logs, because the log field starts as null.
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            log.Info("AutomatedTests: Started tests on " + DateTime.Now.ToString());
            
            if (TestParameters.ContainsKey("host"))
            {
                log.Info("AutomatedTests: Using Host - " + TestParameters["host"]);
            }
            
            // Boolean.Parse accepts only true or false, in any letter case. Any other value throws
            // FormatException here and stops the setup before the timer is started.
            if (TestParameters.ContainsKey("generate_screencaps") && Boolean.Parse(TestParameters["generate_screencaps"]))
            {
                GenerateScreenCaps = true;
            }
            
            if (enableSelectiveTesting)
            {
                if (TestParameters.ContainsKey("testname"))
                {
                    // RunDebugTests replaces testInProgress with the top of the stack on its first
                    // tick, so until then this value only appears in log lines. The test is
                    // actually selected when the name is pushed further down.
                    testInProgress = TestParameters["testname"];

                    log.Info("AutomatedTests: Skipping to test [" + testInProgress + "]");
                }
            }
            Assembly assm = Assembly.GetExecutingAssembly();
            // The header leaves the results and group elements open. Only xmlFooter, appended by
            // TestExitApplication, closes them, so the file is not well-formed XML until the run
            // reaches ExitApplication.
            xmlHeader = "<results>\n\t<testrun> Test Run Info - "
                + "(Build: " + assm.GetName().Version.ToString() + ") "
                + "Run on: " + Environment.OSVersion.ToString()
                + " at: " + DateTime.Now.ToString() + "</testrun>\n\t<group>"
                + "\n\t\t<name>Full UI Tests</name>\n\t";
            // The stack and the three tables below are created fresh on each call. RegisterTests
            // needs the dictionaries to exist before it fills them.
            testStack = new Stack<String>();

            TestExecutors = new Dictionary<String, String>();
            TestDependencies = new Dictionary<String, String[]>();
            TestResults = new Dictionary<String, Boolean>();
            RegisterTests();

            // WriteAllText replaces any results file left over from an earlier run. Every later
            // write appends to it.
            File.WriteAllText(RESULTSFILE, xmlHeader, Encoding.UTF8);
            // When a single testname is given, the aggregate "All" entry is never pushed, so only
            // that test and its dependency chain run, followed by ExitApplication, which appends
            // the footer. The key looked up here must also exist in TestDependencies, or the first
            // tick throws KeyNotFoundException.
            if (TestParameters.ContainsKey("testname"))
            {
                testStack.Push("ExitApplication");
                testStack.Push(TestParameters["testname"]);
                TestResults.Remove(TestParameters["testname"]);
            }
            else
            {
                // Without a testname the whole suite starts from the aggregate entry. What
                // actually runs is the dependency list that RegisterTests chose for it from the
                // parameters.
                testStack.Push("All");
            }
            // From here on the timer is the only driver. ConfigureTestSuite returns at once, and
            // the tests run as ticks arrive on the message loop.
            StartDebugTests();
        }

        /// <summary>
        /// Fills the lookup tables that RunDebugTests uses on every tick. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each test name appears once per table, and the
        /// method only works against the freshly created dictionaries that ConfigureTestSuite
        /// supplies.
        /// </summary>
        private static void RegisterTests()
        {
            TestCollection = new String[] { 
                "DisconnectHost",
                "UninstallVM", 
                "ShutdownVM", 
                "ResumeVM", 
                "SuspendVM",  
                "StartVM", 
                "CancelAddSRWizard",
                "CreateSR", 
                "AddSRWizardPaneList", 
                "LaunchAddSRWizard", 
                "SelectStorageTab", 
                "CreateVM", 
                "NewVMWizardPaneList", 
                "LaunchNewVMWizard", 
                "SelectHostNode", 
                "TabLayoutCheck",   
                "SelectRootNode", 
                "CloseHelpDialog", 
                "LaunchHelpDialog", 
                "CancelAddServerDialog", 
                "CloseAddServerDialog", 
                "AddServer", 
                "LaunchAddServerDialog", 
                "CloseTipOfTheDayDialog", 
                "InitialRootNodeSelection", 
                "CloseInitialSessionDialog", 
                "ExportVM", 
                "AutoExportVM",
                "AutoImportVM",
                "CancelImportVMWizard", 
                "ImportVMWizardPaneList", 
                "LaunchImportVMWizard", 
                "ExitApplication"
            };

            // Maps each test name to the name of a public method on TestProvider. InvokeMethod
            // resolves that name by reflection each time the test runs, so a misspelled method
            // throws MissingMethodException at run time, not here. Two names may share one method,
            // as CancelAddServerDialog and CloseAddServerDialog do. They then differ only in their
            // dependencies.
            TestExecutors.Add("DisconnectHost", "TestDisconnectHost");
            TestExecutors.Add("UninstallVM", "TestUninstallVM");
            TestExecutors.Add("ShutdownVM", "TestShutdownVM");
            TestExecutors.Add("ResumeVM", "TestResumeVM");
            TestExecutors.Add("SuspendVM", "TestSuspendVM");
            TestExecutors.Add("StartVM", "TestStartVM");
            TestExecutors.Add("CancelAddSRWizard", "TestCancelAddSRWizard");
            TestExecutors.Add("CreateSR", "TestCreateSR");
            TestExecutors.Add("AddSRWizardPaneList", "TestAddSRWizardPaneList");
            TestExecutors.Add("LaunchAddSRWizard", "TestLaunchAddSRWizard");
            TestExecutors.Add("SelectStorageTab", "TestSelectStorageTab");
            TestExecutors.Add("CreateVM", "TestCreateVM");
            TestExecutors.Add("NewVMWizardPaneList", "TestNewVMWizardPaneList");
            TestExecutors.Add("LaunchNewVMWizard", "TestLaunchNewVMWizard");
            TestExecutors.Add("SelectHostNode", "TestSelectHostNode");
            TestExecutors.Add("TabLayoutCheck", "TestTabLayoutCheck");
            TestExecutors.Add("SelectRootNode", "TestSelectRootNode");
            TestExecutors.Add("CloseHelpDialog", "TestCloseHelpDialog");
            TestExecutors.Add("LaunchHelpDialog", "TestLaunchHelpDialog");
            TestExecutors.Add("CancelAddServerDialog", "TestCloseAddServerDialog");
            TestExecutors.Add("CloseAddServerDialog", "TestCloseAddServerDialog");
            TestExecutors.Add("AddServer", "TestAddServer");
            TestExecutors.Add("LaunchAddServerDialog", "TestLaunchAddServerDialog");
            TestExecutors.Add("CloseTipOfTheDayDialog", "TestCloseTipOfTheDayDialog");
            // Uses the same method as SelectRootNode, but this entry depends on
            // CloseInitialSessionDialog. The start of a run therefore dismisses that dialog before
            // it selects the root node.
            TestExecutors.Add("InitialRootNodeSelection", "TestSelectRootNode");
            TestExecutors.Add("CloseInitialSessionDialog", "TestCloseInitialSessionDialog");
            TestExecutors.Add("GetUpdates", "TestGetUpdates");
            TestExecutors.Add("ExportVM", "TestExportVM");
            TestExecutors.Add("AutoExportVM", "TestAutoExportVM");
            TestExecutors.Add("CancelImportVMWizard", "TestCancelImportVMWizard");
            TestExecutors.Add("ImportVMWizardPaneList", "TestImportVMWizardPaneList");
            TestExecutors.Add("LaunchImportVMWizard", "TestLaunchImportVMWizard");
            TestExecutors.Add("AutoImportVM", "TestAutoImportVM");
            TestExecutors.Add("ExitApplication", "TestExitApplication");



            // Lists each test's prerequisites in the order they should run. Every name that can
            // land on the stack needs a key here, because RunDebugTests indexes this table
            // directly. Example: CreateVM needs NewVMWizardPaneList, which needs
            // LaunchNewVMWizard, which needs SelectHostNode. They run in the order host selection,
            // wizard launch, pane check, VM creation.
            TestDependencies.Add("DisconnectHost", new String[] {"SelectHostNode"});
            TestDependencies.Add("UninstallVM", new String[] { });
            TestDependencies.Add("ShutdownVM", new String[] { });
            TestDependencies.Add("ResumeVM", new String[] { });
            TestDependencies.Add("SuspendVM", new String[] { });
            TestDependencies.Add("StartVM", new String[] { });
            TestDependencies.Add("CancelAddSRWizard", new String[] { "AddSRWizardPaneList" });
            TestDependencies.Add("CreateSR", new String[] { "AddSRWizardPaneList" });
            TestDependencies.Add("AddSRWizardPaneList", new String[] { "LaunchAddSRWizard" });
            TestDependencies.Add("LaunchAddSRWizard", new String[] { "SelectStorageTab" });
            TestDependencies.Add("SelectStorageTab", new String[] { "SelectHostNode" });
            TestDependencies.Add("CreateVM", new String[] { "NewVMWizardPaneList" });
            TestDependencies.Add("NewVMWizardPaneList", new String[] { "LaunchNewVMWizard" });
            TestDependencies.Add("LaunchNewVMWizard", new String[] { "SelectHostNode" });
            // SelectHostNode is a prerequisite of DisconnectHost, SelectStorageTab,
            // LaunchNewVMWizard and LaunchImportVMWizard. A prerequisite's result is removed once
            // its dependent finishes, so SelectHostNode runs again before each of them instead of
            // once per run.
            TestDependencies.Add("SelectHostNode", new String[] { });
            TestDependencies.Add("TabLayoutCheck", new String[] { "SelectRootNode" });
            TestDependencies.Add("SelectRootNode", new String[] { });
            TestDependencies.Add("CloseHelpDialog", new String[] { "LaunchHelpDialog" });
            TestDependencies.Add("LaunchHelpDialog", new String[] { });
            TestDependencies.Add("CancelAddServerDialog", new String[] { "LaunchAddServerDialog" });
            TestDependencies.Add("CloseAddServerDialog", new String[] { "AddServer" });
            TestDependencies.Add("AddServer", new String[] { "LaunchAddServerDialog" });
            TestDependencies.Add("LaunchAddServerDialog", new String[] { });
            TestDependencies.Add("CloseTipOfTheDayDialog", new String[] { });
            TestDependencies.Add("InitialRootNodeSelection", new String[] { "CloseInitialSessionDialog" });
            TestDependencies.Add("CloseInitialSessionDialog", new String[] { });
            TestDependencies.Add("GetUpdates", new String[] { });
            TestDependencies.Add("ExportVM", new String[] { });
            TestDependencies.Add("AutoExportVM", new String[] { });
            TestDependencies.Add("CancelImportVMWizard", new String[] { "ImportVMWizardPaneList" });
            TestDependencies.Add("ImportVMWizardPaneList", new String[] { "LaunchImportVMWizard" });
            TestDependencies.Add("LaunchImportVMWizard", new String[] { "SelectHostNode" });
            TestDependencies.Add("AutoImportVM", new String[] { "ImportVMWizardPaneList" });
            TestDependencies.Add("ExitApplication", new String[] { });




            /// Different tests that need to be run using different conditions/environment settings
            /// will need to be specified in this section using the testname key in the commandline
            /// dictionary.
            if (!TestParameters.ContainsKey("host"))
            {
                log.Debug("AutomatedTests: No host specified...running basic tests only!");
                // Without a host, only tests that need no server run. ExitApplication is the last
                // entry and ends the process, so the aggregate All entry never reaches its own
                // executor lookup, which has no All key.
                TestDependencies.Add("All", new String[] {"InitialRootNodeSelection",
                "CloseTipOfTheDayDialog", "CancelAddServerDialog", "CloseHelpDialog", "GetUpdates", "TabLayoutCheck", "ExitApplication"});
            }
            else
            {
                if (TestParameters.ContainsKey("export"))
                {
                    // With a host and the export key, the run connects and runs ExportVM, which
                    // needs both the vm and filename parameters. It then disconnects and exits.
                    TestDependencies.Add("All", new String[] {
                        "InitialRootNodeSelection",
                        "CloseTipOfTheDayDialog",
                        "AddServer",
                        "ExportVM",
                        "DisconnectHost",
                        "ExitApplication"
                    });
                }
                else
                {
                    if (TestParameters.ContainsKey("test_sr_type"))
                    {
                        // The VM tests form a chain in which each test's required power state is
                        // the state the previous one leaves. CreateVM waits for Running, SuspendVM
                        // needs Running and leaves Suspended, and ResumeVM brings it back to
                        // Running. ShutdownVM leaves Halted, which both AutoExportVM and
                        // UninstallVM require. AutoImportVM then brings the exported VM back,
                        // reusing the vm and filename parameters that AutoExportVM filled in.
                        TestDependencies.Add("All", new String[] {
                            "InitialRootNodeSelection",
                            "CloseTipOfTheDayDialog",
                            "AddServer",
                            "CloseHelpDialog",
                            "GetUpdates",
                            "TabLayoutCheck",
                            "CreateVM",
                            "CreateSR",
                            "SuspendVM",
                            "ResumeVM",
                            "ShutdownVM",
                            "AutoExportVM",
                            "UninstallVM",
                            "AutoImportVM",
                            "DisconnectHost",
                            "ExitApplication"
                        });
                    }
                    else
                    {
                        // This list matches the one above except that CancelAddSRWizard replaces
                        // CreateSR. With no SR type given, the SR wizard is only opened, has its
                        // pages checked, and is cancelled.
                        TestDependencies.Add("All", new String[] {
                            "InitialRootNodeSelection",
                            "CloseTipOfTheDayDialog",
                            "AddServer",
                            "CloseHelpDialog",
                            "GetUpdates",
                            "TabLayoutCheck",
                            "CreateVM",
                            "CancelAddSRWizard",
                            "SuspendVM",
                            "ResumeVM",
                            "ShutdownVM",
                            "AutoExportVM",
                            "UninstallVM",
                            "AutoImportVM",
                            "DisconnectHost",
                            "ExitApplication"
                        });
                    }
                }
            }
        }

        // Start the timer
        public static void StartDebugTests()
        {
            // A Windows Forms timer raises Tick on the thread that runs the message loop, so each
            // test step runs between UI messages and may touch controls directly. The timer is not
            // kept in a field. TestExitApplication stops it through the sender argument, which
            // RunDebugTests passes on to each executor.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            // TimerTickInterval, 6000 ms, is also the divisor in every test's timeout. A
            // MAX_WAIT_MS of 120000 allows 120000 / 6000 = 20 polling ticks.
            t.Interval = TimerTickInterval;
            t.Tick += new EventHandler(RunDebugTests);
            t.Start();
        }

        /// <summary>
        /// Handles one timer tick: it picks a new test or continues the active one, runs one step
        /// of it, and records the result once no test is active. A test may span many ticks. Only
        /// testActive tells this method that the stack top already had its prerequisites resolved.
        /// </summary>
        private static void RunDebugTests(object sender, EventArgs args)
        {
            // Result state is reset on every tick, including ticks that continue an active test. A
            // failure flagged on an earlier tick is lost unless the test flags it again on the
            // tick it ends. This is why the wizard tests gather help failures in failedContextList
            // and report them only at the end.
            testModule = null;
            logMessage = "";
            testPassed = true;
            testError = "";
            testException = null;
            log.Debug("Active test is [" + (testActive != null ? "<A>" + testActive : testInProgress) + "]");
            if (testActive == null)
            {
                // Prerequisites are resolved only when no test is active. While one is active,
                // testInProgress keeps the name from the tick that started it, and the same
                // executor is called again.
                testInProgress = testStack.Peek();
                if (TestDependencies[testInProgress].Length > 0)
                {
                    bool testsPushed = false;
                    // Missing prerequisites are pushed from last to first, so the first one listed
                    // ends up on top and runs first. Example: All pushes its list in reverse,
                    // which leaves InitialRootNodeSelection on top. As each entry finishes and
                    // pops, the stack yields the rest in list order.
                    for (int i = TestDependencies[testInProgress].Length - 1; i >= 0; i--)
                    {
                        if (!TestResults.ContainsKey(TestDependencies[testInProgress][i]))
                        {
                            testStack.Push(TestDependencies[testInProgress][i]);
                            testsPushed = true;
                        }
                    }
                    // Returning here spends the whole tick on pushing. The next tick peeks at the
                    // new top, which may push its own prerequisites. Example: CreateVM, three
                    // levels deep, spends three ticks pushing before SelectHostNode runs on the
                    // fourth.
                    if (testsPushed)
                        return;
                }
            }

            // These are fetched on every tick by reflection on non-public fields of the main
            // window, so each test acts on the current tree and tab control.
            // Program.Globals.TheMainWindow must exist before the first tick.
            TheMainWindow = Program.Globals.TheMainWindow;
            TheTree = (TreeView)GetField(TheMainWindow, "treeView");
            TheTabs = (TabControl)GetField(TheMainWindow, "TheTabControl");

            // A name whose executor entry is null runs nothing and, with no error set, is recorded
            // as passed. A name with no entry at all is recorded as failed with the not-found
            // message.
            if (TestExecutors.ContainsKey(testInProgress))
            {
                if (TestExecutors[testInProgress] != null)
                    InvokeMethod(new TestProvider(), TestExecutors[testInProgress], sender, args);
            }
            else
            {
                testPassed = false;
                testError = "Test not found! Type in test or executor name?";
            }
            // A test is recorded on the first tick that ends with no active test and no earlier
            // result under its name. The test's own entry stays, which satisfies whichever test
            // listed it as a prerequisite.
            if ((testActive == null) && (!TestResults.ContainsKey(testInProgress)))
            {
                writeResultToFile();
                /// Removing all the dependencies of the tests that were just processed
                for (int i = 0; i < TestDependencies[testInProgress].Length; i++)
                {
                    // Dropping the results of the finished test's prerequisites lets those
                    // prerequisites run again for the next test that lists them. Without this, a
                    // second dependent would find them already satisfied.
                    TestResults.Remove(TestDependencies[testInProgress][i]);
                }
                // TestResults.Add would throw on a repeated name, which the ContainsKey check
                // above prevents. TestLaunchAddServerDialog adds its own entry, so this block
                // writes no result line for it.
                TestResults.Add(testInProgress, testPassed);
            }
        }

        /// <summary>
        /// Reads an instance field by name, public or not, from the object's runtime type. With an
        /// unknown name the FieldInfo is null and the next line throws NullReferenceException. With
        /// these flags, private fields declared only on a base class are not found.
        /// </summary>
        public static object GetField(object o, string name)
        {
            Type t = o.GetType();
            FieldInfo f = t.GetField(name, Flags);
            return f.GetValue(o);
        }

        /// <summary>
        /// Uses the same lookup as GetField but for a property, which it sets with no index
        /// arguments. An unknown name throws NullReferenceException, and a property with no setter
        /// makes SetValue throw ArgumentException.
        /// </summary>
        public static void SetProp(object o, string name, object value)
        {
            Type t = o.GetType();
            PropertyInfo p = t.GetProperty(name, Flags);
            p.SetValue(o, value, null);
        }

        /// <summary>
        /// Calls an event handler by name as if its control had raised it, passing null for both
        /// the sender and the event arguments. The target method must take exactly two parameters,
        /// or Invoke throws TargetParameterCountException. Exceptions raised inside the handler
        /// come back wrapped in TargetInvocationException.
        /// </summary>
        public static void DoClick(object o, string name)
        {
            Type t = o.GetType();
            MethodInfo m = t.GetMethod(name, Flags);
            m.Invoke(o, new object[] { null, null });
        }

        /// <summary>
        /// Type.GetMethod with only a name finds public methods, static or instance, so every
        /// TestProvider executor must be public. The target instance is ignored when the method is
        /// static. A missing name throws MissingMethodException, and two public overloads of that
        /// name throw AmbiguousMatchException.
        /// </summary>
        private static object InvokeMethod(object target, string methodName, params object[] parms)
        {
            Type type = target.GetType();
            MethodInfo m = type.GetMethod(methodName);
            if (m != null)
            {
                return m.Invoke(target, parms);
            }
            throw new MissingMethodException(target.GetType().Name, methodName);
        }

        /// <summary>
        /// Binds the form's named instance method to an EventHandler delegate and runs it through
        /// Control.Invoke. Invoke runs it on the thread that owns the form's window handle and
        /// waits for it to finish. The parameters must fit the sender and EventArgs pair of
        /// EventHandler.
        /// </summary>
        private static void InvokeMethod(Form form, string methodName, params object[] parms)
        {
            EventHandler method = (EventHandler)Delegate.CreateDelegate(
                typeof(EventHandler), form, methodName);
            if (method != null)
            {
                form.Invoke(method, parms);
            }
        }


        /// <summary>
        /// Finds a tree node whose text equals the name exactly, with letter case counted. It
        /// returns null when the tree field is null or no node matches.
        /// </summary>
        public static TreeNode findNodeWithName(String name)
        {
            MainWindow w = Program.Globals.TheMainWindow;
            TreeView t = (TreeView)GetField(w, "treeView");
            if (t == null)
                return null;
            // TreeView.TopNode is the first fully visible node. The search covers only the nodes
            // beneath it, and that node's own text is never compared.
            return findNodeWithName(name, t.TopNode);
        }

        /// <summary>
        /// Searches depth first in tree order: each child is compared before its own children are
        /// searched, and the first match wins. Example: a host with a VM named AutoTestVM below it
        /// is found by comparing the host, then descending into the host's children. With two equal
        /// texts, the node reached first is returned.
        /// </summary>
        public static TreeNode findNodeWithName(String name, TreeNode subtree)
        {
            if (subtree == null)
                return null;

            foreach (TreeNode node in subtree.Nodes)
            {
                if (node.Text.Equals(name))
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNode found = findNodeWithName(name, node);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Saves a picture of a window's area of the screen to a file and reports whether that
        /// worked. ImageCounter rises only when the save succeeds, so after a failed save the next
        /// capture reuses the same numbered file name.
        /// </summary>
        public static Boolean captureToFile(Control window, String fileName)
        {
            if (window == null)
                return false;
            // Widens the window bounds by 5 pixels on the left and right, 25 above and 5 below.
            // Example: bounds at (100, 200) sized 800 by 600 give a capture at (95, 175) sized 810
            // by 630. Bounds are screen coordinates for a top-level form but relative to the
            // parent for a child control.
            Rectangle rc = new Rectangle(window.Bounds.X - 5, window.Bounds.Y - 25, window.Bounds.Width + 10, window.Bounds.Height + 30);
            Bitmap image = capture(window, rc);
            try
            {
                // Only ArgumentException is caught. Other errors from Save reach the caller, while
                // the finally block still disposes the bitmap on every path.
                image.Save(fileName);
                ImageCounter++;
                return true;
            }
            catch (ArgumentException e)
            {
                log.Error("AutomatedTests: Error writing screencap to file", e);
                return false;
            }
            finally
            {
                image.Dispose();
            }
        }

        /// <summary>
        /// Copies whatever pixels are currently on screen inside rc, so any window lying over that
        /// area appears in the image too. The control's Graphics only gives the bitmap the screen's
        /// resolution. The caller owns the returned bitmap and must dispose it.
        /// </summary>
        public static Bitmap capture(Control window, Rectangle rc)
        {
            Bitmap hostImg = null;
            using (Graphics g = window.CreateGraphics())
            {
                hostImg = new Bitmap(rc.Width, rc.Height, g);
                using (Graphics hostGfx = Graphics.FromImage(hostImg))
                {
                    hostGfx.CopyFromScreen(rc.X, rc.Y, 0, 0, rc.Size, CopyPixelOperation.SourceCopy);
                }
            }

            return hostImg;
        }

        /// <summary>
        /// Appends one test element per finished test. The name, log and exception text are
        /// XML-escaped, so characters such as &lt; or &amp; inside a message stay text.
        /// </summary>
        public static void writeResultToFile()
        {
            StringBuilder xmlResult = new StringBuilder();
            // The result name is the test name followed by testModule in parentheses. Example:
            // AddServer with testModule "(host1)" gives AddServer((host1)). A null testModule
            // concatenates as empty, giving AddServer().
            xmlResult.Append("\t<test>\n\t\t\t<name>" + SecurityElement.Escape(testInProgress + "(" + testModule + ")") + "</name>\n\t\t\t");
            xmlResult.Append("<state>" + (testPassed ? "Pass" : "Fail") + "</state>\n\t\t");
            // A failure writes the error, adds the exception's message, stack trace and full text
            // when testException is set, then closes the log and test elements. A pass writes
            // logMessage instead. Both branches close the test element, so each call adds one
            // complete element.
            if (!testPassed)
            {
                xmlResult.Append("\t<log>\n\t\t");
                // The wizard tests separate their messages with the two characters backslash and
                // n. These are written as plain text, not as a line break.
                xmlResult.Append("Test Error: " + SecurityElement.Escape(testError) + ".");
                if (testException != null)
                {
                    xmlResult.Append("Test Exception Message: [" + SecurityElement.Escape(testException.Message) + "]\n");
                    xmlResult.Append("Test Exception Trace: [" + SecurityElement.Escape(testException.StackTrace) + "]\n");
                    xmlResult.Append("Test Exception (Full): [" + SecurityElement.Escape(testException.ToString()) + "]");
                }
                xmlResult.Append("\n\t\t\t</log>\n\t\t</test>\n\t");
            }
            else
            {
                xmlResult.Append("\t<log>" + SecurityElement.Escape(logMessage) + "</log>\n\t\t</test>\n\t");
            }
            // AppendAllText opens and closes the file on each call, so results written before a
            // crash stay on disk, although the closing footer is then missing.
            File.AppendAllText(RESULTSFILE, xmlResult.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public static String getResultString()
        {
            return "";
        }

        /// <summary>
        /// Holds one method per executor name, each with the EventHandler signature so that
        /// RunDebugTests can pass on the timer's sender and arguments. A method either finishes in
        /// one call and pops itself off testStack, or sets testActive and keeps being called on
        /// later ticks until it clears testActive and pops.
        /// </summary>
        class TestProvider
        {
            /// <summary>
            /// Disconnects from the host selected by SelectHostNode. The test fails when no host
            /// parameter was given or the selected node is not a host. Success is judged only when
            /// the selected node's tag is a XenConnection; with any other tag the test passes once
            /// the click returns.
            /// </summary>
            public static void TestDisconnectHost(Object sender, EventArgs args)
            {
                String host = null;
                if (TestParameters.ContainsKey("host") && TestParameters["host"] != null)
                {
                    host = TestParameters["host"];
                    testModule = "(" + host + ")";
                    IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                    if (xmo == null || !(xmo.ServerXenObject is Host))
                    {
                        testPassed = false;
                        testError = "Could not find host to disconnect from!";
                        testStack.Pop();
                        return;
                    }
                    /// Right click the node, get the context menu and issue a disconnect
                    DoClick(TheMainWindow, "DisconnectMenuItem_Click");
                    TreeNode node = TheTree.SelectedNode;
                    if (node.Tag is XenConnection)
                        if (((XenConnection)node.Tag).IsConnected)
                        {
                            testPassed = false;
                            testError = "Not disconnected from the host.";
                        }
                }
                else
                {
                    testPassed = false;
                    testError = "No host specified. Cannot perform this test!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Uninstalls the halted test VM and passes once its node is gone from the tree,
            /// allowing 120000 / 6000 = 20 polling ticks. The first call clicks the uninstall
            /// handler. Later calls answer the confirmation dialog, when it is open, with disk
            /// deletion ticked, and then keep polling.
            /// </summary>
            public static void TestUninstallVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 120000L;
                IXenModelObject xmo = null;
                TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                if (testActive != null && testActive.Equals("UninstallVM"))
                {
                    // The dialog is looked for on every polling tick, so it is answered on the
                    // first tick that finds it open.
                    if (ConfirmVMDeleteDialog.TheConfirmVMDeleteDialog != null)
                    {
                        ConfirmVMDeleteDialog.TheConfirmVMDeleteDialog.DeleteDisksCheckBox.Checked = true;
                        DoClick(ConfirmVMDeleteDialog.TheConfirmVMDeleteDialog, "ContinueButton_Click");
                    }
                    if (test_vm_node != null)
                    {
                        // Example: after 20 polling ticks that still find the node, loop_count is
                        // 20. That meets Math.Ceiling(120000.0 / 6000) = 20, and the test fails as
                        // timed out.
                        if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                        {
                            testPassed = false;
                            testError = "Test timed out. Continuing after " + loop_count + " loops.";
                            log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        // There is no return after counting. Control falls through to the checks
                        // below, so while waiting the VM must still be found and still read
                        // Halted, or the test ends as failed. Because testActive is set, the
                        // uninstall handler is not clicked a second time.
                        loop_count++;
                        log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                    }
                    else
                    {
                        testActive = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }
                if (test_vm_node == null)
                {
                    testPassed = false;
                    testError = "Could not find test VM!";
                    log.Debug("AutomatedTests: Could not find test VM!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                // Selecting the node here means the uninstall handler clicked further down runs
                // with the test VM selected.
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Halted)
                {
                    testPassed = false;
                    testError = "Test VM is not in halted state. Cannot test uninstall.";
                    log.Debug("AutomatedTests: Test VM is not in halted state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (testActive == null)
                {
                    testActive = "UninstallVM";
                    DoClick(TheMainWindow, "uninstallToolStripMenuItem_Click");
                }
            }

            /// <summary>
            /// Steps through the import wizard one page per tick, then waits for the imported VM to
            /// appear and reach Running. The limit of 1800000 / 6000 = 300 ticks applies only once
            /// Finish has been pressed. loop_count, however, also counts the ticks spent on wizard
            /// pages.
            /// </summary>
            public static void TestAutoImportVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 1800000L;
                IXenModelObject xmo = null;
                if (testActive != null && testActive.Equals("AutoImportVM"))
                {
                    if (WizardCompleted && loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                    {
                        testPassed = false;
                        testError = "Test timed out. Continuing after " + loop_count + " loops.";
                        log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                        testActive = null;
                        loop_count = 0;
                        WizardCompleted = false;
                        testStack.Pop();
                        return;
                    }

                    // oldState is the tree's total node count from when the import began. Any
                    // increase leads to the lookup below. The vm parameter must exist by then or
                    // the indexer throws KeyNotFoundException; in the full run AutoExportVM has
                    // already added it.
                    if (TheTree.GetNodeCount(true) > (int)oldState)
                    {
                        TreeNode test_vm_node = findNodeWithName(AutomatedTests.TestParameters["vm"]);
                        if (test_vm_node == null)
                        {
                            testPassed = false;
                            testError = "Could not find test VM!";
                            log.Debug("AutomatedTests: Could not find test VM!");
                            WizardStep = 0;
                            testActive = null;
                            testStack.Pop();
                            return;
                        }
                        TheTree.SelectedNode = test_vm_node;
                        TheTree.Refresh();
                        xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                        if (xmo == null || !(xmo.ServerXenObject is VM))
                        {
                            testPassed = false;
                            testError = "VM node not found!";
                            log.Debug("AutomatedTests: VM node not found!");
                            WizardStep = 0;
                            testActive = null;
                            testStack.Pop();
                            return;
                        }
                        // A VM that is found but not yet Running keeps the test waiting, still
                        // counting toward the 300-tick limit.
                        if (xmo.ServerXenObject is VM && ((VM)xmo.ServerXenObject).power_state == vm_power_state.Running)
                        {
                            WizardStep = 0;
                            logMessage = "VM " + AutomatedTests.TestParameters["vm"] + " successfully imported from " + AutomatedTests.TestParameters["filename"];
                            log.Debug("AutomatedTests: VM " + AutomatedTests.TestParameters["vm"] + " successfully imported from " + AutomatedTests.TestParameters["filename"] + " at " + DateTime.Now.ToString());
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        else
                        {
                            loop_count++;
                            log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                        }
                    }
                    else
                    {
                        loop_count++;
                        log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                    }
                }

                // While the wizard is still open the selected node must be a host. Polling after
                // Finish also passes through here, and a failure there sets the error but returns
                // without popping the stack, so the test stays on top and is retried on the next
                // tick; a failure before the import has started ends the test.
                xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (xmo == null || !(xmo.ServerXenObject is Host))
                {
                    testPassed = false;
                    testError = "Could not find host to import to!";
                    if (testActive == null)
                        testStack.Pop();
                    return;
                }
                if (ImportVMWizard.TheImportVMWizard != null)
                {
                    if (testActive == null)
                    {
                        // A missing filename falls back to the export default, so in the full run
                        // the file that AutoExportVM wrote is the one imported. The existence
                        // check happens once, before any wizard page is submitted.
                        if (!AutomatedTests.TestParameters.ContainsKey("filename"))
                            AutomatedTests.TestParameters.Add("filename", AutomatedTests.test_export_filename);
                        if (!File.Exists(AutomatedTests.TestParameters["filename"]))
                        {
                            AutomatedTests.testPassed = false;
                            AutomatedTests.testError = "Source file for import does not exist at specified location : " + AutomatedTests.TestParameters["filename"];
                            AutomatedTests.testStack.Pop();
                            return;
                        }
                        // The node count taken here is the one the polling branch compares
                        // against. It must be read before Finish adds the VM.
                        oldState = TheTree.GetNodeCount(true);
                        testActive = "AutoImportVM";
                    }       

                    if (GenerateScreenCaps && !captureToFile(ImportVMWizard.TheImportVMWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    log.Debug("AutomatedTests: Importing VM ... TabPage name is " + ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps[WizardStep].Name);
                    // WizardStep counts the pages this test has moved past. At the last index
                    // Finish is pressed instead of Next. Example: with four steps, the ticks at
                    // steps 0, 1 and 2 press Next and the tick at step 3 presses Finish.
                    if (WizardStep == ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps.Count - 1)
                    {
                        ImportVMWizard.TheImportVMWizard.buttonFinish.PerformClick();
                        WizardCompleted = true;
                        log.Debug("AutomatedTests: Starting import of VM " + AutomatedTests.TestParameters["vm"] + " from " + AutomatedTests.TestParameters["filename"] + " at " + DateTime.Now.ToString());
                    }
                    else
                    {
                        // Only the path page and the SR page receive input. Every other page is
                        // accepted with its defaults.
                        if (ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps[WizardStep].Name.Equals("SelectPathPage"))
                        {
                            ImportVMWizard.TheImportVMWizard.pathPicker.PathTextBox.Text = AutomatedTests.TestParameters["filename"];
                            ImportVMWizard.TheImportVMWizard.pathPicker.PathTextBox.Refresh();
                        }
                        else if (ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps[WizardStep].Name.Equals("SelectSRPage"))
                        {
                            /// Just pick the first SR to import into.
                            ImportVMWizard.TheImportVMWizard.srPicker.srListBox.SelectedIndex = 0;
                            ImportVMWizard.TheImportVMWizard.srPicker.srListBox.Refresh();
                        }
                        ImportVMWizard.TheImportVMWizard.buttonNext.PerformClick();
                        WizardStep++;
                    }
                }
            }


            /// <summary>
            /// Cancels the open import wizard. It first requires at least one server under the
            /// tree's first root node. A wizard that is not open fails the test, which is still
            /// popped.
            /// </summary>
            public static void TestCancelImportVMWizard(Object sender, EventArgs args)
            {
                if (TheTree.Nodes[0].Nodes.Count == 0)
                {
                    testPassed = false;
                    testError = "No pool or host available. Cannot proceed with this test!";
                    testStack.Pop();
                    return;
                }
                if (ImportVMWizard.TheImportVMWizard != null)
                {
                    if (GenerateScreenCaps && !captureToFile(ImportVMWizard.TheImportVMWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    ImportVMWizard.TheImportVMWizard.buttonCancel.PerformClick();
                }
                else
                {
                    testPassed = false;
                    testError = "Import VM Wizard is not up!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Compares the wizard's step captions with ImportVMWizardSteps: first the count, then
            /// each caption by position. Each mismatching index overwrites testError, so the report
            /// names only the last one. Example: captions File, Host, Storage, Finish fail at index
            /// 1.
            /// </summary>
            public static void TestImportVMWizardPaneList(Object sender, EventArgs args)
            {
                if (ImportVMWizard.TheImportVMWizard == null)
                {
                    testPassed = false;
                    testError = "Import VM Wizard is not up!";
                    testStack.Pop();
                    return;
                }
                log.Debug("AutomatedTests: Checking panes of Import VM Wizard.");
                if (GenerateScreenCaps && !captureToFile(ImportVMWizard.TheImportVMWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                if (ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps.Count != ImportVMWizardSteps.Length)
                {
                    testPassed = false;
                    testError = "Incorrect number of panes in the Import VM wizard." +
                    " Expected - " + ImportVMWizardSteps.Length + ", Actual - " +
                        ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps.Count;
                }
                else
                {
                    int i;
                    for (i = 0; i < ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps.Count; i++)
                    {
                        if (!ImportVMWizardSteps[i].Equals(ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps[i].Text))
                        {
                            testPassed = false;
                            testError = "Incorrect tab at index " + i +
                                " Expected - " + ImportVMWizardSteps[i] +
                                ", Actual " + ImportVMWizard.TheImportVMWizard.myWizardProgress.Steps[i].Text;
                        }
                    }
                }
                testStack.Pop();
            }

            /// <summary>
            /// Opens the import wizard for the selected host, which its prerequisite SelectHostNode
            /// has chosen. Any other selection fails the test.
            /// </summary>
            public static void TestLaunchImportVMWizard(Object sender, EventArgs args)
            {
                /// Right click the Host node, get the context menu and issue import vm
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (xmo == null || !(xmo.ServerXenObject is Host))
                {
                    testPassed = false;
                    testError = "Could not find host to import VM to!";
                    testStack.Pop();
                    return;
                }
                if (GenerateScreenCaps && !captureToFile(TheMainWindow, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                DoClick(TheMainWindow, "ImportVmToolStripMenuItem_Click");
                testStack.Pop();
            }

            /// <summary>
            /// Exports the halted VM named by the vm parameter, or the default test VM, to the
            /// filename parameter, or the default path. The export runs in the background as an
            /// ExportVmAction. The test passes when the action completes and the file exists, and
            /// gives up after 1800000 / 6000 = 300 ticks, cancelling the action if it can be
            /// cancelled.
            /// </summary>
            public static void TestAutoExportVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 1800000L;
                XenModelObject<VM> vm = null;
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (testActive != null && testActive.Equals("AutoExportVM"))
                {
                    // While the background action is running, control falls through to the checks
                    // below. These find the VM again and require it to still read Halted;
                    // otherwise they cancel the export and fail the test.
                    if (activeAction != null && !activeAction.IsCompleted)
                    {
                        if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                        {
                            testPassed = false;
                            // Cancel export
                            if (activeAction != null)
                            {
                                if (activeAction.CanCancel)
                                    activeAction.Cancel();
                                activeAction = null;
                            }
                            testError = "Test timed out. Continuing after " + loop_count + " loops.";
                            log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        loop_count++;
                        log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);

                    }
                    else if (activeAction.IsCompleted)
                    {
                        // Once the action reports completion, only the file's existence decides
                        // whether the test passes or fails.
                        if (File.Exists(AutomatedTests.TestParameters["filename"]))
                        {
                            logMessage = "VM " + AutomatedTests.TestParameters["vm"] + " successfully exported to " + AutomatedTests.TestParameters["filename"];
                            log.Debug("AutomatedTests: VM " + AutomatedTests.TestParameters["vm"] + " successfully exported to " + AutomatedTests.TestParameters["filename"] + " at " + DateTime.Now.ToString());
                        }
                        else
                        {
                            testPassed = false;
                            testError = "Could not find exported file at specified location " + AutomatedTests.TestParameters["filename"];
                            log.Debug("AutomatedTests: Could not find exported file at specified location " + AutomatedTests.TestParameters["filename"]);
                        }
                        testActive = null;
                        activeAction = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }

                // The name is stored back into TestParameters so that later tests, such as
                // AutoImportVM, find the same VM name.
                if (!AutomatedTests.TestParameters.ContainsKey("vm"))
                    AutomatedTests.TestParameters.Add("vm", test_vm_name);

                TreeNode test_vm_node = findNodeWithName(AutomatedTests.TestParameters["vm"]);
                if (test_vm_node == null)
                {
                    testPassed = false;

                    /// Cancel the export
                    if (activeAction != null)
                    {
                        if (activeAction.CanCancel)
                            activeAction.Cancel();
                        activeAction = null;
                    }

                    testError = "Could not find VM to be exported!";
                    log.Debug("AutomatedTests: Could not find VM to be exported!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    /// Cancel the export
                    if (activeAction != null)
                    {
                        if (activeAction.CanCancel)
                            activeAction.Cancel();
                        activeAction = null;
                    }
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }

                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Halted)
                {
                    testPassed = false;
                    /// Cancel the export
                    if (activeAction != null)
                    {
                        if (activeAction.CanCancel)
                            activeAction.Cancel();
                        activeAction = null;
                    }
                    testError = "Test VM is not in halted state. Cannot test export.";
                    log.Debug("AutomatedTests: Test VM is not in halted state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }

                if (testActive == null)
                {
                    vm = (XenModelObject<VM>)xmo;
                    if (!AutomatedTests.TestParameters.ContainsKey("filename"))
                        AutomatedTests.TestParameters.Add("filename", AutomatedTests.test_export_filename);
                    // Deleting an older file first means that a file present at completion can
                    // only have come from this export.
                    if (File.Exists(AutomatedTests.TestParameters["filename"]))
                        File.Delete(AutomatedTests.TestParameters["filename"]);

                    // The action is kept in activeAction so later ticks can poll IsCompleted and
                    // can cancel it on a timeout or a failed check.
                    activeAction = new ExportVmAction(vm.Connection, null, vm, AutomatedTests.TestParameters["filename"], true); // sparse = true
                    activeAction.RunAsync();
                    // testActive is set after RunAsync, so from the next tick on the polling
                    // branch above takes over.
                    testActive = "AutoExportVM";
                    log.Debug("AutomatedTests: Started export of VM " + AutomatedTests.TestParameters["vm"] + " to " + AutomatedTests.TestParameters["filename"] + " at " + DateTime.Now.ToString());
                }
            }

            /// <summary>
            /// Requires the test VM to be Running. With it selected, the test clicks the main
            /// window's StartToolStripMenuItem_Click handler, then passes once the selected node's
            /// VM reads Halted, allowing 120000 / 6000 = 20 polling ticks.
            /// </summary>
            public static void TestShutdownVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 120000L;
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (testActive != null && testActive.Equals("ShutdownVM"))
                {
                    // The polling tick reads the current selection. If the selection has moved off
                    // a VM, the outcome cannot be judged and the test fails.
                    if (xmo != null && xmo.ServerXenObject is VM)
                    {
                        if (((VM)xmo.ServerXenObject).power_state == vm_power_state.Halted)
                        {
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        else
                        {
                            if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                            {
                                testPassed = false;
                                testError = "Test timed out. Continuing after " + loop_count + " loops.";
                                log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                                testActive = null;
                                loop_count = 0;
                                testStack.Pop();
                                return;
                            }
                            // After counting, control falls through to the checks below, where the
                            // VM must still read Running. Any state other than Running or Halted
                            // therefore ends the test as failed.
                            loop_count++;
                            log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                        }
                    }
                    else
                    {
                        testPassed = false;
                        testError = "Node selection has changed...cannot determine test result!";
                        log.Debug("AutomatedTests: Node selection has changed...cannot determine test result!");
                        testActive = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }

                TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                if (test_vm_node == null)
                {
                    testPassed = false;
                    testError = "Could not find test VM!";
                    log.Debug("AutomatedTests: Could not find test VM!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Running)
                {
                    testPassed = false;
                    testError = "Test VM is not in running state. Cannot test shutdown.";
                    log.Debug("AutomatedTests: Test VM is not in running state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (testActive == null)
                {
                    /// Right click the test VM node, get the context menu and issue a start
                    DoClick(TheMainWindow, "StartToolStripMenuItem_Click");
                    testActive = "ShutdownVM";
                }
            }

            /// <summary>
            /// Requires the test VM to be Suspended. With it selected, the test clicks the
            /// SuspendToolStripMenuItem_Click handler, then passes once it reads Running, within 20
            /// polling ticks. While waiting, the fall-through checks below require it to still read
            /// Suspended.
            /// </summary>
            public static void TestResumeVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 120000L;
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (testActive != null && testActive.Equals("ResumeVM"))
                {
                    if (xmo != null && xmo.ServerXenObject is VM)
                    {
                        if (((VM)xmo.ServerXenObject).power_state == vm_power_state.Running)
                        {
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        else
                        {
                            if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                            {
                                testPassed = false;
                                testError = "Test timed out. Continuing after " + loop_count + " loops.";
                                log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                                testActive = null;
                                loop_count = 0;
                                testStack.Pop();
                                return;
                            }
                            loop_count++;
                            log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                        }
                    }
                    else
                    {
                        testPassed = false;
                        testError = "Node selection has changed...cannot determine test result!";
                        log.Debug("AutomatedTests: Node selection has changed...cannot determine test result!");
                        testActive = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }

                TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                if (test_vm_node == null)
                {
                    testPassed = false;
                    testError = "Could not find test VM!";
                    log.Debug("AutomatedTests: Could not find test VM!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Suspended)
                {
                    testPassed = false;
                    testError = "Test VM is not in suspended state. Cannot test resume.";
                    log.Debug("AutomatedTests: Test VM is not in suspended state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (testActive == null)
                {
                    /// Right click the test VM node, get the context menu and issue a suspend
                    DoClick(TheMainWindow, "SuspendToolStripMenuItem_Click");
                    testActive = "ResumeVM";
                }
            }

            /// <summary>
            /// Requires the test VM to be Running, clicks the suspend handler, and passes once it
            /// reads Suspended, within 20 polling ticks. While waiting, it must still read Running
            /// in the checks below, or the test fails.
            /// </summary>
            public static void TestSuspendVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 120000L;
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (testActive != null && testActive.Equals("SuspendVM"))
                {
                    if (xmo != null && xmo.ServerXenObject is VM)
                    {
                        if (((VM)xmo.ServerXenObject).power_state == vm_power_state.Suspended)
                        {
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        else
                        {
                            if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                            {
                                testPassed = false;
                                testError = "Test timed out. Continuing after " + loop_count + " loops.";
                                log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                                testActive = null;
                                loop_count = 0;
                                testStack.Pop();
                                return;
                            }
                            loop_count++;
                            log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                        }
                    }
                    else
                    {
                        testPassed = false;
                        testError = "Node selection has changed...cannot determine test result!";
                        log.Debug("AutomatedTests: Node selection has changed...cannot determine test result!");
                        testActive = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }

                TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                if (test_vm_node == null)
                {
                    testPassed = false;
                    testError = "Could not find test VM!";
                    log.Debug("AutomatedTests: Could not find test VM!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Running)
                {
                    testPassed = false;
                    testError = "Test VM is not in running state. Cannot test suspend.";
                    log.Debug("AutomatedTests: Test VM is not in running state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (testActive == null)
                {
                    /// Right click the test VM node, get the context menu and issue a suspend
                    DoClick(TheMainWindow, "SuspendToolStripMenuItem_Click");
                    testActive = "SuspendVM";
                }
            }

            /// <summary>
            /// Works like TestShutdownVM in the other direction: it needs Halted, clicks the start
            /// handler and waits up to 20 ticks for Running. No All list in RegisterTests includes
            /// it, so it runs only when a testname names it.
            /// </summary>
            public static void TestStartVM(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 120000L;
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                VM testVm = null;
                if (testActive != null && testActive.Equals("StartVM"))
                {
                    if (xmo != null && xmo.ServerXenObject is VM)
                    {
                        testVm = (VM)xmo.ServerXenObject;
                        if (testVm.power_state == vm_power_state.Running)
                        {
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                        else
                        {
                            if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                            {
                                testPassed = false;
                                testError = "Test timed out. Continuing after " + loop_count + " loops.";
                                log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                                testActive = null;
                                loop_count = 0;
                                testStack.Pop();
                                return;
                            }
                            loop_count++;
                            log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                        }
                    }
                    else
                    {
                        testPassed = false;
                        testError = "Node selection has changed...cannot determine test result!";
                        log.Debug("AutomatedTests: Node selection has changed...cannot determine test result!");
                        testActive = null;
                        loop_count = 0;
                        testStack.Pop();
                        return;
                    }
                }

                TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                if (test_vm_node == null)
                {
                    testPassed = false;
                    testError = "Could not find test VM!";
                    log.Debug("AutomatedTests: Could not find test VM!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                TheTree.SelectedNode = test_vm_node;
                TheTree.Refresh();
                xmo = TheMainWindow.GetXenModelObject(test_vm_node);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "VM node not found!";
                    log.Debug("AutomatedTests: VM node not found!");
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (((VM)xmo.ServerXenObject).power_state != vm_power_state.Halted)
                {
                    testPassed = false;
                    testError = "Test VM is not in halted state. Cannot test startup.";
                    log.Debug("AutomatedTests: Test VM is not in halted state. State is " + ((VM)xmo.ServerXenObject).power_state);
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                if (testActive == null)
                {
                    /// Right click the test VM node, get the context menu and issue a start
                    DoClick(TheMainWindow, "StartToolStripMenuItem_Click");
                    testActive = "StartVM";
                }
            }

            /// <summary>
            /// Cancels the SR wizard opened by LaunchAddSRWizard. It uses the same server check and
            /// failure handling as TestCancelImportVMWizard.
            /// </summary>
            public static void TestCancelAddSRWizard(Object sender, EventArgs args)
            {
                if (TheTree.Nodes[0].Nodes.Count == 0)
                {
                    testPassed = false;
                    testError = "No pool or host available. Cannot proceed with this test!";
                    testStack.Pop();
                    return;
                }
                if (NewSRWizard.TheSRWizard != null)
                {
                    if (GenerateScreenCaps && !captureToFile(NewSRWizard.TheSRWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    NewSRWizard.TheSRWizard.buttonCancel.PerformClick();
                }
                else
                {
                    testPassed = false;
                    testError = "SR Wizard is not up!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Drives the SR wizard one page per tick, opening F1 help on each page and filling in
            /// the page for the chosen SR type. After pressing Finish it waits for the Storage
            /// tab's list to grow. A fixed limit of 30 ticks, about 180 seconds at 6000 ms, covers
            /// paging and waiting together.
            /// </summary>
            public static void TestCreateSR(Object sender, EventArgs args)
            {
                if (NewSRWizard.TheSRWizard != null)
                {
                    // Labels the result with the caption of the page at WizardStep. Only the value
                    // set on the final tick reaches the results file.
                    testModule = NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Text;
                }
                // After Finish, the SR list is checked on each tick while loop_count is under 30.
                // The branch below fires at 30 whether or not Finish was reached.
                if (WizardCompleted && loop_count < 30)
                {
                    /// Storage Tab does not auto-switch on screen refresh - as per vm and host
                    /// switch explicitly
                    if (!TheTabs.SelectedTab.Text.Equals("Storage"))
                    {
                        TheMainWindow.TheTabControl.SelectedTab = TheMainWindow.TabPageStorage;
                        TheMainWindow.Refresh();
                        if (!TheTabs.SelectedTab.Text.Equals("Storage"))
                        {
                            testPassed = false;
                            testError = "Failed to switch to Storage tab to verify results!";
                            if (failedContextList.Length > 0)
                                testError += "\\nFailed to launch context help for " + failedContextList;
                            loop_count = 0;
                            WizardStep = 0;
                            WizardCompleted = false;
                            testActive = null;
                            testStack.Pop();
                            return;
                        }
                    }
                    // oldState holds the SR list size from the first tick, so any new entry counts
                    // as the created SR. Help failures from earlier ticks are reported now,
                    // because testPassed was reset on every tick in between.
                    if (TheMainWindow.TheStoragePanel.TheHeaderListBox.Items.Count > (int)oldState)
                    {
                        if (failedContextList.Length > 0)
                        {
                            testPassed = false;
                            testError = "Failed to launch context help for " + failedContextList;
                        }
                        loop_count = 0;
                        WizardStep = 0;
                        WizardCompleted = false;
                        testActive = null;
                        testStack.Pop();
                        return;
                    }
                }
                else if (loop_count >= 30)
                {
                    testPassed = false;
                    testError = "Test timed out. Continuing after " + loop_count + " loops.";
                    if (failedContextList.Length > 0)
                        testError += "\\nFailed to launch context help for " + failedContextList;
                    log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                    loop_count = 0;
                    WizardStep = 0;
                    WizardCompleted = false;
                    testActive = null;
                    testStack.Pop();
                    return;
                }
                // Every tick that does not end the test counts toward the 30-tick limit, including
                // ticks that only press Next.
                loop_count++;
                log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                if (NewSRWizard.TheSRWizard != null)
                {
                    if (testActive == null)
                    {
                        // The SR count is taken before any page is submitted, so the comparison
                        // above counts entries added after the wizard started.
                        oldState = TheMainWindow.TheStoragePanel.TheHeaderListBox.Items.Count;
                        log.Debug("AutomatedTests: Existing number of SRs in list : " + (int)oldState);
                        // NFS is the default. A test_sr_type parameter, read on each page before
                        // Finish, replaces it.
                        testContext = "NFS"; // Set the default SR to create
                        failedContextList = "";
                        testActive = "CreateSR";
                    }

                    if (GenerateScreenCaps && !captureToFile(NewSRWizard.TheSRWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }

                    // SendKeys sends F1 to the active window and waits until it is processed. The
                    // one-second sleep blocks this UI thread while the help window opens. A
                    // non-null ExternalHelp counts as success, and %{F4}, which is Alt+F4 in
                    // SendKeys syntax, then closes the active window.
                    SendKeys.SendWait("{F1}");
                    Thread.Sleep(1000);
                    // The help context indexes AddSRWizardSteps by WizardStep, so it relies on the
                    // wizard pages matching that list, which the prerequisite AddSRWizardPaneList
                    // has checked.
                    String helpContext = "Add SR Wizard - " + AutomatedTests.AddSRWizardSteps[WizardStep];
                    if (AutomatedTests.TheMainWindow.ExternalHelp != null)
                    {
                        log.Debug("AutomatedTests: Launched context help for " + helpContext);
                        SendKeys.SendWait("%{F4}");
                        Thread.Sleep(500);
                    }
                    else
                    {
                        log.Debug("AutomatedTests: Failed to launch context help for " + helpContext);
                        testPassed = false;
                        // Each failure appends a comma, a space and the context, so the list
                        // begins with a separator. Example: two failures give ", Add SR Wizard -
                        // Type, Add SR Wizard - Location".
                        failedContextList += ", " + helpContext;
                    }
                    log.Debug("AutomatedTests: Creating SR ... TabPage name is " + NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Name);
                    // With three steps, the ticks at WizardStep 0 and 1 press Next. The tick at 2
                    // presses Finish and sets WizardCompleted, which switches the following ticks
                    // to checking the SR list.
                    if (WizardStep == NewSRWizard.TheSRWizard.myWizardProgress.Steps.Count - 1)
                    {
                        NewSRWizard.TheSRWizard.buttonFinish.PerformClick();
                        WizardCompleted = true;
                    }
                    else
                    {
                        if (AutomatedTests.TestParameters.ContainsKey("test_sr_type"))
                        {
                            testContext = AutomatedTests.TestParameters["test_sr_type"];
                            log.Debug("AutomatedTests: SR Creation - SR Type - " + testContext);
                        }

                        if (NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Name.Equals("xenTabPageChooseSrType"))
                        {
                            // The type is matched without regard to letter case, so nfs, NFS and
                            // Nfs all select the NFS button. Any other value skips the test:
                            // logMessage records the skip, the stack is popped, and the result is
                            // written with testPassed as it stands on this tick.
                            if (((String)testContext).ToLower().Equals("nfs"))
                            {
                                NewSRWizard.TheSRWizard.NfsRadioButton.Checked = true;
                            }
                            else if (((String)testContext).ToLower().Equals("iscsi"))
                            {
                                NewSRWizard.TheSRWizard.IScsiRadioButton.Checked = true;
                            }
                            else if (((String)testContext).ToLower().Equals("local"))
                            {
                                NewSRWizard.TheSRWizard.LocalDiskRadioButton.Checked = true;
                            }
                            else
                            {
                                logMessage = "Test Skipped...unknown SR type (" + AutomatedTests.TestParameters["test_sr_type"] + ") specified.";
                                loop_count = 0;
                                testActive = null;
                                testStack.Pop();
                                return;
                            }
                        }
                        else if (NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Name.Equals("xenTabPageNfs"))
                        {
                            NewSRWizard.TheSRWizard.NfsNameTextBox.Text = AutomatedTests.TestParameters.ContainsKey("sr_nfs_name") ?
                                AutomatedTests.TestParameters["sr_nfs_name"] : "Auto-Created NFS SR";
                            // The server and path are joined with a colon. Example: sr_nfs_server
                            // fileserver and sr_nfs_server_path /exports/sr give
                            // fileserver:/exports/sr. With neither given, the box gets just ":".
                            String server = AutomatedTests.TestParameters.ContainsKey("sr_nfs_server") ? AutomatedTests.TestParameters["sr_nfs_server"] : "";
                            String path = AutomatedTests.TestParameters.ContainsKey("sr_nfs_server_path") ? AutomatedTests.TestParameters["sr_nfs_server_path"] : "";
                            NewSRWizard.TheSRWizard.NfsServerPathTextBox.Text =  server + ":" + path;
                            NewSRWizard.TheSRWizard.serverOptionsTextBox.Text = AutomatedTests.TestParameters.ContainsKey("sr_nfs_server_options") ?
                                AutomatedTests.TestParameters["sr_nfs_server_options"] : "";


                            NewSRWizard.TheSRWizard.NfsNameTextBox.Refresh();
                            NewSRWizard.TheSRWizard.NfsServerPathTextBox.Refresh();
                            NewSRWizard.TheSRWizard.serverOptionsTextBox.Refresh();

                            log.Debug("AutomatedTests: Using NFS name - " + NewSRWizard.TheSRWizard.NfsNameTextBox.Text);
                            log.Debug("AutomatedTests: Using NFS server path - " + NewSRWizard.TheSRWizard.NfsServerPathTextBox.Text);
                            log.Debug("AutomatedTests: Using NFS server options - " + NewSRWizard.TheSRWizard.serverOptionsTextBox.Text);
                        }
                        else if (NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Name.Equals("xenTabPageISCSI"))
                        {

                            NewSRWizard.TheSRWizard.IScsiNameTextBox.Text = AutomatedTests.TestParameters.ContainsKey("sr_iscsi_name") ?
                                AutomatedTests.TestParameters["sr_iscsi_name"] : "iSCSI Auto-Created SR";
                            // The iSCSI target, IQN and LUN values have no defaults. If any of
                            // those three keys is missing, the indexer throws
                            // KeyNotFoundException.
                            NewSRWizard.TheSRWizard.IScsiTargetTextBox.Text = AutomatedTests.TestParameters["sr_iscsi_target"];
                            NewSRWizard.TheSRWizard.IScsiTargetIqnTextBox.Text = AutomatedTests.TestParameters["sr_iscsi_targetIQN"];
                            NewSRWizard.TheSRWizard.IScsiLunTextBox.Text = AutomatedTests.TestParameters["sr_iscsi_luns"];

                            NewSRWizard.TheSRWizard.IScsiNameTextBox.Refresh();
                            NewSRWizard.TheSRWizard.IScsiTargetTextBox.Refresh();
                            NewSRWizard.TheSRWizard.IScsiTargetIqnTextBox.Refresh();
                            NewSRWizard.TheSRWizard.IScsiLunTextBox.Refresh();

                            log.Debug("AutomatedTests: Using iSCSI name - " + NewSRWizard.TheSRWizard.IScsiNameTextBox.Text);
                            log.Debug("AutomatedTests: Using iSCSI server - " + NewSRWizard.TheSRWizard.IScsiTargetTextBox.Text);
                            log.Debug("AutomatedTests: Using iSCSI server path - " + NewSRWizard.TheSRWizard.IScsiTargetIqnTextBox.Text);
                            log.Debug("AutomatedTests: Using iSCSI server options - " + NewSRWizard.TheSRWizard.IScsiLunTextBox.Text);
                        }
                        else if (NewSRWizard.TheSRWizard.myWizardProgress.Steps[WizardStep].Name.Equals("xenTabPageLocal"))
                        {

                            NewSRWizard.TheSRWizard.LocalNameTextBox.Text = AutomatedTests.TestParameters.ContainsKey("sr_local_name") ?
                                AutomatedTests.TestParameters["sr_local_name"] : "Local Auto-Created SR";
                            // Without sr_local_device, the device box gets /dev/sdb.
                            NewSRWizard.TheSRWizard.LocalDeviceTextBox.Text = AutomatedTests.TestParameters.ContainsKey("sr_local_device") ?
                                AutomatedTests.TestParameters["sr_local_device"] : "/dev/sdb";

                            NewSRWizard.TheSRWizard.LocalNameTextBox.Refresh();
                            NewSRWizard.TheSRWizard.LocalDeviceTextBox.Refresh();


                            log.Debug("AutomatedTests: Using local name - " + NewSRWizard.TheSRWizard.LocalNameTextBox.Text);
                            log.Debug("AutomatedTests: Using local device - " + NewSRWizard.TheSRWizard.LocalDeviceTextBox.Text);
                        }

                        NewSRWizard.TheSRWizard.buttonNext.PerformClick();
                    }
                    WizardStep++;

                }
            }

            /// <summary>
            /// Runs the same check as TestImportVMWizardPaneList, against AddSRWizardSteps.
            /// CreateSR and CancelAddSRWizard both depend on it.
            /// </summary>
            public static void TestAddSRWizardPaneList(Object sender, EventArgs args)
            {
                if (NewSRWizard.TheSRWizard == null)
                {
                    testPassed = false;
                    testError = "SR Wizard is not up!";
                    testStack.Pop();
                    return;
                }
                log.Debug("AutomatedTests: Checking panes of SR Wizard.");
                if (GenerateScreenCaps && !captureToFile(NewSRWizard.TheSRWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                if (NewSRWizard.TheSRWizard.myWizardProgress.Steps.Count != AddSRWizardSteps.Length)
                {
                    testPassed = false;
                    testError = "Incorrect number of panes in the Install SR wizard." +
                    " Expected - " + AddSRWizardSteps.Length + ", Actual - " +
                        NewSRWizard.TheSRWizard.myWizardProgress.Steps.Count;
                }
                else
                {
                    int i;
                    for (i = 0; i < NewSRWizard.TheSRWizard.myWizardProgress.Steps.Count; i++)
                    {
                        if (!AddSRWizardSteps[i].Equals(NewSRWizard.TheSRWizard.myWizardProgress.Steps[i].Text))
                        {
                            testPassed = false;
                            testError = "Incorrect tab at index " + i +
                                " Expected - " + AddSRWizardSteps[i] +
                                ", Actual " + NewSRWizard.TheSRWizard.myWizardProgress.Steps[i].Text;
                        }
                    }
                }
                testStack.Pop();
            }

            /// <summary>
            /// Opens the SR wizard through the storage panel's MoreDiskButton_Click handler. The
            /// click is attempted only when the selected tab's caption is Storage, which
            /// SelectStorageTab leaves in place.
            /// </summary>
            public static void TestLaunchAddSRWizard(Object sender, EventArgs args)
            {
                if (TheTree.Nodes[0].Nodes.Count == 0)
                {
                    testPassed = false;
                    testError = "No pool or host available. Cannot proceed with this test?";
                    testStack.Pop();
                    return;
                }
                if (TheTabs.SelectedTab == null)
                {
                    testPassed = false;
                    testError = "Could not find the storage tab.";
                    testStack.Pop();
                    return;
                }
                if (TheTabs.SelectedTab.Text.Equals("Storage"))
                {
                    if (GenerateScreenCaps && !captureToFile(TheMainWindow, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    DoClick(TheMainWindow.TheStoragePanel, "MoreDiskButton_Click");
                }
                else
                {
                    testPassed = false;
                    testError = "Current active tab is not the storage tab!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Switches the main tab control to the storage page and checks its caption after a
            /// refresh. The caption is compared with the exact text Storage, so a changed caption
            /// fails both this test and LaunchAddSRWizard.
            /// </summary>
            public static void TestSelectStorageTab(Object sender, EventArgs args)
            {
                if (TheTree.Nodes[0].Nodes.Count == 0)
                {
                    testPassed = false;
                    testError = "No pool or host available. Cannot proceed with this test?";
                    testStack.Pop();
                    return;
                }
                TheMainWindow.TheTabControl.SelectedTab = TheMainWindow.TabPageStorage;
                if (TheMainWindow.TheTabControl.SelectedTab == null)
                {
                    testPassed = false;
                    testError = "Could not find the storage tab.";
                    testStack.Pop();
                    return;
                }
                TheMainWindow.Refresh();
                if (!TheTabs.SelectedTab.Text.Equals("Storage"))
                {
                    testPassed = false;
                    testError = "Failed to switch to Storage tab.";
                }
                log.Debug("AutomatedTests: Currently selected tab is [" + TheTabs.SelectedTab.Text + "]");
                testStack.Pop();
            }

            /// <summary>
            /// Drives the New VM wizard one page per tick, opening F1 help on each, then polls
            /// until the node count grows and the test VM shows as Running. 300000 ms at 6000 ms
            /// per tick gives 50 polling ticks. As in TestCreateSR, failedContextList gathers the
            /// help failures of every tick and is emptied when the test starts.
            /// </summary>
            public static void TestCreateVM(Object sender, EventArgs args)
            {
                if (NewVMWizard.TheVMWizard != null)
                {
                    // The result label is the caption of the page WizardStep points to. The label
                    // from the tick that ends the test is the one written.
                    testModule = NewVMWizard.TheVMWizard._wizardProgress.Steps[WizardStep].Text;
                }
                long MAX_WAIT_MS = 300000L;
                // Check if the VM is created
                if (testActive != null && testActive.Equals("CreateVM"))
                {
                    // oldState is the node count from the first wizard tick. A larger count sends
                    // the test to look up the VM by test_vm_name.
                    if (TheTree.GetNodeCount(true) > (int)oldState)
                    {
                        TreeNode test_vm_node = findNodeWithName(AutomatedTests.test_vm_name);
                        if (test_vm_node == null)
                        {
                            testPassed = false;
                            testError = "Could not find test VM!";
                            if (failedContextList.Length > 0)
                                testError += "\\n Failed to launch context help for " + failedContextList;

                            log.Debug("AutomatedTests: Could not find test VM!");
                            WizardStep = 0;
                            testActive = null;
                            loop_count = 0;
                            // oldState is cleared here. The next test to use it must capture it
                            // again before casting, because unboxing a null with (int) throws
                            // NullReferenceException.
                            oldState = null;
                            testStack.Pop();
                            return;
                        }
                        TheTree.SelectedNode = test_vm_node;
                        TheTree.Refresh();
                        IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                        if (xmo == null || !(xmo.ServerXenObject is VM))
                        {
                            testPassed = false;
                            testError = "VM node not found!";
                            if (failedContextList.Length > 0)
                                testError += "\\n Failed to launch context help for " + failedContextList;
                            log.Debug("AutomatedTests: VM node not found!");
                            WizardStep = 0;
                            testActive = null;
                            loop_count = 0;
                            oldState = null;
                            testStack.Pop();
                            return;
                        }
                        // The VM must be Running, not just present. Until it is, the test keeps
                        // polling and counting toward the limit.
                        if (xmo.ServerXenObject is VM && ((VM)xmo.ServerXenObject).power_state == vm_power_state.Running)
                        {
                            if (failedContextList.Length > 0)
                            {
                                testPassed = false;
                                testError += "\\n Failed to launch context help for " + failedContextList;
                            }
                            WizardStep = 0;
                            testActive = null;
                            loop_count = 0;
                            testStack.Pop();
                            return;
                        }
                    }
                    // Example: 300000 / 6000 = 50, so the test ends once 50 polling ticks have
                    // passed without success. The message then tells apart a VM that appeared but
                    // never ran from no new node at all.
                    if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                    {
                        testPassed = false;
                        if (TheTree.GetNodeCount(true) > (int)oldState)
                        {
                            testError = "Test VM was installed but may not have started upon installation.";
                            log.Debug("AutomatedTests: Test VM was installed but may not have started upon installation.");
                        }
                        else
                        {
                            testError = "Test timed out. Continuing after " + loop_count + " loops.";
                            log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                        }
                        loop_count = 0;
                        WizardStep = 0;
                        testActive = null;
                        oldState = null;
                        testStack.Pop();
                        return;
                    }
                    loop_count++;
                    log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                }
                if (NewVMWizard.TheVMWizard != null)
                {
                    if (testActive == null)
                    {
                        // Captured once, before any page is submitted, so polling compares against
                        // the tree as it was when the wizard opened.
                        oldState = TheTree.GetNodeCount(true);
                        failedContextList = "";
                        testActive = "CreateVM";
                    }
                    if (GenerateScreenCaps && !captureToFile(NewVMWizard.TheVMWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    SendKeys.SendWait("{F1}");
                    Thread.Sleep(1000);
                    String helpContext = "Add VM Wizard - " + AddVMWizardSteps[WizardStep];
                    if (AutomatedTests.TheMainWindow.ExternalHelp != null)
                    {
                        log.Debug("AutomatedTests: Launched context help for " + helpContext);
                        SendKeys.SendWait("%{F4}");
                        Thread.Sleep(500);
                    }
                    else
                    {
                        log.Debug("AutomatedTests: Failed to launch context help for " + helpContext);
                        testPassed = false;
                        failedContextList += ", " + helpContext;
                    }
                    // At the last index FinishButton_Click is called instead of Next. From then on
                    // the polling branch above decides the result.
                    if (WizardStep == NewVMWizard.TheVMWizard._wizardProgress.Steps.Count - 1)
                    {
                        DoClick(NewVMWizard.TheVMWizard, "FinishButton_Click");
                    }
                    else
                    {
                        if (NewVMWizard.TheVMWizard._wizardProgress.Steps[WizardStep].Name.Equals("xenTabPageSelectOS"))
                        {
                            // Without test_os, the first template whose text starts with Debian is
                            // chosen. With test_os but no os_iso, no template is chosen here and
                            // the wizard keeps its own selection.
                            NewVMWizard.TheVMWizard.ISOImageRadioButton.Checked = true;
                            if (!AutomatedTests.TestParameters.ContainsKey("test_os"))
                            {
                                for (int i = 0; i < NewVMWizard.TheVMWizard.TemplatesListBox.Items.Count; i++)
                                {
                                    if (NewVMWizard.TheVMWizard.TemplatesListBox.Items[i].ToString().StartsWith("Debian"))
                                    {
                                        NewVMWizard.TheVMWizard.TemplatesListBox.SelectedIndex = i;
                                        NewVMWizard.TheVMWizard.TemplatesListBox.Refresh();
                                        break;
                                    }
                                }

                            }
                            if (AutomatedTests.TestParameters.ContainsKey("test_os") &&
                                AutomatedTests.TestParameters.ContainsKey("os_iso"))
                            {
                                NewVMWizard.TheVMWizard.TemplatesListBox.SelectedItem = AutomatedTests.TestParameters["test_os"];
                                NewVMWizard.TheVMWizard.TemplatesListBox.Refresh();
                                log.Debug("AutomatedTests: Selected OS in the VM wizard is " + NewVMWizard.TheVMWizard.TemplatesListBox.SelectedItem.ToString());
                                // An os_iso value of none keeps the chosen template but leaves the
                                // ISO box unchanged.
                                if (!AutomatedTests.TestParameters["os_iso"].Equals("none"))
                                {
                                    NewVMWizard.TheVMWizard.IsoComboBox.Text = AutomatedTests.TestParameters["os_iso"];
                                    NewVMWizard.TheVMWizard.IsoComboBox.Refresh();
                                    log.Debug("AutomatedTests: Selected ISO in the VM wizard is " + NewVMWizard.TheVMWizard.IsoComboBox.Text);
                                }
                            }
                        }
                        else if (NewVMWizard.TheVMWizard._wizardProgress.Steps[WizardStep].Name.Equals("xenTabPageVMName"))
                        {
                            NewVMWizard.TheVMWizard.VmNameTextBox.Text = test_vm_name;
                            NewVMWizard.TheVMWizard.VmNameTextBox.Refresh();
                            NewVMWizard.TheVMWizard.DescriptionTextBox.Text = "Test VM created by Automated UI Test";
                            NewVMWizard.TheVMWizard.DescriptionTextBox.Refresh();
                            // WizardStep is advanced here and again after Next below, so the name
                            // page moves it by two while only one Next is clicked. Example: with
                            // the name page at index 1, the next tick sees WizardStep 3.
                            WizardStep++;
                        }
                        DoClick(NewVMWizard.TheVMWizard, "NextButton_Click");
                    }
                    WizardStep++;
                }
            }

            /// <summary>
            /// Checks the new VM wizard's step captions against AddVMWizardSteps, first the count
            /// and then each position. A testnumber parameter, when present, only changes the
            /// wording of the error.
            /// </summary>
            public static void TestNewVMWizardPaneList(Object sender, EventArgs args)
            {
                if (NewVMWizard.TheVMWizard == null)
                {
                    testPassed = false;
                    if (AutomatedTests.TestParameters.ContainsKey("testnumber"))
                        testError = "VM Wizard is not up. Was the environment incorrectly setup for this test?";
                    else
                        testError = "VM Wizard is not up!";
                    testStack.Pop();
                    return;
                }
                log.Debug("AutomatedTests: Checking panes of VM Wizard.");
                if (GenerateScreenCaps && !captureToFile(NewVMWizard.TheVMWizard, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                if (NewVMWizard.TheVMWizard._wizardProgress.Steps.Count != AddVMWizardSteps.Length)
                {
                    testPassed = false;
                    testError = "Incorrect number of panes in the Install VM wizard." +
                    " Expected - " + AddVMWizardSteps.Length + ", Actual - " +
                        NewVMWizard.TheVMWizard._wizardProgress.Steps.Count;
                }
                else
                {
                    int i;
                    for (i = 0; i < NewVMWizard.TheVMWizard._wizardProgress.Steps.Count; i++)
                    {
                        if (!AddVMWizardSteps[i].Equals(NewVMWizard.TheVMWizard._wizardProgress.Steps[i].Text))
                        {
                            testPassed = false;
                            testError = "Incorrect tab at index " + i +
                                " Expected - " + AddVMWizardSteps[i] +
                                ", Actual " + NewVMWizard.TheVMWizard._wizardProgress.Steps[i].Text;
                        }
                    }
                }
                testStack.Pop();
            }

            /// <summary>
            /// Requires a host or a pool to be selected; its prerequisite SelectHostNode supplies a
            /// host. testnumber again changes only the error wording.
            /// </summary>
            public static void TestLaunchNewVMWizard(Object sender, EventArgs args)
            {
                /// Launch the New VM wizard for the selected host or pool
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (xmo == null || !((xmo.ServerXenObject is Host) || (xmo.ServerXenObject is Pool)))
                {
                    testPassed = false;
                    if (AutomatedTests.TestParameters.ContainsKey("testnumber"))
                        testError = "No pool or host available. Was the environment incorrectly setup for this test?";
                    else
                        testError = "Did not find the server node at the expected location in the tree!";
                    testStack.Pop();
                    return;
                }
                DoClick(TheMainWindow, "NewVmToolStripMenuItem_Click");
                testStack.Pop();
            }
            
            /// <summary>
            /// Clicks the main window's checkForUpdatesToolStripMenuItem_Click handler and passes
            /// once the call returns. The outcome of that handler is not examined.
            /// </summary>
            public static void TestGetUpdates(Object sender, EventArgs args)
            {
                // Issue a check for updates
                DoClick(TheMainWindow, "checkForUpdatesToolStripMenuItem_Click");
                testStack.Pop();
            }

            public static void TestSelectHostNode(Object sender, EventArgs args)
            {
                /// Get the tree reference and check if there is at least one connection
                if (TheTree.Nodes[0].Nodes.Count < 1)
                {
                    testPassed = false;
                    testError = "Did not find the server node at the expected location in the tree!";
                    testStack.Pop();
                    return;
                }
                // Takes the first server under the root. For a pool, its first child (a host) is
                // selected instead, so tests that need a Host find one.
                TreeNode node = TheTree.Nodes[0].Nodes[0];
                if (TheMainWindow.GetXenModelObject(node).ServerXenObject is Pool)
                {
                    TheTree.SelectedNode = node.Nodes[0];
                }
                else
                {
                    TheTree.SelectedNode = node;
                }
                // Uses the same help check as the wizard tests, but a failure sets testError
                // directly, because this test ends on the same tick.
                SendKeys.SendWait("{F1}");
                Thread.Sleep(1000);
                String helpContext = "The Main Window - Host / Pool Selection";
                if (AutomatedTests.TheMainWindow.ExternalHelp != null)
                {
                    log.Debug("AutomatedTests: Launched context help for " + helpContext);
                    SendKeys.SendWait("%{F4}");
                    Thread.Sleep(500);
                }
                else
                {
                    log.Debug("AutomatedTests: Failed to launch context help for " + helpContext);
                    testPassed = false;
                    testError = "Failed to launch context help for " + helpContext;
                }
                testStack.Pop();
            }

            /// <summary>
            /// Walks the whole tree one tab per tick, opening F1 help for each tab. On its first
            /// tick it also checks the count and captions of the tabs shown for the selected node.
            /// The test stays active until the walk moves past the last node and the selection
            /// becomes null; help failures from all ticks are reported then.
            /// </summary>
            public static void TestTabLayoutCheck(Object sender, EventArgs args)
            {
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(TheTree.SelectedNode);
                if (testActive != null)
                {
                    // A null selection means the walk below has climbed past the last top-level
                    // node, and that ends the test.
                    if (TheTree.SelectedNode == null)
                    {
                        if (failedTabHelpContexts.Length > 0)
                        {
                            testPassed = false;
                            testError = "Failed to launch context help for " + failedTabHelpContexts;
                        }
                        testActive = null;
                        testStack.Pop();
                        return;
                    }
                }
                // Set on every call, so the test never ends on the tick that starts it. At least
                // one more tick is needed to see the null selection.
                testActive = "TabLayoutCheck";
                if (GenerateScreenCaps && !captureToFile(TheMainWindow, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                // DebugTab is 0 only on the very first call and 1 or more afterwards. The tab
                // count and captions are therefore checked for the node selected at the start, the
                // root after SelectRootNode, and not for later nodes.
                if (DebugTab == 0)
                {
                    String[] tabs = null;
                    // The expected captions depend on the model object behind the selection. No
                    // object, as for the root, uses toplevelTabs, and a VM is matched against
                    // templateTabs.
                    if (xmo == null)
                    {
                        tabs = toplevelTabs;
                    }
                    else if (xmo.ServerXenObject is Host)
                    {
                        tabs = hostTabs;
                    }
                    else if (xmo.ServerXenObject is VM)
                    {
                        tabs = templateTabs;
                    }
                    else if (xmo.ServerXenObject is SR)
                    {
                        tabs = storageTabs;
                    }
                    else if (xmo.ServerXenObject is Pool)
                    {
                        tabs = poolTabs;
                    }
                    // With no model object and no children under TopNode, one tab fewer is
                    // expected. Example: an empty root expects 1 of the 2 top-level captions, so
                    // only Home is compared.
                    if (TheTabs.Controls.Count !=
                        ((xmo == null && TheTree.TopNode.Nodes.Count == 0) ? tabs.Length - 1 : tabs.Length))
                    {
                        testModule = "TabCount";
                        testPassed = false;
                        testError = "Incorrect count of tabs in the main page for [" + TheTree.SelectedNode.FullPath +
                            "]! Expected: " + ((xmo == null && TheTree.Nodes.Count == 1) ? tabs.Length - 1 : tabs.Length) +
                            " - Actual : " + TheTabs.Controls.Count;
                        testActive = null;
                        testStack.Pop();
                        return;
                    }
                    int i = 0;
                    for (; i < ((xmo == null && TheTree.TopNode.Nodes.Count == 0) ? tabs.Length - 1 : tabs.Length); i++)
                    {
                        // The loop stops at the first caption that differs, which leaves i at that
                        // index for the message below.
                        if (!tabs[i].Equals(TheTabs.Controls[i].Text))
                        {
                            testPassed = false;
                            break;
                        }
                    }
                    if (!testPassed)
                    {
                        testModule = "TabList";
                        testError = "Incorrect tab names in the main page for [" + TheTree.SelectedNode.FullPath + "]! Expected : " + tabs[i] + " - Actual : " + TheTabs.Controls[i].Text;
                        if (failedTabHelpContexts.Length > 0)
                            testError += "\\n Failed to launch context help for " + failedTabHelpContexts;
                        testActive = null;
                        testStack.Pop();
                        return;
                    }
                    if (testPassed)
                        logMessage = "The count and list of tabs were checked as part of this test and found to be as expected.";
                }
                // Once every tab of the current node has been shown, the selection moves on in
                // pre-order: to the first child if there is one, else to the next sibling, else up
                // through the parents until one has a next sibling. Climbing above a top-level
                // node with no next sibling sets the selection to null, which ends the test on the
                // next tick.
                if (DebugTab >= TheTabs.Controls.Count)
                {
                    if (TheTree == null || TheTree.SelectedNode == null) return;
                    if (TheTree.SelectedNode.FirstNode != null)
                    {
                        TheTree.SelectedNode = TheTree.SelectedNode.FirstNode;
                        // DebugTab restarts at 1 because tab 0 is selected later in this same
                        // tick.
                        DebugTab = 1;
                    }
                    else
                    {
                        while (true)
                        {
                            if (TheTree == null || TheTree.SelectedNode == null)
                                break;
                            if (TheTree.SelectedNode.NextNode != null)
                            {
                                TheTree.SelectedNode = TheTree.SelectedNode.NextNode;
                                break;
                            }
                            else
                                TheTree.SelectedNode = TheTree.SelectedNode.Parent;
                        }
                        DebugTab = 1;
                    }
                    TheTabs.SelectedTab = TheTabs.Controls[0] as TabPage;
                }
                else
                {
                    // Each tick opens help for the tab currently on screen, then selects the tab
                    // at DebugTab and advances DebugTab. Help for a tab is therefore opened on the
                    // tick after it was selected.
                    SendKeys.SendWait("{F1}");
                    Thread.Sleep(1000);
                    String helpContext = "The Main Window - " + TheTree.SelectedNode.Text + " Tab: " + TheTabs.SelectedTab.Text;
                    if (AutomatedTests.TheMainWindow.ExternalHelp != null)
                    {
                        log.Debug("AutomatedTests: Launched context help for " + helpContext);
                        SendKeys.SendWait("%{F4}");
                        Thread.Sleep(500);
                    }
                    else
                    {
                        log.Debug("AutomatedTests: Failed to launch context help for " + helpContext);
                        testPassed = false;
                        // Failures accumulate over the whole walk and are reported on the final
                        // tick, because testPassed is reset on every tick.
                        failedTabHelpContexts += ", " + helpContext;
                    }
                    int tempTab = DebugTab++;
                    testModule = (tempTab).ToString();
                    TheTabs.SelectedTab = TheTabs.Controls[tempTab] as TabPage;
                }
                // The result's module becomes the current node's text in parentheses, replacing
                // the tab index set just above.
                if (TheTree.SelectedNode != null)
                {
                    testModule = "(" + TheTree.SelectedNode.Text + ")";
                }
            }

            /// <summary>
            /// Closes the window opened by LaunchHelpDialog, found through the static
            /// TheAboutWindow reference. The test fails when that reference is null.
            /// </summary>
            public static void TestCloseHelpDialog(Object sender, EventArgs args)
            {
                if (AboutWindow.TheAboutWindow != null)
                {
                    if (GenerateScreenCaps && !captureToFile(AboutWindow.TheAboutWindow, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    AboutWindow.TheAboutWindow.Close();
                }
                else
                {
                    testPassed = false;
                    testError = "Help About dialog is not up!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Clicks the handler named in the call on the main window and pops at once. A window
            /// that never opened shows up as a failure in CloseHelpDialog, which depends on this
            /// test.
            /// </summary>
            public static void TestLaunchHelpDialog(Object sender, EventArgs args)
            {
                DoClick(TheMainWindow, "aboutRennoLioAdminToolStripMenuItem_Click");
                testStack.Pop();
            }

            /// <summary>
            /// Serves both CancelAddServerDialog and CloseAddServerDialog. It closes the add-server
            /// dialog when the static reference is set and fails the test when it is not.
            /// </summary>
            public static void TestCloseAddServerDialog(Object sender, EventArgs args)
            {
                if (AddServerDialog.TheAddServerDialog != null)
                {
                    AddServerDialog.TheAddServerDialog.Close();
                }
                else
                {
                    testPassed = false;
                    testError = "Add Server dialog is not up!";
                }
                testStack.Pop();
            }

            /// <summary>
            /// Fills the add-server dialog from the host and username parameters, with the username
            /// falling back to root, and the password parameter. It then presses Add and waits up
            /// to 60000 / 6000 = 10 ticks for the tree's node count to grow. A save-session dialog
            /// that appears while waiting is closed on the polling tick that finds it.
            /// </summary>
            public static void TestAddServer(Object sender, EventArgs args)
            {
                long MAX_WAIT_MS = 60000L;
                if (testActive != null && testActive.Equals("AddServer"))
                {
                    if (SaveSessionDialog.TheSaveSessionDialog != null)
                    {
                        if (GenerateScreenCaps && !captureToFile(SaveSessionDialog.TheSaveSessionDialog, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                        {
                            log.Debug("AutomatedTests: Could not write screen capture info");
                        }
                        SaveSessionDialog.TheSaveSessionDialog.Close();
                    }
                    // Any growth in the total node count counts as the server having connected. No
                    // particular node is looked up.
                    if (TheTree.GetNodeCount(true) > (int)oldState)
                    {
                        testActive = null;
                        loop_count = 0;
                        oldState = null;
                        testStack.Pop();
                        return;
                    }
                    if (loop_count >= Math.Ceiling((double)MAX_WAIT_MS / TimerTickInterval))
                    {
                        testActive = null;
                        testPassed = false;
                        testError = "Test timed out. Continuing after " + loop_count + " loops.";
                        log.Debug("AutomatedTests: Test timed out. Continuing after " + loop_count + " loops.");
                        loop_count = 0;
                        oldState = null;
                        testStack.Pop();
                        return;
                    }
                    loop_count++;
                    log.Debug("AutomatedTests: Test " + testInProgress + " not complete...looping " + loop_count);
                    // The explicit return keeps polling ticks away from the form-filling code
                    // below.
                    return;
                }
                if (GenerateScreenCaps && !captureToFile(AddServerDialog.TheAddServerDialog, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                String host = null;
                if (TestParameters.ContainsKey("host") && TestParameters["host"] != null)
                {
                    host = TestParameters["host"];
                    testModule = "(" + host + ")";
                    ((ComboBox)GetField(AddServerDialog.TheAddServerDialog, "ServerNameComboBox")).Text = host;
                    ((TextBox)GetField(AddServerDialog.TheAddServerDialog, "UsernameTextBox")).Text =
                        AutomatedTests.TestParameters.ContainsKey("username") ? AutomatedTests.TestParameters["username"] : "root";
                    ((TextBox)GetField(AddServerDialog.TheAddServerDialog, "PasswordTextBox")).Text =
                        AutomatedTests.TestParameters.ContainsKey("password") ? AutomatedTests.TestParameters["password"] : "password";
                    // The node count is taken just before the click, so nodes added from then on
                    // count as the new server.
                    oldState = TheTree.GetNodeCount(true);
                    testActive = "AddServer";
                    // DialogResult is set to OK before the handler runs. For a form shown with
                    // ShowDialog, setting DialogResult also closes it once control returns to its
                    // message loop.
                    AddServerDialog.TheAddServerDialog.DialogResult = DialogResult.OK;
                    DoClick(AddServerDialog.TheAddServerDialog, "AddButton_Click");
                }
            }

            public static void TestLaunchAddServerDialog(Object sender, EventArgs args)
            {
                testStack.Pop(); //Pop this to avoid a dependency loop
                // Check if Add Server dialog invocation works
                try
                {
                    // The result is recorded here, before the click, so RunDebugTests finds the
                    // name in TestResults and writes no result line for it. If the click does not
                    // return until the dialog closes, ticks arriving meanwhile already see this
                    // prerequisite satisfied and run the dependent test, which fills in and
                    // submits the dialog.
                    TestResults.Add("LaunchAddServerDialog", true);
                    DoClick(AutomatedTests.TheMainWindow, "addServerToolStripMenuItem_Click");
                }
                catch
                {
                    // A click that throws turns the stored result to false. That still satisfies
                    // the dependency check, which only asks whether a result exists.
                    TestResults["LaunchAddServerDialog"] = false;
                }
            }

            public static void TestCloseTipOfTheDayDialog(Object sender, EventArgs args)
            {
                if (TipOfTheDay.TheTipOfTheDay != null)
                {
                    // A tip window that is not open is not a failure; the test passes either way.
                    if(GenerateScreenCaps && !captureToFile(TipOfTheDay.TheTipOfTheDay, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    TipOfTheDay.TheTipOfTheDay.Close();
                }
                testStack.Pop();
            }

            public static void TestSelectRootNode(Object sender, EventArgs args)
            {
                if (TheTree.Nodes.Count == 0)
                {
                    testPassed = false;
                    testError = "No nodes in the tree!";
                    testStack.Pop();
                    return;
                }
                /// Selecting the root node ensures that no host/vm/sr windows that
                /// have been opened prior to the test, get activated
                TheTree.SelectedNode = TheTree.Nodes[0];
                if (GenerateScreenCaps && !captureToFile(TheMainWindow, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                {
                    log.Debug("AutomatedTests: Could not write screen capture info");
                }
                // A failed help check fails this test on the same tick, because the test pops
                // before returning.
                SendKeys.SendWait("{F1}");
                Thread.Sleep(1000);
                String helpContext = "The Main Window - Overview Selection";
                if (AutomatedTests.TheMainWindow.ExternalHelp != null)
                {
                    log.Debug("AutomatedTests: Launched context help for " + helpContext);
                    log.Debug("AutomatedTests: Application Windows " + Application.OpenForms.Count);
                    SendKeys.SendWait("%{F4}");
                    Thread.Sleep(500);
                }
                else
                {
                    log.Debug("AutomatedTests: Failed to launch context help for " + helpContext);
                    testPassed = false;
                    testError = "Failed to launch context help for " + helpContext;
                }
                testStack.Pop();
            }

            public static void TestCloseInitialSessionDialog(Object sender, EventArgs args)
            {
                // Cancels the load-session dialog if it is open; with none open the test still
                // passes. Either way the tree is refreshed before InitialRootNodeSelection selects
                // the root.
                if (LoadSessionDialog.TheLoadSessionDialog != null)
                {
                    if (GenerateScreenCaps && !captureToFile(LoadSessionDialog.TheLoadSessionDialog, "UITest_ScreenCap_" + ImageCounter + ".bmp"))
                    {
                        log.Debug("AutomatedTests: Could not write screen capture info");
                    }
                    LoadSessionDialog.TheLoadSessionDialog.CancelButton.PerformClick();
                }
                TheTree.Refresh();
                testStack.Pop();
            }
            
            /// <summary>
            /// Starts an export and returns. The test stays active until the first tick that finds
            /// the export completed hands it to action_Completed, which clears testActive and pops
            /// it; every tick before that returns at once and writes nothing. There is no timeout.
            /// </summary>
            public static void TestExportVM(Object sender, EventArgs args)
            {
                if (testActive != null)
                {
                    if (activeAction.IsCompleted)
                        action_Completed(activeAction, EventArgs.Empty);
                    return;
                }
            
                testActive = "ExportVM";

                // Unlike AutoExportVM, this test has no defaults. Both vm and filename must be
                // given, or the test fails at once and clears testActive.
                if (!AutomatedTests.TestParameters.ContainsKey("vm") ||
                    !AutomatedTests.TestParameters.ContainsKey("filename"))
                {
                    testPassed = false;
                    testError = "VM and filename not specified";
                    testActive = null;
                    testStack.Pop();
                    return;
                }

                
                String vmname = AutomatedTests.TestParameters["vm"];
                TreeNode vmnode = findNodeWithName(vmname);
                IXenModelObject xmo = TheMainWindow.GetXenModelObject(vmnode);
                if (xmo == null || !(xmo.ServerXenObject is VM))
                {
                    testPassed = false;
                    testError = "Could not find VM to export";
                    testActive = null;
                    testStack.Pop();
                    return;
                }

                XenModelObject<VM> vm = (XenModelObject<VM>)xmo;
                // Sparse export (last argument true). It is kept in activeAction so the polling
                // ticks can see its completion.
                activeAction = new ExportVmAction(vm.Connection, null, vm, AutomatedTests.TestParameters["filename"], true);
                activeAction.RunAsync();
            }

            /// <summary>
            /// Runs on the tick that finds the export finished. It pops the stack and clears
            /// testActive, so the result, with what is set here, is written at the end of that tick.
            /// </summary>
            private static void action_Completed(object sender, EventArgs e)
            {
                AsyncAction action = (AsyncAction)sender;
                if (!action.Succeeded)
                {
                    testPassed = false;
                    // When the action has no exception, the error text is the fixed string Null
                    // exception.
                    testError = action.Exception == null ? "Null exception" : action.Exception.ToString();
                }
                testActive = null;
                activeAction = null;
                testStack.Pop();
            }

            /// <summary>
            /// Ends the run. Its result is written here rather than by RunDebugTests, because
            /// Environment.Exit does not return and the tick would never reach its own write. The
            /// footer then closes the XML that the header opened.
            /// </summary>
            public static void TestExitApplication(Object sender, EventArgs args)
            {
                log.Info("AutomatedTests: Completed tests on " + DateTime.Now.ToString());
                logMessage = "This test should be used to clean stuff up before quitting.";
                testStack.Pop();
                ((System.Windows.Forms.Timer)sender).Stop();
                writeResultToFile();
                File.AppendAllText(RESULTSFILE, xmlFooter, Encoding.UTF8);
                // The process exits with code 0 whatever the test results were.
                Environment.Exit(0); // This test needs to always run last
            }

        } // Class TestProvider
        // Test Data Locals
        static String testInProgress = "";
        /// <summary>
        /// Name of a test that spans several ticks, or null. While it is set, RunDebugTests skips
        /// prerequisite resolution and result writing and calls the same executor again. Each
        /// multi-tick test clears it on the paths where it pops itself.
        /// </summary>
        static String testActive = null;
        /// <summary>
        /// Counts the polling ticks of whichever test is active. All tests share it, so each resets
        /// it to 0 when it ends. Timeouts compare it with Math.Ceiling(MAX_WAIT_MS /
        /// TimerTickInterval).
        /// </summary>
        static int loop_count = 0;
        
        /// <summary>
        /// A count captured when a test starts, boxed as an object. It holds the tree's node count
        /// for AddServer, CreateVM and AutoImportVM, or the SR list size for CreateSR. Readers
        /// unbox it with (int), which throws if it is null.
        /// </summary>
        static Object oldState = null;
        
        // SR Type
        static Object testContext = null;
        /// <summary>
        /// Number used in the next screenshot file name, UITest_ScreenCap_ followed by this number
        /// and .bmp. It rises only when a capture is saved.
        /// </summary>
        static int ImageCounter = 0;

        // Generate ScreenCaps
        static Boolean GenerateScreenCaps = false;
        /// <summary>
        /// Set when a wizard test presses Finish. CreateSR uses it to switch from paging to
        /// checking the SR list, and AutoImportVM starts its timeout only once it is set.
        /// </summary>
        static Boolean WizardCompleted = false;

        // Tab Debugging - runs the tabs in a loop
        private static int DebugTab = 0;
        /// <summary>
        /// Index of the wizard page that the active wizard test handles next. CreateVM, CreateSR
        /// and AutoImportVM share it, and it indexes both the live step list and the
        /// expected-caption arrays.
        /// </summary>
        private static int WizardStep = 0;

        /// <summary>
        /// Name that CreateVM gives the VM and that the power-state tests and UninstallVM look up.
        /// AutoExportVM uses it as the vm parameter when none is given.
        /// </summary>
        private static String test_vm_name = "AutoTestVM";
        /// <summary>
        /// With a leading backslash and no drive letter, this path points at the root of the
        /// current drive.
        /// </summary>
        private static String test_export_filename = "\\TestExport.xva";

        // UI Test Data - validates whether the views and pages contain the correct number and features
        private static String[] toplevelTabs = { "Home", "Logs" };
        /// <summary>
        /// Expected captions, in order, of the main tab control for each kind of selection.
        /// TabLayoutCheck compares them by position with the tab pages.
        /// </summary>
        private static String[] poolTabs = { "Overview", "Performance", "Logs" };
        private static String[] hostTabs = { "Overview", "General", "CPU & Memory", "Storage", "Network", "NICs", "Console", "Performance", "Logs" };
        private static String[] vmTabs = { "Overview", "CPU & Memory", "Storage", "Network", "Console", "Performance", "Logs" };
        private static String[] templateTabs = { "Overview", "CPU & Memory", "Storage", "Network", "Logs" };
        private static String[] storageTabs = { "Overview", "General", "Storage", "Logs" };

        /// <summary>
        /// Expected wizard captions. The pane-list tests compare against them, and CreateVM and
        /// CreateSR index them by WizardStep to name help contexts.
        /// </summary>
        private static String[] AddVMWizardSteps = { "Template", "Name", "Location", "CPU & Memory", "Virtual Disks", "Virtual Interfaces", "Finish" };
        private static String[] AddSRWizardSteps = { "Type", "Location", "Finish" };
        private static String[] ImportVMWizardSteps = { "File", "Home Server", "Storage", "Finish" };

        // Test Reporting Locals
        internal static log4net.ILog log = null;
        /// <summary>
        /// The top entry is the test to run or resume. Executors pop themselves; RunDebugTests and
        /// ConfigureTestSuite only push.
        /// </summary>
        internal static Stack<String> testStack = null;

        /// <summary>
        /// These three are refreshed on every tick in RunDebugTests, and the tests read them
        /// instead of fetching the window themselves.
        /// </summary>
        internal static MainWindow TheMainWindow = null;
        internal static TreeView TheTree = null;
        internal static TabControl TheTabs = null;

        /// <summary>
        /// Extra label written in parentheses after the test name in the results file. It is reset
        /// to null on every tick.
        /// </summary>
        internal static String testModule = null;
        /// <summary>
        /// Text written in the log element of a passing test. It is reset to empty on every tick.
        /// </summary>
        internal static String logMessage = "";
        /// <summary>
        /// Reset to true on every tick, so a test fails only if it sets this to false on the tick
        /// it ends.
        /// </summary>
        internal static Boolean testPassed = true;
        internal static String testError = "";
        internal static Exception testException = null;

        /// <summary>
        /// Test Parameters - used to override test defaults/environment settings to test 
        /// features that need things set up a certain way.
        /// </summary>
        public static Dictionary<String, String> TestParameters = new Dictionary<string, string>();
        /// <summary>
        /// Closes the group and results elements that xmlHeader leaves open.
        /// </summary>
        public static String xmlFooter = "</group>\n</results>";
        public static String xmlHeader = null;

        /// If true, only the test pointed to by the testname attribute is run
        public static Boolean enableSelectiveTesting = true;

        private static String[] TestCollection = null;
        private static Dictionary<String, String> TestExecutors = null;
        private static Dictionary<String, String[]> TestDependencies = null;
        /// <summary>
        /// Pass or fail for each finished test name, used as the set of satisfied prerequisites. A
        /// name found here is not pushed again until the test that listed it finishes and removes
        /// it.
        /// </summary>
        private static Dictionary<String, Boolean> TestResults = null;
        /// <summary>
        /// Timer interval in milliseconds and the divisor of every MAX_WAIT_MS timeout. Changing it
        /// changes the tick counts but not the time limits, except for CreateSR's fixed 30 ticks,
        /// whose duration scales with it.
        /// </summary>
        private static int TimerTickInterval = 6000;
        /// <summary>
        /// Public and non-public instance members, used by GetField, SetProp and DoClick to reach
        /// private controls and event handlers.
        /// </summary>
        private static BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
        /// <summary>
        /// Export action started by TestAutoExportVM or TestExportVM. It must be cleared on every
        /// exit path, because the next polling tick uses it to decide whether to keep waiting.
        /// </summary>
        public static AsyncAction activeAction = null;
        
        /// <summary>
        /// Help pages that failed to open, collected across the ticks of CreateVM or CreateSR and
        /// emptied when either starts.
        /// </summary>
        private static String failedContextList = "";

        /// <summary>
        /// Collected across all ticks of TabLayoutCheck, like failedContextList in the wizard
        /// tests. It is never cleared, so entries stay for the whole run.
        /// </summary>
        private static String failedTabHelpContexts = "";
    }
}
