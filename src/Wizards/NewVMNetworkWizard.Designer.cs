namespace XenAdmin.Wizards
{
    partial class NewVMNetworkWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewVMNetworkWizard));
            this.pageNetworkLocation = new XenAdmin.Wizards.NewNetworkWizard_Pages.NetWLocation();
            this.pageFinish = new XenAdmin.Wizards.NewNetworkWizard_Pages.NetWFinish();
            this.xenTabPageFinish = new XenTabPage();
            this.xenTabPageNetworkLocation = new XenTabPage();
            this.xenTabPage1 = new XenTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.xenTabPageFinish.SuspendLayout();
            this.xenTabPageNetworkLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = global::XenAdmin.Properties.Resources.newvirtualnetwork_32;
            resources.ApplyResources(this.pictureBoxWizard, "pictureBoxWizard");
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Controls.Add(this.xenTabPageNetworkLocation);
            this.xenTabControlBody.Controls.Add(this.xenTabPageFinish);
            this.xenTabControlBody.SelectedTab = this.xenTabPageNetworkLocation;
            resources.ApplyResources(this.xenTabControlBody, "xenTabControlBody");
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageComplete, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageFinish, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageNetworkLocation, 0);
            // 
            // xenTabPageComplete
            // 
            resources.ApplyResources(this.xenTabPageComplete, "xenTabPageComplete");
            // 
            // labelWizard
            // 
            resources.ApplyResources(this.labelWizard, "labelWizard");
            // 
            // XSHelpButton
            // 
            resources.ApplyResources(this.XSHelpButton, "XSHelpButton");
            this.XSHelpButton.Click += new System.EventHandler(this.XSHelpButton_Click);
            // 
            // pageNetworkLocation
            // 
            this.pageNetworkLocation.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pageNetworkLocation, "pageNetworkLocation");
            this.pageNetworkLocation.Name = "pageNetworkLocation";
            // 
            // pageFinish
            // 
            this.pageFinish.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pageFinish, "pageFinish");
            this.pageFinish.FinishMessage = "You have sucessfully completed the New Virtual Network Interface.\n\nTo create t" +
                "he new virtual network interface and close the wizard, click Finish.";
            this.pageFinish.Name = "pageFinish";
            // 
            // xenTabPageFinish
            // 
            resources.ApplyResources(this.xenTabPageFinish, "xenTabPageFinish");
            this.xenTabPageFinish.Controls.Add(this.pageFinish);
            this.xenTabPageFinish.Name = "xenTabPageFinish";
            // 
            // xenTabPageNetworkLocation
            // 
            resources.ApplyResources(this.xenTabPageNetworkLocation, "xenTabPageNetworkLocation");
            this.xenTabPageNetworkLocation.Controls.Add(this.pageNetworkLocation);
            this.xenTabPageNetworkLocation.Name = "xenTabPageNetworkLocation";
            // 
            // xenTabPage1
            // 
            resources.ApplyResources(this.xenTabPage1, "xenTabPage1");
            this.xenTabPage1.Name = "xenTabPage1";
            // 
            // NewVMNetworkWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewVMNetworkWizard";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewVMNetworkWizard_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageComplete.ResumeLayout(false);
            this.xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.xenTabPageFinish.ResumeLayout(false);
            this.xenTabPageNetworkLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XenTabPage xenTabPageNetworkLocation;
        private XenTabPage xenTabPageFinish;
        private XenTabPage xenTabPage1;
        private XenAdmin.Wizards.NewNetworkWizard_Pages.NetWLocation pageNetworkLocation;
        private XenAdmin.Wizards.NewNetworkWizard_Pages.NetWFinish pageFinish;
    }
}
