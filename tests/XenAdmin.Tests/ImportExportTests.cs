/*
 * Runs VM export and import actions, the import wizard's path picker and the affinity picker
 * against the test host and pool. The round trip exports a freshly cloned VM to a temp file,
 * destroys the VM, imports the file onto a user SR and reads the result back through a separate
 * session rather than the connection cache. A second test feeds import a file that is not an
 * export and checks that no VM appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Wizards;
using XenAdmin.Wizards.NewVMWizard_Pages;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class ImportExportTests
    {
        /// <summary>
        /// Starts the action and waits until it completes, whether or not it succeeded; callers
        /// check Succeeded.
        /// </summary>
        private static void RunAndWait(AsyncAction action)
        {
            action.RunAsync();
            TestServer.WaitUntil(() => action.IsCompleted);
        }

        [Fact]
        public void ExportedVmComesBackRunningWithItsDisks()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            Session session = connection.NewSession();
            // The Guid makes the name unique, so Single later finds only the re-imported VM even
            // if earlier runs left VMs behind.
            string name = "export test " + Guid.NewGuid();
            string template = VM.get_all_records(session).First(kv => kv.Value.name_label.StartsWith("Windows Server")).Key;
            XenRef<VM> vmRef = VM.clone(session, template, name);
            TestServer.WaitUntil(() => connection.Resolve(vmRef) != null);
            // GetTempFileName creates an empty file at that path, which the export then writes
            // into.
            string path = Path.GetTempFileName();

            RunAndWait(new ExportVmAction(connection, null, connection.Resolve(vmRef), path, true));
            // The original is destroyed before import so the imported VM is the only one with this
            // name.
            VM.destroy(session, vmRef);
            XenModelObject<SR> sr = connection.XenModelObjectCollection.SR.Values.First(s => s.Server.content_type == "user");
            ImportVmAction import = new ImportVmAction(connection, null, path, sr, true);
            RunAndWait(import);

            Assert.True(import.Succeeded);
            // Reads records straight from the server through the session, not from the
            // connection's cache.
            VM back = VM.get_all_records(session).Values.Single(v => v.name_label == name);
            Assert.Equal(vm_power_state.Running, back.power_state);
            Assert.Equal("dc", back.HVM_boot_params["order"]);
            // At least one disk VBD must have its VDI on the chosen SR, matched by opaque
            // reference.
            Assert.Contains(back.VBDs, b => VBD.get_record(session, b).type == vbd_type.Disk
                && VDI.get_record(session, VBD.get_record(session, b).VDI).SR.ServerOpaqueRef == sr.ServerOpaqueRef);
            File.Delete(path);
            connection.Disconnect();
        }

        [Fact]
        public void ImportOfAFileThatIsNotAnExportFailsAndAddsNoVm()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            Session session = connection.NewSession();
            string path = Path.GetTempFileName();
            // Plain text, so the import has a file that exists but is not an export.
            File.WriteAllText(path, "not an export");
            int before = VM.get_all_records(session).Count;

            ImportVmAction import = new ImportVmAction(connection, null, path, null, true);
            RunAndWait(import);

            Assert.False(import.Succeeded);
            // The failed action's description is expected to name the file path.
            Assert.Contains(path, import.Description);
            // The VM count read before the import must be unchanged, so a failed import leaves no
            // partial VM.
            Assert.Equal(before, VM.get_all_records(session).Count);
            File.Delete(path);
            connection.Disconnect();
        }

        [Fact]
        public void PathPickerAcceptsOnlyAnExistingFile()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            string path = Path.GetTempFileName();
            using (ImportVMWizard wizard = new ImportVMWizard(connection, false))
            {
                // Both an empty path and the path of a file that does not exist must be rejected,
                // and Next stays disabled while the path is invalid.
                wizard.pathPicker.PathTextBox.Text = "";
                Assert.False(wizard.pathPicker.ValidPath());
                wizard.pathPicker.PathTextBox.Text = path + ".missing";
                Assert.False(wizard.pathPicker.ValidPath());
                Assert.False(wizard.buttonNext.Enabled);
                wizard.pathPicker.PathTextBox.Text = path;
                Assert.True(wizard.pathPicker.ValidPath());
                Assert.True(wizard.buttonNext.Enabled);
                // A layout check: the start-on-finish checkbox must not overlap the
                // textBoxComplete control on the same parent.
                Assert.False(wizard.startVmOnFinish.Bounds.IntersectsWith(wizard.startVmOnFinish.Parent.Controls["textBoxComplete"].Bounds));
            }
            File.Delete(path);
            connection.Disconnect();
        }

        [Fact]
        public void AffinityPickerOffersDynamicPlacementOnlyWithSharedStorage()
        {
            XenConnection pool = TestServer.Connect(TestServer.Pool);
            using (AffinityPicker picker = new AffinityPicker(pool))
                Assert.True(picker.Controls["ChooseServerDynamicallyRadioButton"].Enabled);
            pool.Disconnect();

            XenConnection host = TestServer.Connect(TestServer.Host);
            using (AffinityPicker picker = new AffinityPicker(host))
            {
                // On the single host it is disabled, and the picker's affinity is the same
                // instance as the first cached host.
                Assert.False(picker.Controls["ChooseServerDynamicallyRadioButton"].Enabled);
                Assert.Same(host.XenModelObjectCollection.Host.Values.First(), picker.Affinity);
            }
            host.Disconnect();
        }
    }
}
