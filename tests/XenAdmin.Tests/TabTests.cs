/*
 * Drives the main window's Overview, General, Storage and Network tabs against live connections.
 * WithWindow opens the window, connects the named servers and waits for their tree nodes. It then
 * runs the test body and always disconnects and clears the global state afterwards. Tests select
 * an object in the tree, read or edit private panel controls through reflection, and click
 * handlers by name. Server-side results arrive asynchronously, so each test polls with WaitUntil.
 * Objects a test creates through the API are destroyed at its end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;
using Xunit;

namespace XenAdmin.Tests
{
    public class TabTests
    {
        /// <summary>
        /// Runs body with a main window connected to the given stand-in servers.
        /// </summary>
        internal static void WithWindow(Action<MainWindow, XenConnection[]> body, params string[] servers)
        {
            // The window is shown and set as the global main window before any connection is
            // added, so tree nodes and tabs are built for it.
            using (var window = new MainWindow())
            {
                window.Show();
                Program.Globals.TheMainWindow = window;
                XenConnection[] connections = servers.Select(TestServer.Connect).ToArray();
                try
                {
                    foreach (XenConnection c in connections)
                        window.AddConnection(c);
                    // Waits until the root node has exactly one child per connection. Only then is
                    // every server in the tree for the body to select.
                    TestServer.WaitUntil(() => window.treeView.Nodes[0].Nodes.Count == connections.Length);
                    body(window, connections);
                }
                finally
                {
                    // Only the connections opened here are disconnected, and the global list and
                    // window are cleared even when the body throws.
                    foreach (XenConnection c in connections)
                        c.Disconnect();
                    Program.Globals.XenConnections.Clear();
                    Program.Globals.TheMainWindow = null;
                }
            }
        }

        /// <summary>
        /// Single throws if no VM, or more than one VM, has that name_label, so VM names must be
        /// unique on the connection.
        /// </summary>
        private static XenModelObject<VM> VMNamed(XenConnection c, string name)
        {
            return c.XenModelObjectCollection.VM.Values.Single(v => v.Server.name_label == name);
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a public or non-public instance field by name. A wrong name gives null and a
            // NullReferenceException; a wrong T makes the cast throw.
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        private static void Select(MainWindow window, IXenModelObject o)
        {
            // Selecting the node is what switches the tabs and panels to that object. If it is not
            // in the tree, the selection is set to null.
            window.treeView.SelectedNode = FindNode(window.treeView.Nodes[0], o);
        }

        private static TreeNode FindNode(TreeNode node, object tag)
        {
            // Tags are compared as objects, so by reference. Model wrappers must be the same
            // instances that the tree holds.
            if (node.Tag == tag)
                return node;
            // Depth-first search over child nodes. Returns null when no node in the subtree
            // carries the tag.
            return node.Nodes.Cast<TreeNode>().Select(n => FindNode(n, tag)).FirstOrDefault(n => n != null);
        }

        private static string[] Lines(GeneralTabPanel panel, string list)
        {
            // The named field must be a ListBoxPanel whose items are all strings; any other item
            // type makes the Cast throw.
            return Field<SettingsPanels.ListBoxPanel>(panel, list).TheListBox.Items.Cast<string>().ToArray();
        }

        [Fact]
        public void OverviewShowsHostVmAndAllConnections()
        {
            WithWindow((window, c) =>
            {
                XenModelObject<Host> host = c[0].XenModelObjectCollection.Host.Values.Single();
                // Host overview: the host row shows its name, description and CPU usage bar and
                // percentage.
                string hostHtml = OverviewHtml.GenerateContents(c[0], null, host, null);
                // CPU: (0.12 + 0.05) / 2; network: eth0 14.2 + 9.7 and eth1 0.8 + 0.3 KB/s.
                Assert.Contains("<b>lab-host1</b><br/>Default install</td><td class='stats'><img src='" + Program.UriOfResource("Images") + "/usagebar_1.png'/><br/>8%", hostHtml);
                // The next cells hold a dash and then "12/24".
                Assert.Contains("<td class='stats'>-</td><td class='stats'>12/24</td>", hostHtml);
                // One vmrow per VM on the connection that is neither a template nor a control
                // domain, so the control domain is never listed.
                Assert.Equal(c[0].XenModelObjectCollection.VM.Values.Count(v => !v.Server.is_a_template && !v.Server.is_control_domain),
                    System.Text.RegularExpressions.Regex.Matches(hostHtml, "class='vmrow'").Count);
                Assert.DoesNotContain("Control domain", hostHtml);

                // Passing only a VM gives a page with exactly one VM row.
                string vmHtml = OverviewHtml.GenerateContents(c[0], null, null, VMNamed(c[0], "Debian Web"));
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(vmHtml, "<tr class='vmrow'>"));
                Assert.Contains("<b>Debian Web</b><br/>Intranet web server</td>", vmHtml);
                Assert.Contains("21%", vmHtml);
                Assert.Matches("67%</td><td class='stats'>\\d+/\\d+</td><td class='stats'>\\d+/\\d+</td>", vmHtml);

                // With all arguments null, the page covers every connection: the single host and
                // the pool with its two members.
                string all = OverviewHtml.GenerateContents(null, null, null, null);
                foreach (string name in new[] { "lab-host1", "Lab Pool", "lab-pool1", "lab-pool2" })
                    Assert.Contains("<b>" + name + "</b>", all);
                Assert.All(c[0].XenModelObjectCollection.VM.Values.Where(v => !v.Server.is_a_template && !v.Server.is_control_domain), v => Assert.Contains(v.ServerOpaqueRef, all));
                // The full page includes at least one call to InstallTools.
                Assert.Contains("InstallTools(", all);
            }, TestServer.Host, TestServer.Pool);
        }

        [Fact]
        public void GeneralTabListsHostDetailsInOrder()
        {
            WithWindow((window, c) =>
            {
                XenModelObject<Host> host = c[0].XenModelObjectCollection.Host.Values.Single();
                Select(window, host);
                // Selecting a host gives exactly these five tabs, in this order.
                Assert.Equal(new[] { "Overview", "General", "Storage", "Network", "Logs" },
                    window.TheTabControl.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                GeneralTabPanel panel = window.TheGeneralTabPanel;

                string[] cpus = Lines(panel, "listBoxPanelCPU");
                // Eight lines, with the CPU 0 header at index 0 and the CPU 1 header at index 4,
                // means four lines for each of two CPUs.
                Assert.Equal(8, cpus.Length);
                Assert.Equal(string.Format(ConnectionErrorMessages.GENERAL_CPU_NUMBER, 0), cpus[0]);
                Assert.Equal(string.Format(ConnectionErrorMessages.GENERAL_CPU_NUMBER, 1), cpus[4]);
                Assert.Equal(string.Format(ConnectionErrorMessages.GENERAL_CPU_VENDOR, "GenuineIntel"), cpus[1]);

                string[] version = Lines(panel, "listBoxPanelVersion");
                Assert.Contains(Core.PropertyManager.GetFriendlyName("Label-host.software_version-product_brand") + ": RennoLio Server", version);
                // Version and licence keys containing "builder" or "restrict" are left out of the
                // lists.
                Assert.DoesNotContain(version, l => l.Contains("builder"));
                string[] licence = Lines(panel, "listBoxPanelLicence");
                Assert.Contains(Core.PropertyManager.GetFriendlyName("Label-host.license_params-expiry") + ": " + host.Server.ExpiryDate, licence);
                Assert.DoesNotContain(licence, l => l.Contains("restrict"));

                const long MB = 1048576;
                Host_metrics m = c[0].Resolve(host.Server.metrics).Server;
                // VM memory counts every resident VM except the control domain, summed from each
                // VM's own metrics.
                long vms = c[0].ResolveAll(host.Server.resident_VMs).Where(v => !v.Server.is_control_domain)
                    .Sum(v => c[0].Resolve(v.Server.metrics).Server.memory_actual);
                long debweb = c[0].Resolve(VMNamed(c[0], "Debian Web").Server.metrics).Server.memory_actual;
                string[] memory = Lines(panel, "listBoxPanelMemory");
                // Available memory is free plus VM memory, and Xen's share is total minus VM
                // memory minus free. Each value is cut to whole MiB, so total 4096, VMs 1536 and
                // free 2048 give Xen 512.
                Assert.Contains(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_SERVER_FREE, "lab-host1", m.memory_free / MB, (vms + m.memory_free) / MB, m.memory_total / MB), memory);
                Assert.Contains(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_VM_USED, "Debian Web", debweb / MB, debweb / MB), memory);
                Assert.Contains(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_XEN_USING, (m.memory_total - vms - m.memory_free) / MB), memory);
            }, TestServer.Host);
        }

        [Fact]
        public void GeneralTabAppliesAndRevertsAVmDescription()
        {
            WithWindow((window, c) =>
            {
                XenModelObject<VM> vm = VMNamed(c[0], "Build Server");
                Select(window, vm);
                GeneralTabPanel panel = window.TheGeneralTabPanel;
                TextBox description = Field<SettingsPanels.GeneralPanel>(panel, "generalPanel1").DescriptionTextBox;
                Button apply = Field<Button>(panel, "btnApply");
                // Apply stays disabled until a field differs from the object's current values.
                Assert.False(apply.Enabled);

                description.Text = "Builds every night";
                Assert.True(apply.Enabled);
                MainWindowTests.Click(panel, "btnApply_Click");
                // Apply only starts the change; the server copy updates later, so the test polls
                // for it.
                TestServer.WaitUntil(() => vm.Server.name_description == "Builds every night");

                description.Text = "Something else";
                // Revert restores the last applied text in the box and in the Local copy, and
                // disables Apply again.
                MainWindowTests.Click(panel, "btnRevert_Click");
                Assert.Equal("Builds every night", description.Text);
                Assert.Equal("Builds every night", vm.Local.name_description);
                Assert.False(apply.Enabled);
            }, TestServer.Host);
        }

        /// <summary>
        /// Answers OK to the next modal message box, from inside its loop.
        /// </summary>
        private static void ConfirmNextMessageBox()
        {
            // The timer ticks inside the modal loop of the next box, so it must be started before
            // the click that opens the box. The click does not return until the box closes.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                timer.Stop();
                // Setting DialogResult on the first modal form closes it with OK. The timer stops
                // first so that it answers only once.
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        [Fact]
        public void StorageTabListsRenamesDetachesAndRemovesAVmsDisks()
        {
            WithWindow((window, c) =>
            {
                Session session = c[0].NewSession();
                // Clones the first Debian template and names its own disk VBD "xvda", so the
                // device number is not numeric.
                var template = VM.get_all_records(session).First(p => p.Value.is_a_template && p.Value.name_label.StartsWith("Debian"));
                XenRef<VM> vmRef = VM.clone(session, template.Key, "storage tab test");
                XenRef<VBD> own = VM.get_record(session, vmRef).VBDs.First(b => VBD.get_record(session, b).type == vbd_type.Disk);
                VBD named = VBD.get_record(session, own);
                named.userdevice = "xvda";
                named.SaveChanges(session, own.ServerOpaqueRef, VBD.get_record(session, own));
                XenRef<SR> local = SR.get_all_records(session).First(p => p.Value.name_label == "Local storage").Key;
                // 21 << 29 is 21 × 512 MiB, a 10.5 GiB user disk on local storage, attached as
                // "xvdb".
                XenRef<VDI> second = new XenRef<VDI>(new VDI { name_label = "second", SR = local, virtual_size = 21L << 29, type = vdi_type.user }.SaveChanges(session, null, null));
                new VBD { VM = vmRef, VDI = second, userdevice = "xvdb", mode = vbd_mode.RW, type = vbd_type.Disk }.SaveChanges(session, null, null);
                XenModelObject<VM> vm = null;
                // The clone resolves with three VBDs, yet only two rows appear below, both with a
                // VDI.
                TestServer.WaitUntil(() => (vm = c[0].Resolve(vmRef)) != null && c[0].ResolveAll(vm.Server.VBDs).Count == 3 && FindNode(window.treeView.Nodes[0], vm) != null);

                Select(window, vm);
                var panel = window.TheStoragePanel;
                var rows = panel.TheHeaderListBox.Items.Select(i => Field<XenModelObject<VDI>>(i.TheObject, "VDI")).ToList();
                Assert.Equal(2, rows.Count);
                Assert.DoesNotContain(rows, vdi => vdi == null);
                Assert.Equal("second", rows[1].Server.name_label);

                // Disks with no device number are numbered apart, as adding a disk does first.
                panel.FindSpareUserdevice();
                // After renumbering, the Local copies read "0" and "1" in row order.
                Assert.Equal(new[] { "0", "1" }, panel.TheHeaderListBox.Items.Select(i => Field<XenModelObject<VBD>>(i.TheObject, "VBD").Local.userdevice).ToArray());

                // The edit reaches only the selected disk, not the one selected before.
                panel.TheHeaderListBox.SelectedIndex = 1;
                panel.TheHeaderListBox.SelectedIndex = 0;
                TextBox name = Field<TextBox>(panel, "NameTextBox");
                name.Text = "renamed disk";
                panel.ValidateChildren();
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                TestServer.WaitUntil(() => rows[0].Server.name_label == "renamed disk");
                // Only the Local copy of the other row is checked, and it keeps its name.
                Assert.Equal("second", rows[1].Local.name_label);

                panel.TheHeaderListBox.SelectedIndex = 1;
                ConfirmNextMessageBox();
                // Detach removes only the VBD; the VDI stays on the server with its name.
                MainWindowTests.Click(panel, "DetachButton_Click");
                TestServer.WaitUntil(() => c[0].ResolveAll(vm.Server.VBDs).Count == 2);
                Assert.Equal("second", VDI.get_record(session, second).name_label);

                // Shown after another VM's Disk 1, the VM's only disk row is the one edited.
                Select(window, VMNamed(c[0], "Build Server"));
                panel.TheHeaderListBox.SelectedIndex = 1;
                Select(window, vm);
                name.Text = "edited disk";
                panel.ValidateChildren();
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                TestServer.WaitUntil(() => rows[0].Server.name_label == "edited disk");
                // The other VM's scratch disk keeps its name after the edit.
                Assert.Contains(c[0].XenModelObjectCollection.VDI.Values, d => d.Local.name_label == "Build Server scratch");

                // A delete that the server refuses, the disk being in use elsewhere, leaves it unlocked.
                XenRef<VBD> elsewhere = new XenRef<VBD>(new VBD { VM = new XenRef<VM>(VMNamed(c[0], "Debian Web")), VDI = new XenRef<VDI>(rows[0]),
                    userdevice = "7", mode = vbd_mode.RO, type = vbd_type.Disk }.SaveChanges(session, null, null));
                VBD.plug(session, elsewhere);
                Actions.AsyncAction removal = null;
                // The removal action is caught from the static NewAction event. The handler is
                // removed straight after the click so no later action overwrites it.
                EventHandler started = delegate(object s, EventArgs e) { removal = (Actions.AsyncAction)s; };
                Actions.AsyncAction.NewAction += started;
                panel.TheHeaderListBox.SelectedIndex = 0;
                ConfirmNextMessageBox();
                MainWindowTests.Click(panel, "RemoveDriveButton_Click");
                Actions.AsyncAction.NewAction -= started;
                TestServer.WaitUntil(() => removal != null && removal.IsCompleted);
                Assert.False(removal.Succeeded);
                // The failed action must not leave the VDI locked.
                Assert.False(rows[0].Locked);
                // The VM still ends up with one VBD even though the removal reported failure.
                TestServer.WaitUntil(() => c[0].ResolveAll(vm.Server.VBDs).Count == 1);

                // A placeholder row for the free Disk 0 has no spinner, and leaves a host's SR names editable.
                XenRef<VBD> onOne = new XenRef<VBD>(new VBD { VM = vmRef, VDI = second, userdevice = "1", mode = vbd_mode.RW, type = vbd_type.Disk }.SaveChanges(session, null, null));
                TestServer.WaitUntil(() => panel.TheHeaderListBox.Items.Count == 2);
                window.TheTabControl.SelectedTab = window.TabPageStorage;
                panel.TheHeaderListBox.SelectedIndex = 1;
                panel.TheHeaderListBox.SelectedIndex = 0;
                Assert.True(Field<bool>(panel.TheHeaderListBox.Items[0].TheObject, "missing"));
                // The placeholder row hides the size control.
                Assert.False(Field<NumericUpDown>(panel, "numericUpDownSize").Visible);
                // Selecting a 10.5 GiB disk and renaming it leaves its size alone.
                panel.TheHeaderListBox.SelectedIndex = 1;
                name.Text = "half disk";
                panel.ValidateChildren();
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                TestServer.WaitUntil(() => VDI.get_record(session, second).name_label == "half disk");
                // Renaming does not resize the disk: the size is still 21 << 29 bytes.
                Assert.Equal(21L << 29, VDI.get_record(session, second).virtual_size);
                // After switching to a host, the name box must be enabled.
                Select(window, c[0].XenModelObjectCollection.Host.Values.Single());
                Assert.True(name.Enabled);
                VBD.destroy(session, onOne);

                // The VM is destroyed first and the extra VBD is unplugged and destroyed before
                // the VDIs. A VDI is destroyed only once no VBD still uses it.
                VM.destroy(session, vmRef);
                VBD.unplug(session, elsewhere);
                VBD.destroy(session, elsewhere);
                VDI.destroy(session, new XenRef<VDI>(rows[0]));
                VDI.destroy(session, second);
            }, TestServer.Host);
        }

        [Fact]
        public void StorageTabMarksTheSRsAHostCannotSee()
        {
            WithWindow((window, c) =>
            {
                XenModelObject<Host> host = c[0].XenModelObjectCollection.Host.Values.Single();
                Select(window, host);
                var list = window.TheStoragePanel.TheHeaderListBox;
                // One row per host PBD, except the PBD of the SR whose name is excluded by the
                // filter.
                Assert.Equal(c[0].ResolveAll(host.Server.PBDs).Count(p => c[0].Resolve(p.Server.SR).Server.name_label != "RennoLio Tools"), list.Items.Count);

                Session session = c[0].NewSession();
                XenModelObject<PBD> iso = c[0].ResolveAll(host.Server.PBDs).Single(p => c[0].Resolve(p.Server.SR).Server.name_label == "ISO library");
                // Unplugging the ISO library PBD makes that SR's row show the "not attached" text,
                // while local storage keeps its plain name.
                PBD.unplug(session, iso.ServerOpaqueRef);
                try
                {
                    string notAttached = string.Format(ConnectionErrorMessages.STORAGE_NOT_ATTACHED, "ISO library");
                    TestServer.WaitUntil(() => list.grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == notAttached));
                    Assert.Contains(list.grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "Local storage");
                }
                finally
                {
                    // The PBD is plugged back in any case, so later tests find the library
                    // attached.
                    PBD.plug(session, iso.ServerOpaqueRef);
                }
            }, TestServer.Host);
        }

        [Fact]
        public void NetworkTabListsAndRemovesAVmsInterfaces()
        {
            Assert.True(SettingsPanels.NetworkPanel.IsValidMAC("00:1a:2b:3c:4d:5e", false));
            // A non-hex digit or a missing group fails. The second argument lets an empty string
            // pass, and without it an empty string fails.
            Assert.False(SettingsPanels.NetworkPanel.IsValidMAC("00:1a:2b:3c:4d:5g", false));
            Assert.False(SettingsPanels.NetworkPanel.IsValidMAC("00:1a:2b:3c:4d", false));
            Assert.True(SettingsPanels.NetworkPanel.IsValidMAC("", true));
            Assert.False(SettingsPanels.NetworkPanel.IsValidMAC("", false));

            WithWindow((window, c) =>
            {
                Session session = c[0].NewSession();
                var template = VM.get_all_records(session).First(p => p.Value.is_a_template && p.Value.name_label.StartsWith("Debian"));
                XenRef<VM> vmRef = VM.clone(session, template.Key, "network tab test");
                XenRef<XenAPI.Network> net1 = XenAPI.Network.get_all_records(session).First(p => p.Value.name_label == "Network 1").Key;
                // Adds a second VIF on device 1 with an empty MAC, so the clone has two VIFs to
                // list.
                string second = new VIF { VM = vmRef, network = net1, device = "1", MAC = "" }.SaveChanges(session, null, null);
                XenModelObject<VM> vm = null;
                TestServer.WaitUntil(() => (vm = c[0].Resolve(vmRef)) != null && c[0].ResolveAll(vm.Server.VIFs).Count == 2 && FindNode(window.treeView.Nodes[0], vm) != null);

                Select(window, vm);
                var panel = window.TheNetworkPanel;
                var list = Field<Controls.HeaderListBox>(panel, "TheHeaderListBox");
                Assert.Equal(2, list.Items.Count);
                // The third column of the second row holds the VIF's network name.
                Assert.Equal("Network 1", (string)list.grid.Rows[1].Cells[2].Value);

                // Picking another network, then the first one again, leaves the first one.
                list.SelectedIndex = 1;
                ComboBox networks = Field<ComboBox>(panel, "NetworkComboBox");
                networks.SelectedItem = "Network 0";
                networks.SelectedItem = "Network 1";
                // Changing the network and then changing it back leaves the VIF's Local network as
                // Network 1.
                Assert.Equal(net1.ServerOpaqueRef, c[0].Resolve(new XenRef<VIF>(second)).Local.network.ServerOpaqueRef);

                // A removal not applied is dropped when another VM is shown.
                MainWindowTests.Click(panel, "RemoveNetworkButton_Click");
                Select(window, VMNamed(c[0], "Debian Web"));
                Select(window, vm);
                Assert.Equal(2, list.Items.Count);

                list.SelectedIndex = 1;
                MainWindowTests.Click(panel, "RemoveNetworkButton_Click");
                Assert.Single(list.Items);
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                // Applying runs a change action; the test waits until only one VIF is left and the
                // VM is unlocked.
                TestServer.WaitUntil(() => c[0].ResolveAll(vm.Server.VIFs).Count == 1 && !vm.Locked);
                // The history panel must list a ChangeVIFsAction row with its first two columns
                // filled.
                Assert.Contains(window.historyPanel.HistoryListView.Items.Cast<ListViewItem>(), r => r.Tag is Actions.ChangeVIFsAction && r.SubItems[0].Text != "" && r.SubItems[1].Text != "");
                // The VIF no longer exists on the server.
                Assert.DoesNotContain(second, VIF.get_all_records(session).Keys.Select(r => r.ServerOpaqueRef));

                VM.destroy(session, vmRef);
            }, TestServer.Host);
        }

        [Fact]
        public void NetworkTabCreatesAVlanNetworkThroughTheWizardAndRemovesIt()
        {
            WithWindow((window, c) =>
            {
                XenModelObject<Host> host = c[0].XenModelObjectCollection.Host.Values.Single();
                Select(window, host);
                var panel = window.TheNetworkPanel;
                var list = Field<Controls.HeaderListBox>(panel, "TheHeaderListBox");
                // A host lists every network on the connection except the guest installer network.
                Assert.Equal(c[0].XenModelObjectCollection.Network.Values.Count(n => !Helpers.IsGuestInstallerNetwork(n)), list.Items.Count);

                MainWindowTests.Click(panel, "AddNetworkButton_Click");
                // The wizard is open once the click returns, so it is shown without blocking; it
                // is found among the open forms.
                var wizard = Application.OpenForms.OfType<Wizards.NewNetworkWizard>().Single();
                wizard.NameTextBox.Text = "VLAN 42";
                wizard.buttonNext.PerformClick();
                wizard.NICRadioButton.Checked = true;
                // NIC 1 with VLAN 42 must create one PIF with VLAN 42 on device eth1.
                wizard.NICComboBox.SelectedItem = "NIC 1";
                wizard.VLANUpDown.Value = 42;
                wizard.buttonNext.PerformClick();
                Assert.Equal("Create the new network", Field<Label>(wizard, "labelWizard").Text);
                Assert.True(wizard.buttonFinish.Enabled);
                wizard.buttonFinish.PerformClick();

                XenModelObject<XenAPI.Network> vlan = null;
                // The new network is ready once it exists with one PIF and the list shows it.
                TestServer.WaitUntil(() => (vlan = c[0].XenModelObjectCollection.Network.Values.FirstOrDefault(n => n.Server.name_label == "VLAN 42")) != null
                    && vlan.Server.PIFs.Count == 1 && list.Items.Any(i => i.TheObject == vlan));
                PIF pif = c[0].Resolve(vlan.Server.PIFs[0]).Server;
                Assert.Equal(42, pif.VLAN);
                Assert.Equal("eth1", pif.device);

                // The edit reaches only the selected network, not the one selected before.
                XenModelObject<XenAPI.Network> first = (XenModelObject<XenAPI.Network>)list.Items[0].TheObject;
                string firstName = first.Server.name_label;
                list.SelectedIndex = 0;
                list.SelectedItem = vlan;
                Field<TextBox>(panel, "HostNameTextBox").Text = "VLAN 43";
                panel.ValidateChildren();
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                TestServer.WaitUntil(() => vlan.Server.name_label == "VLAN 43" && !vlan.Locked);
                Assert.Equal(firstName, first.Local.name_label);
                // Both the Local and Server copies of the first network keep their name.
                Assert.Equal(firstName, first.Server.name_label);

                list.SelectedItem = vlan;
                MainWindowTests.Click(panel, "RemoveNetworkButton_Click");
                MainWindowTests.Click(panel, "ApplySettingsButton_Click");
                // Removing the VLAN network and applying deletes it from the connection's
                // collection.
                TestServer.WaitUntil(() => !c[0].XenModelObjectCollection.Network.Values.Contains(vlan));
            }, TestServer.Host);
        }
    }
}
