namespace XenAdmin
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutRennoLioAdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DisconnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewVmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportVmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uninstallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToAgileVMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.TheTabControl = new System.Windows.Forms.TabControl();
            this.TabPageHome = new System.Windows.Forms.TabPage();
            this.TabPageHistory = new System.Windows.Forms.TabPage();
            this.HomeBrowser = new System.Windows.Forms.WebBrowser();
            this.TabPageOverview = new System.Windows.Forms.TabPage();
            this.OverviewBrowser = new System.Windows.Forms.WebBrowser();
            this.TabPageGeneral = new System.Windows.Forms.TabPage();
            this.TheGeneralTabPanel = new XenAdmin.GeneralTabPanel();
            this.TabPageStorage = new System.Windows.Forms.TabPage();
            this.TheStoragePanel = new XenAdmin.SettingsPanels.StoragePanel();
            this.TabPageNetwork = new System.Windows.Forms.TabPage();
            this.TheNetworkPanel = new XenAdmin.SettingsPanels.NetworkPanel();
            this.historyPanel = new XenAdmin.Controls.HistoryPanel();
            this.menuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.TheTabControl.SuspendLayout();
            this.TabPageHome.SuspendLayout();
            this.TabPageOverview.SuspendLayout();
            this.TabPageGeneral.SuspendLayout();
            this.TabPageStorage.SuspendLayout();
            this.TabPageNetwork.SuspendLayout();
            this.TabPageHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.vmToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addServerToolStripMenuItem,
            this.DisconnectMenuItem,
            this.NewVmToolStripMenuItem,
            this.ImportVmToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // addServerToolStripMenuItem
            // 
            this.addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
            this.addServerToolStripMenuItem.Text = "&Add Server...";
            this.addServerToolStripMenuItem.Click += new System.EventHandler(this.addServerToolStripMenuItem_Click);
            // 
            // DisconnectMenuItem
            // 
            this.DisconnectMenuItem.Name = "DisconnectMenuItem";
            this.DisconnectMenuItem.Text = "&Disconnect";
            this.DisconnectMenuItem.Click += new System.EventHandler(this.DisconnectMenuItem_Click);
            // 
            // NewVmToolStripMenuItem
            // 
            this.NewVmToolStripMenuItem.Name = "NewVmToolStripMenuItem";
            this.NewVmToolStripMenuItem.Text = "&New VM...";
            this.NewVmToolStripMenuItem.Click += new System.EventHandler(this.NewVmToolStripMenuItem_Click);
            // ImportVmToolStripMenuItem
            // 
            this.ImportVmToolStripMenuItem.Name = "ImportVmToolStripMenuItem";
            this.ImportVmToolStripMenuItem.Text = "&Import VM...";
            this.ImportVmToolStripMenuItem.Click += new System.EventHandler(this.ImportVmToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesToolStripMenuItem,
            this.aboutRennoLioAdminToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Text = "Check for &Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // aboutRennoLioAdminToolStripMenuItem
            // 
            this.aboutRennoLioAdminToolStripMenuItem.Name = "aboutRennoLioAdminToolStripMenuItem";
            this.aboutRennoLioAdminToolStripMenuItem.Text = "&About RennoLio Admin";
            this.aboutRennoLioAdminToolStripMenuItem.Click += new System.EventHandler(this.aboutRennoLioAdminToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // vmToolStripMenuItem
            // 
            this.vmToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartToolStripMenuItem,
            this.SuspendToolStripMenuItem,
            this.uninstallToolStripMenuItem,
            this.convertToAgileVMToolStripMenuItem});
            this.vmToolStripMenuItem.Name = "vmToolStripMenuItem";
            this.vmToolStripMenuItem.Text = "&VM";
            this.vmToolStripMenuItem.DropDownOpening += new System.EventHandler(this.vmToolStripMenuItem_DropDownOpening);
            // 
            // StartToolStripMenuItem
            // 
            this.StartToolStripMenuItem.Name = "StartToolStripMenuItem";
            this.StartToolStripMenuItem.Text = "&Start / Shut Down";
            this.StartToolStripMenuItem.Click += new System.EventHandler(this.StartToolStripMenuItem_Click);
            // 
            // SuspendToolStripMenuItem
            // 
            this.SuspendToolStripMenuItem.Name = "SuspendToolStripMenuItem";
            this.SuspendToolStripMenuItem.Text = "S&uspend / Resume";
            this.SuspendToolStripMenuItem.Click += new System.EventHandler(this.SuspendToolStripMenuItem_Click);
            // 
            // uninstallToolStripMenuItem
            // 
            this.uninstallToolStripMenuItem.Name = "uninstallToolStripMenuItem";
            this.uninstallToolStripMenuItem.Text = "U&ninstall...";
            this.uninstallToolStripMenuItem.Click += new System.EventHandler(this.uninstallToolStripMenuItem_Click);
            // 
            // convertToAgileVMToolStripMenuItem
            // 
            this.convertToAgileVMToolStripMenuItem.Name = "convertToAgileVMToolStripMenuItem";
            this.convertToAgileVMToolStripMenuItem.Text = "Convert to &Agile VM...";
            this.convertToAgileVMToolStripMenuItem.Click += new System.EventHandler(this.convertToAgileVMToolStripMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Panel2.Controls.Add(this.TheTabControl);
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Size = new System.Drawing.Size(1000, 656);
            this.splitContainer.SplitterDistance = 260;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // TheTabControl
            // 
            this.TheTabControl.Controls.Add(this.TabPageHome);
            this.TheTabControl.Controls.Add(this.TabPageHistory);
            this.TheTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheTabControl.Name = "TheTabControl";
            // 
            // TabPageHome
            // 
            this.TabPageHome.Controls.Add(this.HomeBrowser);
            this.TabPageHome.Name = "TabPageHome";
            this.TabPageHome.Text = "Home";
            // 
            // HomeBrowser
            // 
            this.HomeBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HomeBrowser.Name = "HomeBrowser";
            // 
            // TabPageOverview
            // 
            this.TabPageOverview.Controls.Add(this.OverviewBrowser);
            this.TabPageOverview.Name = "TabPageOverview";
            this.TabPageOverview.Text = "Overview";
            // 
            // OverviewBrowser
            // 
            this.OverviewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OverviewBrowser.Name = "OverviewBrowser";
            // 
            // TabPageGeneral
            // 
            this.TabPageGeneral.Controls.Add(this.TheGeneralTabPanel);
            this.TabPageGeneral.Name = "TabPageGeneral";
            this.TabPageGeneral.Text = "General";
            // 
            // TheGeneralTabPanel
            // 
            this.TheGeneralTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheGeneralTabPanel.Name = "TheGeneralTabPanel";
            // 
            // TabPageStorage
            // 
            this.TabPageStorage.Controls.Add(this.TheStoragePanel);
            this.TabPageStorage.Name = "TabPageStorage";
            this.TabPageStorage.Text = "Storage";
            // 
            // TheStoragePanel
            // 
            this.TheStoragePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheStoragePanel.Name = "TheStoragePanel";
            // 
            // TabPageNetwork
            // 
            this.TabPageNetwork.Controls.Add(this.TheNetworkPanel);
            this.TabPageNetwork.Name = "TabPageNetwork";
            this.TabPageNetwork.Text = "Network";
            // 
            // TheNetworkPanel
            // 
            this.TheNetworkPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheNetworkPanel.Name = "TheNetworkPanel";
            // 
            // TabPageHistory
            // 
            this.TabPageHistory.Controls.Add(this.historyPanel);
            this.TabPageHistory.Name = "TabPageHistory";
            this.TabPageHistory.Text = "Logs";
            // 
            // historyPanel
            // 
            this.historyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyPanel.Name = "historyPanel";
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RennoLio Admin";
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyDown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.TheTabControl.ResumeLayout(false);
            this.TabPageHome.ResumeLayout(false);
            this.TabPageOverview.ResumeLayout(false);
            this.TabPageGeneral.ResumeLayout(false);
            this.TabPageStorage.ResumeLayout(false);
            this.TabPageNetwork.ResumeLayout(false);
            this.TabPageHistory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DisconnectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewVmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportVmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SuspendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uninstallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertToAgileVMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutRennoLioAdminToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer;
        internal System.Windows.Forms.TreeView treeView;
        internal System.Windows.Forms.TabControl TheTabControl;
        internal System.Windows.Forms.TabPage TabPageHome;
        internal System.Windows.Forms.TabPage TabPageHistory;
        private System.Windows.Forms.WebBrowser HomeBrowser;
        internal System.Windows.Forms.TabPage TabPageOverview;
        private System.Windows.Forms.WebBrowser OverviewBrowser;
        internal System.Windows.Forms.TabPage TabPageGeneral;
        internal XenAdmin.GeneralTabPanel TheGeneralTabPanel;
        internal System.Windows.Forms.TabPage TabPageStorage;
        internal XenAdmin.SettingsPanels.StoragePanel TheStoragePanel;
        internal System.Windows.Forms.TabPage TabPageNetwork;
        internal XenAdmin.SettingsPanels.NetworkPanel TheNetworkPanel;
        internal XenAdmin.Controls.HistoryPanel historyPanel;
    }
}
