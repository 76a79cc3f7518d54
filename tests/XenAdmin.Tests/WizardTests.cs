/*
 * Drives the disk, network and agile-VM wizards end to end by clicking their real navigation
 * buttons, then checks the result through a separate API Session rather than through the wizard's
 * own connection. Each test connects a XenConnection with TestServer.Connect, picks objects from
 * its model cache, shows a wizard, and sets its inner controls by name through Field. Server
 * changes arrive asynchronously, so results are polled with TestServer.WaitUntil, which also pumps
 * UI events. The tests share live server state, so names get a fresh Guid and free device slots
 * are worked out on each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Wizards;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    using Network = XenAPI.Network;

    /// <summary>
    /// The wizards are shown, and Mono's Windows Forms does not take windows shown on two threads
    /// at once: these tests run on their own, after the others.
    /// </summary>
    [CollectionDefinition("Wizards", DisableParallelization = true)]
    public class WizardCollection
    {
    }

    /// <summary>
    /// The attribute ties this class to the definition above; without it xUnit would give the class
    /// a collection of its own.
    /// </summary>
    [Collection("Wizards")]
    public class WizardTests
    {
        [Fact]
        public void NewDiskWizardWalksItsStepsAndFinishCreatesAPluggedDisk()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            XenModelObject<VM> vm = FindVM(connection, "Debian Web");
            int device = FreeUserdevice(connection, vm);
            // The Guid keeps the name distinct across runs on the same server, so the later name
            // check proves it is this run's disk.
            string name = "wizard disk " + Guid.NewGuid();

            var wizard = new NewDiskWizard(connection, vm, device);
            wizard.Show();
            // Next must start disabled while the name box is still empty.
            Assert.False(wizard.buttonNext.Enabled);
            Field<TextBox>(wizard, "textBoxName").Text = name;
            wizard.buttonNext.PerformClick();
            // Next moves to the location page, and Previous must bring back the name page, where
            // Previous itself is disabled.
            Assert.Same(Field<XenTabPage>(wizard, "xenTabPageDiskLocation"), Field<TabControl>(wizard, "xenTabControlBody").SelectedTab);
            wizard.buttonPrevious.PerformClick();
            Assert.Same(Field<XenTabPage>(wizard, "xenTabPageDiskName"), Field<TabControl>(wizard, "xenTabControlBody").SelectedTab);
            Assert.False(wizard.buttonPrevious.Enabled);
            wizard.buttonNext.PerformClick();
            ListBox srs = Field<ListBox>(wizard, "listBoxSRs");
            // Single throws if "Local storage" is missing from the list or appears more than once.
            srs.SelectedItem = srs.Items.Cast<XenModelObject<SR>>().Single(sr => sr.Server.name_label == "Local storage");
            wizard.buttonNext.PerformClick();
            Field<NumericUpDown>(wizard, "numericUpDownDiskSize").Value = 2;
            // Finish stays disabled until the last page is reached, and on that page Next is
            // disabled instead.
            Assert.False(wizard.buttonFinish.Enabled);
            wizard.buttonNext.PerformClick();
            Assert.False(wizard.buttonNext.Enabled);
            wizard.buttonFinish.PerformClick();
            // Finish is expected to close and dispose the wizard before PerformClick returns.
            Assert.True(wizard.IsDisposed);

            Session session = Login(TestServer.Host);
            VBD vbd = null;
            // Polls the server, not the connection cache, until an attached VBD appears at the
            // chosen device; the assignment inside the lambda keeps the match for the checks
            // below.
            TestServer.WaitUntil(() => (vbd = VBD.get_all_records(session).Values.FirstOrDefault(b =>
                b.VM.ServerOpaqueRef == vm.ServerOpaqueRef && b.currently_attached && b.userdevice == device.ToString())) != null);
            VDI vdi = VDI.get_record(session, vbd.VDI);
            Assert.Equal(name, vdi.name_label);
            // 2L << 30 is 2 × 1,073,741,824 = 2,147,483,648 bytes, which is what the size field's
            // value of 2 must become.
            Assert.Equal(2L << 30, vdi.virtual_size);
            Assert.Equal("Local storage", SR.get_record(session, vdi.SR).name_label);

            // With no repository to offer, Next stays off on the location page.
            var none = new NewDiskWizard(new XenConnection(TestServer.Host, "root", "password"), vm, device);
            // The XenConnection above is built without BeginConnect, unlike TestServer.Connect.
            none.Show();
            Field<TextBox>(none, "textBoxName").Text = name;
            none.buttonNext.PerformClick();
            Assert.False(none.buttonNext.Enabled);
            // Close is used because Finish can't be reached from this wizard.
            none.Close();
        }

        [Fact]
        public void AttachDiskWizardAttachesTheChosenDiskReadOnlyWhenTicked()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            XenModelObject<VM> vm = FindVM(connection, "Build Server");
            XenModelObject<SR> local = connection.XenModelObjectCollection.SR.Values.Single(sr => sr.Server.name_label == "Local storage");
            Session session = Login(TestServer.Host);
            // 1 << 30 is 1,073,741,824 bytes; the disk is made through the API so the wizard has
            // an unattached disk to offer.
            string vdiRef = new VDI { name_label = "spare " + Guid.NewGuid(), SR = new XenRef<SR>(local), virtual_size = 1 << 30 }
                .SaveChanges(session, null, null);
            // Waits until the connection's cache can resolve the new disk, or the wizard's list
            // could be built before the disk is known.
            TestServer.WaitUntil(() => connection.Resolve(new XenRef<VDI>(vdiRef)) != null);

            var wizard = new AttachDiskWizard(connection, vm, FreeUserdevice(connection, vm));
            wizard.Show();
            ListBox vdis = Field<ListBox>(wizard, "listBoxVDIs");
            // Clearing the repository selection must empty the disk list and keep Next disabled;
            // choosing local storage then fills it again.
            Field<ListBox>(wizard, "listBoxSRs").SelectedItem = null;
            Assert.Empty(vdis.Items);
            Assert.False(wizard.buttonNext.Enabled);
            Field<ListBox>(wizard, "listBoxSRs").SelectedItem = local;
            vdis.SelectedItem = vdis.Items.Cast<XenModelObject<VDI>>().Single(d => d.ServerOpaqueRef == vdiRef);
            wizard.buttonNext.PerformClick();
            // Ticking read-only on the second page must end as vbd_mode.RO on the new VBD.
            Field<CheckBox>(wizard, "chkboxReadOnly").Checked = true;
            wizard.buttonNext.PerformClick();
            wizard.buttonFinish.PerformClick();

            VBD vbd = null;
            // The disk's ref is unique, so the VBD is found by it alone.
            TestServer.WaitUntil(() => (vbd = VBD.get_all_records(session).Values.FirstOrDefault(b => b.VDI.ServerOpaqueRef == vdiRef)) != null);
            Assert.Equal(vm.ServerOpaqueRef, vbd.VM.ServerOpaqueRef);
            Assert.Equal(vbd_mode.RO, vbd.mode);
        }

        [Fact]
        public void ConvertToAgileVMWizardListsSharedStorageAndCopiesTheVMThere()
        {
            XenConnection connection = TestServer.Connect(TestServer.Pool);
            XenModelObject<VM> vm = FindVM(connection, "Test VM");
            Session session = Login(TestServer.Pool);
            // VM refs taken before the wizard runs, so the copy can be told apart as the one new
            // key.
            HashSet<XenRef<VM>> before = new HashSet<XenRef<VM>>(VM.get_all_records(session).Keys);

            var wizard = new ConvertToAgileVMWizard(connection, vm);
            wizard.Show();
            // Only one repository is expected to be offered, compared by each item's ToString.
            Assert.Equal(new[] { "NFS virtual disk storage" }, Field<ListBox>(wizard, "srListBox").Items.Cast<object>().Select(o => o.ToString()).ToArray());
            wizard.buttonNext.PerformClick();
            wizard.buttonNext.PerformClick();
            wizard.buttonFinish.PerformClick();

            KeyValuePair<XenRef<VM>, VM> copy = default(KeyValuePair<XenRef<VM>, VM>);
            // default(KeyValuePair) has a null Value, so polling continues until a new VM whose
            // name contains "Test VM" shows up.
            TestServer.WaitUntil(() => (copy = VM.get_all_records(session).FirstOrDefault(p => !before.Contains(p.Key) && p.Value.name_label.Contains("Test VM"))).Value != null);
            // Only Disk-type VBDs count, so CD drives don't affect the storage check.
            List<VDI> disks = copy.Value.VBDs.Select(b => VBD.get_record(session, b)).Where(b => b.type == vbd_type.Disk)
                .Select(b => VDI.get_record(session, b.VDI)).ToList();
            Assert.NotEmpty(disks);
            Assert.All(disks, d => Assert.Equal("NFS virtual disk storage", SR.get_record(session, d.SR).name_label));
        }

        [Fact]
        public void ConvertToAgileVMWizardWithNoSharedStorageShowsTheInternalErrorAndCopiesNothing()
        {
            XenConnection connection = TestServer.Connect(TestServer.Host);
            var wizard = new ConvertToAgileVMWizard(connection, FindVM(connection, "Build Server"));
            wizard.Show();
            // With no shared storage the list is empty, yet Next still advances to the final page.
            Assert.Empty(Field<ListBox>(wizard, "srListBox").Items);
            wizard.buttonNext.PerformClick();
            wizard.buttonNext.PerformClick();

            // The message box is modal: a timer running inside its loop reads and closes it.
            string message = null;
            // This is the Windows Forms Timer, whose Tick runs in the UI message loop that the
            // modal box keeps running, so it fires while PerformClick is blocked.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // The box is found by type name on each tick until it opens.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                // The shown text is read from the box's private msgbox_text field by reflection.
                message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            closer.Start();
            wizard.buttonFinish.PerformClick();
            closer.Stop();

            Assert.Equal(ConnectionErrorMessages.CONVERT_TO_AGILE_VM_INTERNAL_ERROR, message);
            Assert.True(wizard.IsDisposed);
            // The pause gives any copy time to appear before checking there is still exactly one
            // VM named "Build Server".
            System.Threading.Thread.Sleep(500);
            Assert.Single(VM.get_all_records(Login(TestServer.Host)).Values, v => v.name_label.Contains("Build Server"));
        }

        [Fact]
        public void NewVMNetworkWizardAddsAnInterfaceAtTheLowestFreeDeviceWithAServerMAC()
        {
            XenConnection connection = TestServer.Connect(TestServer.Pool);
            XenModelObject<VM> vm = FindVM(connection, "File Server");
            XenModelObject<Network> net0 = connection.XenModelObjectCollection.Network.Values.Single(n => n.Server.name_label == "Network 0");
            Session session = Login(TestServer.Pool);
            new VIF { VM = new XenRef<VM>(vm), network = new XenRef<Network>(net0), device = "3", MAC = "" }.SaveChanges(session, null, null);
            // The added VIF sits at device 3 with a blank MAC; the wait ensures the cache holds
            // all three interfaces before the wizard reads them.
            TestServer.WaitUntil(() => vm.Server.VIFs.Count == 3 && connection.ResolveAll(vm.Server.VIFs).Count == 3);

            var wizard = new NewVMNetworkWizard(connection, vm);
            wizard.Show();
            // The combo box sits inside the page control, so Field is applied twice.
            ComboBox networks = Field<ComboBox>(Field<Control>(wizard, "pageNetworkLocation"), "comboBoxNetwork");
            networks.SelectedItem = networks.Items.Cast<XenModelObject<Network>>().Single(n => n.Server.name_label == "Network 1");
            // Picking a network on the first page must be enough to enable Finish.
            Assert.True(wizard.buttonFinish.Enabled);
            wizard.buttonFinish.PerformClick();

            VIF vif = null;
            TestServer.WaitUntil(() => (vif = VIF.get_all_records(session).Values.FirstOrDefault(v =>
                v.VM.ServerOpaqueRef == vm.ServerOpaqueRef && v.device == "2")) != null);
            Assert.Equal("Network 1", Network.get_record(session, vif.network).name_label);
            // The MAC must be six lowercase hex pairs joined by colons.
            Assert.Matches("^[0-9a-f]{2}(:[0-9a-f]{2}){5}$", vif.MAC);
        }

        #region Helpers

        /// <summary>
        /// Single throws when no VM or more than one VM has this name.
        /// </summary>
        private static XenModelObject<VM> FindVM(XenConnection connection, string name)
        {
            return connection.XenModelObjectCollection.VM.Values.Single(v => v.Server.name_label == name);
        }

        /// <summary>
        /// Returns the lowest number not used as a userdevice, compared as strings: used "0", "1",
        /// "3" gives 2.
        /// </summary>
        private static int FreeUserdevice(XenConnection connection, XenModelObject<VM> vm)
        {
            List<string> used = connection.ResolveAll(vm.Server.VBDs).Select(b => b.Server.userdevice).ToList();
            int device = 0;
            while (used.Contains(device.ToString()))
                device++;
            return device;
        }

        /// <summary>
        /// Each call logs in a new session and never logs it out.
        /// </summary>
        private static Session Login(string server)
        {
            Session session = new Session(server);
            session.login_with_password("root", "password");
            return session;
        }

        /// <summary>
        /// DeclaredOnly limits each lookup to one type's own fields, so the loop walks base types
        /// to reach private fields declared higher up; a wrong T fails with an invalid cast.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        #endregion
    }
}
