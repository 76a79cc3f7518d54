/*
 * Drives VM power, save, uninstall, copy and history-list behaviour against a test server, and
 * checks each effect by waiting for the connection's cached objects to change. Each test makes its
 * VM by cloning a template through a short-lived session, then waits until the connection resolves
 * the new reference, so later steps work on a cached object. Actions run asynchronously: Run only
 * waits for IsCompleted, and callers assert success themselves before polling server-side state,
 * because the cache can lag behind the action. The uninstall and logs tests go through the confirm
 * dialog and the main window, reaching a private click handler by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Dialogs;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class ActionTests
    {
        /// <summary>
        /// A new halted VM cloned from the Debian template, once the connection has it.
        /// </summary>
        private static XenModelObject<VM> NewVM(XenConnection connection, string name)
        {
            Session session = connection.NewSession();
            // First throws if no template with that name prefix exists on the server, so the test
            // fails here rather than later.
            var template = VM.get_all_records(session).First(p => p.Value.is_a_template && p.Value.name_label.StartsWith("Debian"));
            // The clone returns a reference at once, but the connection's cache only learns of the
            // new VM later, which is why the method waits below.
            XenRef<VM> r = VM.clone(session, template.Key, name);
            session.logout();
            XenModelObject<VM> vm = null;
            // Assigning inside the lambda keeps the object from the successful poll, so it is
            // returned without resolving a second time.
            TestServer.WaitUntil(() => (vm = connection.Resolve(r)) != null);
            return vm;
        }

        /// <summary>
        /// Does not check the outcome; a failed action also counts as completed, and each caller
        /// asserts Succeeded or inspects Exception.
        /// </summary>
        private static void Run(AsyncAction action)
        {
            action.RunAsync();
            TestServer.WaitUntil(() => action.IsCompleted);
        }

        /// <summary>
        /// Runs one power action, fails with the action's exception message if it did not succeed,
        /// then waits for the cached power state, since the action finishing and the state change
        /// reaching the cache are separate events.
        /// </summary>
        private static void RunTo(VmActionKind kind, XenModelObject<VM> vm, vm_power_state state)
        {
            VmAction action = new VmAction(vm.Connection, kind, vm, null, null);
            Run(action);
            Assert.True(action.Succeeded, action.Exception == null ? "" : action.Exception.Message);
            TestServer.WaitUntil(() => vm.Server.power_state == state);
        }

        [Fact]
        public void VmActionTakesAVMThroughItsPowerStatesAndReportsARefusal()
        {
            XenModelObject<VM> vm = NewVM(TestServer.Connect(TestServer.Host), "power test");
            RunTo(VmActionKind.Start, vm, vm_power_state.Running);
            RunTo(VmActionKind.Suspend, vm, vm_power_state.Suspended);
            RunTo(VmActionKind.Resume, vm, vm_power_state.Running);

            // Starting a VM that is already running is refused by the server; the action records
            // the Failure instead of throwing it to the caller.
            VmAction refused = new VmAction(vm.Connection, VmActionKind.Start, vm, null, null);
            Run(refused);
            Assert.False(refused.Succeeded);
            // IsType also checks the exception is exactly Failure, and the first ErrorDescription
            // entry carries the error code.
            Assert.Equal("VM_BAD_POWER_STATE", Assert.IsType<Failure>(refused.Exception).ErrorDescription[0]);

            // Leaves the VM halted; it is not destroyed.
            RunTo(VmActionKind.CleanShutdown, vm, vm_power_state.Halted);
        }

        [Fact]
        public void SaveChangesActionWritesARenameThatComesBackThroughTheConnection()
        {
            XenModelObject<VM> vm = NewVM(TestServer.Connect(TestServer.Host), "before rename");
            // Edits go on the Local copy; the action writes them to the server, and the wait below
            // checks they arrive back in the Server copy.
            vm.Local.name_label = "after rename";
            SaveChangesAction action = new SaveChangesAction(vm.Connection, new IXenModelObject[] { vm });
            Run(action);
            Assert.True(action.Succeeded);
            TestServer.WaitUntil(() => vm.Server.name_label == "after rename");
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UninstallDestroysTheVMAndItsDisksOnlyWhenTicked(bool deleteDisks)
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            XenModelObject<VM> vm = NewVM(connection, "uninstall test");
            // Collects only disk-type VBDs' VDI references, leaving CD drives out, before the
            // uninstall removes the VM record that lists them.
            var disks = connection.ResolveAll(vm.Server.VBDs).Where(b => b.Server.type == vbd_type.Disk)
                .Select(b => b.Server.VDI).ToList();
            // Without at least one disk, the All check at the end would pass trivially.
            Assert.NotEmpty(disks);

            ConfirmVMDeleteDialog dialog = new ConfirmVMDeleteDialog(vm);
            dialog.Show();
            // Showing the dialog registers it in the static TheConfirmVMDeleteDialog; the Null
            // check after the click shows that the Continue handler clears it.
            Assert.Same(dialog, ConfirmVMDeleteDialog.TheConfirmVMDeleteDialog);
            dialog.DeleteDisksCheckBox.Checked = deleteDisks;
            typeof(ConfirmVMDeleteDialog).GetMethod("ContinueButton_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(dialog, new object[] { null, null });
            Assert.Null(ConfirmVMDeleteDialog.TheConfirmVMDeleteDialog);

            // The reference is built from the opaque ref string now, while the VM is still cached,
            // so it can be polled after the VM is gone.
            XenRef<VM> vmRef = new XenRef<VM>(vm.ServerOpaqueRef);
            TestServer.WaitUntil(() => connection.Resolve(vmRef) == null);
            // Compares two booleans per disk: with deleteDisks true every VDI must vanish from the
            // cache, and with false every VDI must still resolve.
            TestServer.WaitUntil(() => disks.All(d => (connection.Resolve(d) == null) == deleteDisks));
        }

        [Fact]
        public void CopyPutsTheCopyAndItsDisksOnTheTargetSR()
        {
            XenConnection connection = TestServer.Connect(TestServer.Pool);
            XenModelObject<VM> vm = NewVM(connection, "copy test");
            // Picks the first non-shared SR whose content type is user; First throws if the pool
            // has none.
            XenModelObject<SR> target = connection.XenModelObjectCollection.SR.Values
                .First(s => s.Server.content_type == "user" && !s.Server.shared);

            VmAction action = new VmAction(connection, VmActionKind.Copy, vm, null, target);
            Run(action);
            Assert.True(action.Succeeded);

            // The copy's reference is not returned to the test, so it is found by the name the
            // format string gives, built from the original name.
            string name = string.Format(ConnectionErrorMessages.ACTION_TEMPLATE_CLONE_NEW_NAME, "copy test");
            XenModelObject<VM> copy = null;
            TestServer.WaitUntil(() => (copy = connection.XenModelObjectCollection.VM.Values.FirstOrDefault(v => v.Server.name_label == name)) != null);
            // The Count check keeps All from passing on an empty VBD list before the copy's disks
            // appear; each disk's VDI must resolve and sit on the target SR.
            TestServer.WaitUntil(() => copy.Server.VBDs.Count > 0 && connection.ResolveAll(copy.Server.VBDs)
                .Where(b => b.Server.type == vbd_type.Disk)
                .All(b => connection.Resolve(b.Server.VDI) != null && connection.Resolve(b.Server.VDI).Server.SR.Equals(new XenRef<SR>(target))));
        }

        [Fact]
        public void LogsTabListsActionsNewestFirstAndTheHistorySwitchShowsIt()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            XenModelObject<VM> vm = NewVM(connection, "logs test");
            using (MainWindow window = new MainWindow())
            {
                window.AddConnection(connection);
                try
                {
                    // With the switch allowed, the successful start below moves the selected tab
                    // to the history page.
                    window.AllowHistorySwitch = true;
                    VmAction start = new VmAction(vm.Connection, VmActionKind.Start, vm, null, null);
                    Run(start);
                    Assert.Same(window.TabPageHistory, window.TheTabControl.SelectedTab);

                    // Home is reselected so that the refused start can be shown to leave the
                    // selected tab unchanged.
                    window.TheTabControl.SelectedTab = window.TabPageHome;
                    VmAction refused = new VmAction(vm.Connection, VmActionKind.Start, vm, null, null);
                    Run(refused);
                    Assert.Same(window.TabPageHome, window.TheTabControl.SelectedTab);

                    // Rows are tagged with their action objects; Single also requires exactly one
                    // row per action.
                    var rows = window.historyPanel.HistoryListView.Items.Cast<ListViewItem>().ToList();
                    ListViewItem newest = rows.Single(r => r.Tag == refused);
                    ListViewItem older = rows.Single(r => r.Tag == start);
                    // A lower index means nearer the top, so the later, refused action must come
                    // before the start.
                    Assert.True(rows.IndexOf(newest) < rows.IndexOf(older));
                    // Column 0 holds the title, column 1 the description and column 2 the status
                    // text.
                    Assert.Equal(refused.Title, newest.SubItems[0].Text);
                    Assert.Equal(ConnectionErrorMessages.LABEL_FAILED, newest.SubItems[2].Text);
                    Assert.Equal(start.Description, older.SubItems[1].Text);
                    Assert.Equal(ConnectionErrorMessages.HISTORY_DONE, older.SubItems[2].Text);
                }
                finally
                {
                    // Clears the global connection list that AddConnection filled, so later tests
                    // that read Program.Globals start empty.
                    Program.Globals.XenConnections.Clear();
                }
            }
        }
    }
}
