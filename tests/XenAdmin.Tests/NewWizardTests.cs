/*
 * Walks the New VM and New SR wizards by setting their controls and clicking their buttons, then
 * checks what the server holds through fresh sessions rather than the connection cache. The VM
 * test cleans up in finally, shutting down the created VM and destroying its disk VDIs and then
 * the VM itself. The SR tests capture the action a wizard starts through the static
 * AsyncAction.NewAction event, detach the handler before waiting for that action to finish, and
 * include a share that cannot be reached.
 */
using System;
using System.Linq;
using XenAdmin.Actions;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Wizards;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class NewWizardTests
    {
        [Fact]
        public void NewVMWizardCreatesAndStartsTheVMFromTheTemplateWithTheIsoInItsDrive()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            Session session = connection.NewSession();
            // Stays null until the created VM is found, so cleanup in finally only runs when there
            // is something to remove.
            XenRef<VM> created = null;
            try
            {
                XenModelObject<Host> host = connection.XenModelObjectCollection.Host.Values.First();
                // The host passed here is the one the wizard starts from, which the test later
                // expects the VM to be resident on.
                NewVMWizard wizard = new NewVMWizard(connection, host);
                wizard.Show();
                wizard.TemplatesListBox.SelectedItem = "Windows Server 2003";
                wizard.ISOImageRadioButton.Checked = true;
                wizard.IsoComboBox.Text = "w2k3-sp2.iso";
                // One Next click leads from the template page to the name page, where Next and
                // Finish stay disabled until a name is entered.
                MainWindowTests.Click(wizard, "NextButton_Click");
                Assert.Equal("xenTabPageVMName", wizard._wizardProgress.CurrentStepTabPage.Name);
                Assert.False(wizard.buttonNext.Enabled);
                Assert.False(wizard.buttonFinish.Enabled);

                wizard.VmNameTextBox.Text = "Wizard VM";
                wizard.DescriptionTextBox.Text = "Made by the wizard";
                // Four more Next clicks walk the remaining pages to step 5.
                for (int i = 0; i < 4; i++)
                    MainWindowTests.Click(wizard, "NextButton_Click");
                Assert.Equal(5, wizard._wizardProgress.CurrentStep);
                // Finish closes and disposes the wizard and clears its static instance.
                MainWindowTests.Click(wizard, "FinishButton_Click");
                Assert.Null(NewVMWizard.TheVMWizard);
                Assert.True(wizard.IsDisposed);

                XenModelObject<VM> vm = null;
                // Waits until the VM both appears in the cache and is running, since creation and
                // start happen after the wizard has closed.
                TestServer.WaitUntil(() =>
                {
                    vm = connection.XenModelObjectCollection.VM.Values.FirstOrDefault(v => v.Server.name_label == "Wizard VM");
                    return vm != null && vm.Server.power_state == vm_power_state.Running;
                });
                created = new XenRef<VM>(vm);
                VM server = VM.get_record(session, created);
                Assert.False(server.is_a_template);
                Assert.Equal("Made by the wizard", server.name_description);
                Assert.Equal(host.ServerOpaqueRef, server.resident_on.ServerOpaqueRef);
                VBD[] vbds = server.VBDs.Select(b => VBD.get_record(session, b)).ToArray();
                // Single also requires exactly one disk VBD and exactly one CD VBD.
                Assert.Equal("Windows Server 2003 disk", VDI.get_record(session, vbds.Single(b => b.type == vbd_type.Disk).VDI).name_label);
                Assert.Equal("w2k3-sp2.iso", VDI.get_record(session, vbds.Single(b => b.type == vbd_type.CD).VDI).name_label);

                // On a pool whose default is dynamic placement, the host the wizard starts from is chosen.
                XenConnection pool = TestServer.Connect(TestServer.Pool);
                // Single requires exactly one pool host with this name.
                XenModelObject<Host> second = pool.XenModelObjectCollection.Host.Values.Single(h => h.Server.name_label == "lab-pool2");
                NewVMWizard onPool = new NewVMWizard(pool, second);
                onPool.Show();
                // Reads the private affinityPicker field by reflection to see which host the
                // picker chose.
                Assert.Same(second, ((Wizards.NewVMWizard_Pages.AffinityPicker)typeof(NewVMWizard).GetField("affinityPicker",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(onPool)).Affinity);
                onPool.Close();
                pool.Disconnect();
            }
            finally
            {
                if (created != null)
                {
                    // The VM is shut down before anything is removed; its disk VDIs are destroyed
                    // one by one, CD VDIs are left in place, and then the VM record is destroyed.
                    VM.hard_shutdown(session, created);
                    foreach (XenRef<VBD> b in VM.get_record(session, created).VBDs)
                    {
                        VBD vbd = VBD.get_record(session, b);
                        if (vbd.type == vbd_type.Disk)
                            VDI.destroy(session, vbd.VDI);
                    }
                    VM.destroy(session, created);
                }
                connection.Disconnect();
            }
        }

        [Theory]
        [InlineData("nfs")]
        [InlineData("iscsi")]
        [InlineData("local")]
        public void NewSRWizardCreatesTheSROnAReachableTarget(string type)
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            try
            {
                string name = "Wizard " + type;
                // The share path is only typed in for the nfs case; the other types ignore it.
                AsyncAction action = RunSRWizard(connection, type, name, "nas1:/exports/vms");
                Assert.True(action.Succeeded, action.Description);
                SR sr = SR.get_all_records(connection.NewSession()).Values.Single(s => s.name_label == name);
                // Maps each wizard choice to the expected backend type: local to lvm, iscsi to
                // lvmoiscsi, nfs to nfs.
                Assert.Equal(type == "local" ? "lvm" : type == "iscsi" ? "lvmoiscsi" : "nfs", sr.type);
                // Waits for the new SR to reach the cache so its reference can be taken from there
                // for the destroy.
                TestServer.WaitUntil(() => connection.XenModelObjectCollection.SR.Values.Any(s => s.Server.name_label == name));
                SR.destroy(connection.NewSession(), connection.XenModelObjectCollection.SR.Values.Single(s => s.Server.name_label == name).ServerOpaqueRef);
            }
            finally
            {
                connection.Disconnect();
            }
        }

        [Fact]
        public void NewSRWizardOnAnUnreachableNfsShareFailsAndAddsNoSR()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            try
            {
                // The cached SR count is taken first so the end of the test can show no SR was
                // added.
                int before = connection.XenModelObjectCollection.SR.Count;
                AsyncAction action = RunSRWizard(connection, "nfs", "Nowhere", "nas9:/exports/none");
                Assert.False(action.Succeeded);
                // The cast throws if the action failed with some other exception type.
                Assert.Equal("SR_BACKEND_FAILURE", ((Failure)action.Exception).ErrorDescription[0]);
                Assert.DoesNotContain(SR.get_all_records(connection.NewSession()).Values, s => s.name_label == "Nowhere");
                Assert.Equal(before, connection.XenModelObjectCollection.SR.Count);
            }
            finally
            {
                connection.Disconnect();
            }
        }

        /// <summary>
        /// Walks the New SR wizard as the self-test run does and waits for its action.
        /// </summary>
        private static AsyncAction RunSRWizard(XenConnection connection, string type, string name, string nfsShare)
        {
            AsyncAction action = null;
            // Keeps the sender of each action started while subscribed; if several actions start,
            // the last one wins.
            EventHandler started = delegate(object s, EventArgs e) { action = (AsyncAction)s; };
            AsyncAction.NewAction += started;
            try
            {
                NewSRWizard wizard = new NewSRWizard(connection);
                wizard.Show();
                (type == "nfs" ? wizard.NfsRadioButton : type == "iscsi" ? wizard.IScsiRadioButton : wizard.LocalDiskRadioButton).Checked = true;
                wizard.buttonNext.PerformClick();
                // The second step must be the Location page, with Next disabled until its fields
                // are filled.
                Assert.Equal("Location", wizard.myWizardProgress.Steps[1].Text);
                Assert.False(wizard.buttonNext.Enabled);
                if (type == "nfs")
                {
                    Assert.Equal("xenTabPageNfs", wizard.myWizardProgress.Steps[1].Name);
                    wizard.NfsNameTextBox.Text = name;
                    wizard.NfsServerPathTextBox.Text = nfsShare;
                }
                else if (type == "iscsi")
                {
                    Assert.Equal("xenTabPageISCSI", wizard.myWizardProgress.Steps[1].Name);
                    wizard.IScsiNameTextBox.Text = name;
                    wizard.IScsiTargetTextBox.Text = "san1";
                    wizard.IScsiTargetIqnTextBox.Text = "iqn.2008-01.lab.storage:target1";
                    wizard.IScsiLunTextBox.Text = "0";
                }
                else
                {
                    Assert.Equal("xenTabPageLocal", wizard.myWizardProgress.Steps[1].Name);
                    wizard.LocalNameTextBox.Text = name;
                    wizard.LocalDeviceTextBox.Text = "/dev/sdb";
                }
                // Next then Finish submits the wizard, which is expected to close and clear its
                // static instance.
                wizard.buttonNext.PerformClick();
                wizard.buttonFinish.PerformClick();
                Assert.Null(NewSRWizard.TheSRWizard);
            }
            finally
            {
                // Detaching in finally keeps the handler off the static event even when an assert
                // above fails.
                AsyncAction.NewAction -= started;
            }
            // If no action was captured, this keeps polling, because action stays null.
            TestServer.WaitUntil(() => action != null && action.IsCompleted);
            return action;
        }
    }
}
