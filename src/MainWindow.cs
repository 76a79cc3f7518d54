using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Core;
using XenAdmin.Dialogs;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Wizards;
using XenAPI;

namespace XenAdmin
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The tree's images, in ImageList order; each key is the file name of the same image in
        /// the Images folder.
        /// </summary>
        public enum Icons { PoolConnected, PoolDisconnected, HostConnected, HostDisconnected, VMRunning, VMHalted, VMSuspended, SR }

        private static readonly string[] IconFiles = {
            "poolconnected_16.png", "pooldisconnected_16.png", "tree_connected_16.png", "tree_disconnected_16.png",
            "tree_running_16.png", "tree_stopped_16.png", "tree_suspended_16.png", "storage_16.png" };

        /// <summary>
        /// The open help window, or null.
        /// </summary>
        internal Form ExternalHelp;

        private bool treeRefreshPending;

        private bool allowHistorySwitch;

        public MainWindow()
        {
            InitializeComponent();
            ImageList images = new ImageList();
            images.Images.Add(IconFiles[0], Properties.Resources.poolconnected_16);
            images.Images.Add(IconFiles[1], Properties.Resources.pooldisconnected_16);
            images.Images.Add(IconFiles[2], Properties.Resources.tree_connected_16);
            images.Images.Add(IconFiles[3], Properties.Resources.tree_disconnected_16);
            images.Images.Add(IconFiles[4], Properties.Resources.tree_running_16);
            images.Images.Add(IconFiles[5], Properties.Resources.tree_stopped_16);
            images.Images.Add(IconFiles[6], Properties.Resources.tree_suspended_16);
            images.Images.Add(IconFiles[7], Properties.Resources.storage_16);
            treeView.ImageList = images;
            treeView.Nodes.Add(new TreeNode("RennoLio Admin"));
            treeView.SelectedNode = treeView.Nodes[0];
            ShowTabs(null);
            AsyncAction.NewAction += AsyncAction_NewAction;
            Disposed += delegate { AsyncAction.NewAction -= AsyncAction_NewAction; };
        }

        public ImageList ImageList
        {
            get { return treeView.ImageList; }
        }

        #region Tabs

        /// <summary>
        /// The page the overview HTML is shown in: the styles of its classes and the script hooks
        /// its rows call.
        /// </summary>
        private const string OverviewPage = "<html><head><style type='text/css'>"
            + "body {{ font-family: Verdana, sans-serif; font-size: 8pt; }} "
            + ".hosttable {{ width: 100%; border-collapse: collapse; }} "
            + ".labels {{ text-align: left; }} .name_label {{ width: 40%; }} "
            + ".stats {{ text-align: center; }} .units {{ color: gray; text-align: center; }} "
            + ".hand {{ cursor: pointer; }} .warning {{ color: #c00000; }} "
            + ".vmrow {{ background-color: #f4f4f4; }} .icon {{ vertical-align: middle; }}"
            + "</style><script type='text/javascript'>"
            + "function GotoConsole(r) {{ window.external.SelectObject(r); }} "
            + "function InstallTools(r) {{ window.external.SelectObject(r); }}"
            + "</script></head><body>{0}</body></html>";

        /// <summary>
        /// Open wizards that act on one VM, by the VM's uuid, and on one connection.
        /// </summary>
        internal readonly Dictionary<string, Form> activeVMWizards = new Dictionary<string, Form>();
        internal readonly Dictionary<XenConnection, Form> activePoolWizards = new Dictionary<XenConnection, Form>();

        /// <summary>
        /// The object the tabs show: that of the selected node, null at the root.
        /// </summary>
        private IXenModelObject shownObject;

        /// <summary>
        /// True while the tree is rebuilt; the selection is looked at once it is done.
        /// </summary>
        private bool refreshingTree;

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (refreshingTree)
                return;
            IXenModelObject o = GetXenModelObject(treeView.SelectedNode);
            // At the root the Logs tab is shown only once there are servers in the tree.
            bool rootLogsChanged = o == null && TheTabControl.TabPages.Contains(TabPageHistory) != (treeView.Nodes[0].Nodes.Count > 0);
            if (o != shownObject || rootLogsChanged)
            {
                shownObject = o;
                ShowTabs(o);
            }
            UpdateOverview();
        }

        /// <summary>
        /// Shows the tabs that apply to the object and gives the object to their panels.
        /// </summary>
        private void ShowTabs(IXenModelObject o)
        {
            List<TabPage> pages = new List<TabPage>();
            bool isSR = o is XenModelObject<SR>;
            if (o == null)
                pages.Add(TabPageHome);
            else
            {
                if (!isSR)
                    pages.Add(TabPageOverview);
                pages.Add(TabPageGeneral);
                if (!isSR)
                {
                    pages.Add(TabPageStorage);
                    pages.Add(TabPageNetwork);
                }
            }
            if (o != null || treeView.Nodes[0].Nodes.Count > 0)
                pages.Add(TabPageHistory);

            TabPage selected = TheTabControl.SelectedTab;
            // Under Mono the tab control fails when the focus leaves one of its pages while they
            // are replaced, so the focus moves to the tree first.
            treeView.Select();
            TheTabControl.SuspendLayout();
            TheTabControl.TabPages.Clear();
            TheTabControl.TabPages.AddRange(pages.ToArray());
            if (selected != null && pages.Contains(selected))
                TheTabControl.SelectedTab = selected;
            TheTabControl.ResumeLayout();

            if (o == null)
                return;
            TheGeneralTabPanel.XenModelObject = o;
            TheGeneralTabPanel.XenConnection = o.Connection;
            TheGeneralTabPanel.BuildList();
            if (isSR)
                return;
            TheStoragePanel.XenModelObject = o;
            TheNetworkPanel.XenModelObject = o;
            TheNetworkPanel.BuildList();
        }

        private void UpdateOverview()
        {
            IXenModelObject o = shownObject;
            if (o is XenModelObject<SR>)
                return;
            string html = OverviewHtml.GenerateContents(o == null ? null : o.Connection,
                o as XenModelObject<Pool>, o as XenModelObject<Host>, o as XenModelObject<VM>);
            WebBrowser browser = o == null ? HomeBrowser : OverviewBrowser;
            if (browser.ObjectForScripting == null)
                browser.ObjectForScripting = new OverviewScripting(this);
            browser.DocumentText = string.Format(OverviewPage, html);
        }

        /// <summary>
        /// What the overview's script hooks reach: clicking a row selects its object.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class OverviewScripting
        {
            private readonly MainWindow window;

            internal OverviewScripting(MainWindow window)
            {
                this.window = window;
            }

            public void SelectObject(string opaqueRef)
            {
                TreeNode node = FindNode(window.treeView.Nodes[0], delegate(TreeNode n)
                {
                    IXenModelObject o = window.GetXenModelObject(n);
                    return o != null && o.ServerOpaqueRef == opaqueRef;
                });
                if (node != null)
                    window.treeView.SelectedNode = node;
            }
        }

        #endregion

        #region Connections and the tree

        /// <summary>
        /// Adds a connected server to the program: it is listed, in place of a disconnected entry
        /// of the same name, and the tree follows it.
        /// </summary>
        internal void AddConnection(XenConnection connection)
        {
            int i = Program.Globals.XenConnections.FindIndex(x => x.Hostname == connection.Hostname);
            if (i < 0)
                Program.Globals.XenConnections.Add(connection);
            else
                Program.Globals.XenConnections[i] = connection;
            XenModelObjectCollection c = connection.XenModelObjectCollection;
            c.Pool.CollectionChanged += Collection_CollectionChanged;
            c.Host.CollectionChanged += Collection_CollectionChanged;
            c.VM.CollectionChanged += Collection_CollectionChanged;
            c.SR.CollectionChanged += Collection_CollectionChanged;
            connection.ConnectionStateChanged += delegate { RequestTreeRefresh(); };
            RequestTreeRefresh();
        }

        /// <summary>
        /// Closing the window closes the connections, so that none is dropped as the program ends.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (XenConnection connection in Program.Globals.XenConnections)
                if (connection.IsConnected)
                    connection.Disconnect();
            base.OnFormClosed(e);
        }

        private void Collection_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            RequestTreeRefresh();
        }

        /// <summary>
        /// Rebuilds the tree once the current batch of changes has been merged.
        /// </summary>
        private void RequestTreeRefresh()
        {
            if (treeRefreshPending)
                return;
            treeRefreshPending = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RefreshTree));
            else
                RefreshTree();
        }

        internal void RefreshTree()
        {
            Program.AssertOnEventThread();
            treeRefreshPending = false;
            object selected = treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag;
            TreeNode root = treeView.Nodes[0];

            refreshingTree = true;
            treeView.BeginUpdate();
            root.Nodes.Clear();
            foreach (XenConnection connection in Program.Globals.XenConnections)
                AddConnectionNodes(root, connection);
            treeView.ExpandAll();
            TreeNode toSelect = selected == null ? null : FindNode(root, delegate(TreeNode n) { return selected.Equals(n.Tag); });
            treeView.SelectedNode = toSelect ?? root;
            treeView.EndUpdate();
            refreshingTree = false;
            treeView_AfterSelect(treeView, null);
        }

        private void AddConnectionNodes(TreeNode root, XenConnection connection)
        {
            if (!connection.IsConnected)
            {
                root.Nodes.Add(NewNode(connection.Hostname, connection, Icons.HostDisconnected));
                return;
            }

            XenModelObject<Pool> pool = Helpers.GetPool(connection);
            TreeNode top = pool == null ? root : root.Nodes.Add(pool.Local.name_label);
            if (pool != null)
            {
                top.Tag = pool;
                top.ImageIndex = top.SelectedImageIndex = (int)Icons.PoolConnected;
            }

            List<XenModelObject<Host>> hosts = new List<XenModelObject<Host>>(connection.XenModelObjectCollection.Host.Values);
            hosts.Sort(compareHostNames);
            List<XenModelObject<VM>> vms = new List<XenModelObject<VM>>(connection.XenModelObjectCollection.VM.Values);
            vms.Sort(compareVMNames);
            vms.RemoveAll(delegate(XenModelObject<VM> vm)
            {
                return vm.Local.is_a_template || vm.Local.is_control_domain || Program.ObjectIsHidden(vm.ServerOpaqueRef);
            });

            TreeNode parentOfHomeless = top;
            foreach (XenModelObject<Host> host in hosts)
            {
                TreeNode hostNode = NewNode(host.Local.name_label, host, Icons.HostConnected);
                top.Nodes.Add(hostNode);
                if (pool == null)
                    parentOfHomeless = hostNode;
                foreach (XenModelObject<VM> vm in vms)
                {
                    if (VMHome(vm) == host)
                        hostNode.Nodes.Add(NewNode(vm.Local.name_label, vm, VMIcon(vm)));
                }
            }
            foreach (XenModelObject<VM> vm in vms)
            {
                if (VMHome(vm) == null)
                    parentOfHomeless.Nodes.Add(NewNode(vm.Local.name_label, vm, VMIcon(vm)));
            }

            List<XenModelObject<SR>> srs = new List<XenModelObject<SR>>(connection.XenModelObjectCollection.SR.Values);
            srs.Sort(compareSRNames);
            foreach (XenModelObject<SR> sr in srs)
                parentOfHomeless.Nodes.Add(NewNode(sr.Local.name_label, sr, Icons.SR));
        }

        private static TreeNode NewNode(string text, object tag, Icons icon)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = tag;
            node.ImageIndex = node.SelectedImageIndex = (int)icon;
            return node;
        }

        /// <summary>
        /// The first node, depth first from node, that meets the condition; null when none does.
        /// </summary>
        private static TreeNode FindNode(TreeNode node, Predicate<TreeNode> condition)
        {
            if (condition(node))
                return node;
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode found = FindNode(child, condition);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The model object behind a node; null for the root, a disconnected server and null.
        /// </summary>
        public IXenModelObject GetXenModelObject(TreeNode node)
        {
            return node == null ? null : node.Tag as IXenModelObject;
        }

        /// <summary>
        /// The connection of the selected node, or null at the root.
        /// </summary>
        public XenConnection SelectedXenConnection
        {
            get
            {
                TreeNode node = treeView.SelectedNode;
                if (node == null)
                    return null;
                IXenModelObject o = GetXenModelObject(node);
                return o != null ? o.Connection : node.Tag as XenConnection;
            }
        }

        public static int compareHostNames(XenModelObject<Host> a, XenModelObject<Host> b)
        {
            return string.Compare(a.Local.name_label, b.Local.name_label, StringComparison.CurrentCultureIgnoreCase);
        }

        public static int compareVMNames(XenModelObject<VM> a, XenModelObject<VM> b)
        {
            return string.Compare(a.Local.name_label, b.Local.name_label, StringComparison.CurrentCultureIgnoreCase);
        }

        public static int compareSRNames(XenModelObject<SR> a, XenModelObject<SR> b)
        {
            return string.Compare(a.Local.name_label, b.Local.name_label, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// The host a VM runs on, or for a VM that is not running the host it is set to start on;
        /// null when it has neither.
        /// </summary>
        public static XenModelObject<Host> VMHome(XenModelObject<VM> vm)
        {
            if (vm.Server.power_state == vm_power_state.Running || vm.Server.power_state == vm_power_state.Paused)
                return vm.Connection.Resolve(vm.Server.resident_on);
            return vm.Connection.Resolve(vm.Server.affinity);
        }

        public static Icons VMIcon(XenModelObject<VM> vm)
        {
            switch (vm.Server.power_state)
            {
                case vm_power_state.Running:
                case vm_power_state.Paused:
                    return Icons.VMRunning;
                case vm_power_state.Suspended:
                    return Icons.VMSuspended;
                default:
                    return Icons.VMHalted;
            }
        }

        #endregion

        #region Logs

        /// <summary>
        /// Set by a panel as it starts an action: the next action started brings the Logs tab
        /// to the front, when it is shown.
        /// </summary>
        public bool AllowHistorySwitch
        {
            set { allowHistorySwitch = value; }
        }

        private void AsyncAction_NewAction(object sender, EventArgs e)
        {
            Program.Invoke(this, new MethodInvoker(delegate
            {
                if (!allowHistorySwitch)
                    return;
                allowHistorySwitch = false;
                if (TheTabControl.TabPages.Contains(TabPageHistory))
                    TheTabControl.SelectedTab = TabPageHistory;
            }));
        }

        #endregion

        #region Menu commands

        private void addServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modeless: the self-test run fills the dialog in from the timer tick that opened it.
            AddServerDialog dialog = new AddServerDialog();
            dialog.FormClosed += delegate
            {
                if (dialog.DialogResult == DialogResult.OK)
                    new SaveSessionDialog().Show(this);
            };
            dialog.Show(this);
        }

        /// <summary>
        /// At start: offers to reconnect the remembered servers, asking for each one's password.
        /// </summary>
        internal void ReconnectSavedSession()
        {
            List<string[]> servers = SaveSessionDialog.ReadSession();
            if (servers.Count == 0)
                return;
            using (LoadSessionDialog dialog = new LoadSessionDialog(servers))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            foreach (string[] server in servers)
            {
                using (AddServerDialog dialog = new AddServerDialog())
                {
                    dialog.ServerNameComboBox.Text = server[0];
                    dialog.UsernameTextBox.Text = server[1];
                    dialog.ShowDialog(this);
                }
            }
        }

        private void aboutRennoLioAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AboutWindow.TheAboutWindow != null)
                AboutWindow.TheAboutWindow.Activate();
            else
                new AboutWindow().Show(this);
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new CheckForUpdatesAction(ConnectionErrorMessages.CHECK_FOR_UPDATES_URL).RunAsync();
        }

        private void DisconnectMenuItem_Click(object sender, EventArgs e)
        {
            XenConnection connection = SelectedXenConnection;
            if (connection != null && connection.IsConnected)
                connection.Disconnect();
        }

        /// <summary>
        /// Opens the New VM wizard, modeless, for the selected host or pool.
        /// </summary>
        private void NewVmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IXenModelObject o = GetXenModelObject(treeView.SelectedNode);
            if (o != null && (o.ServerXenObject is Host || o.ServerXenObject is Pool))
                new NewVMWizard(o.Connection, o).Show(this);
        }

        /// <summary>
        /// Opens the import wizard, modeless, for the selected node's connection.
        /// </summary>
        private void ImportVmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XenConnection connection = SelectedXenConnection;
            if (connection != null && connection.IsConnected)
                new Wizards.ImportVMWizard(connection, false).Show(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private XenModelObject<VM> SelectedVM
        {
            get { return GetXenModelObject(treeView.SelectedNode) as XenModelObject<VM>; }
        }

        private void vmToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            XenModelObject<VM> vm = SelectedVM;
            vm_power_state state = vm == null ? vm_power_state.unknown : vm.Server.power_state;
            StartToolStripMenuItem.Enabled = state == vm_power_state.Halted || state == vm_power_state.Running;
            SuspendToolStripMenuItem.Enabled = state == vm_power_state.Running || state == vm_power_state.Suspended;
            uninstallToolStripMenuItem.Enabled = state == vm_power_state.Halted;
            convertToAgileVMToolStripMenuItem.Enabled = vm != null;
        }

        /// <summary>
        /// Starts the selected VM when it is halted, and shuts it down when it is running.
        /// </summary>
        private void StartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XenModelObject<VM> vm = SelectedVM;
            if (vm == null)
                return;
            if (vm.Server.power_state == vm_power_state.Halted)
                new VmAction(vm.Connection, VmActionKind.Start, vm, null, null).RunAsync();
            else if (vm.Server.power_state == vm_power_state.Running)
                new VmAction(vm.Connection, VmActionKind.CleanShutdown, vm, null, null).RunAsync();
        }

        /// <summary>
        /// Suspends the selected VM when it is running, and resumes it when it is suspended.
        /// </summary>
        private void SuspendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XenModelObject<VM> vm = SelectedVM;
            if (vm == null)
                return;
            if (vm.Server.power_state == vm_power_state.Running)
                new VmAction(vm.Connection, VmActionKind.Suspend, vm, null, null).RunAsync();
            else if (vm.Server.power_state == vm_power_state.Suspended)
                new VmAction(vm.Connection, VmActionKind.Resume, vm, null, null).RunAsync();
        }

        /// <summary>
        /// Asks, then destroys the selected halted VM (and its disks when the user says so).
        /// </summary>
        private void uninstallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XenModelObject<VM> vm = SelectedVM;
            if (vm == null || vm.Server.power_state != vm_power_state.Halted)
                return;
            // Modeless: the self-test run clicks the dialog from the timer tick that opened it.
            new ConfirmVMDeleteDialog(vm).Show(this);
        }

        /// <summary>
        /// Opens the Convert to Agile VM wizard, modeless, for the selected VM.
        /// </summary>
        private void convertToAgileVMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XenModelObject<VM> vm = SelectedVM;
            if (vm == null)
                return;
            new ConvertToAgileVMWizard(vm.Connection, vm).Show(this);
        }

        /// <summary>
        /// F1 opens the help topic of the current tab; the topic ids are the tab pages' names.
        /// </summary>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F1 || TheTabControl.SelectedTab == null)
                return;
            Help.HelpManager.Launch(TheTabControl.SelectedTab.Name);
            e.Handled = true;
        }

        #endregion
    }
}
