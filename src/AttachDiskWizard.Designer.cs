namespace XenAdmin
{
    partial class AttachDiskWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Drawing.Font TextFont = new System.Drawing.Font("Verdana", 8);

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                TextFont.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XenAdmin.AttachDiskWizard));
            this.xenTabPageSource = new XenAdmin.XenTabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxVDIs = new System.Windows.Forms.ListBox();
            this.listBoxSRs = new System.Windows.Forms.ListBox();
            this.xenTabPageWriteAccess = new XenAdmin.XenTabPage();
            this.chkboxReadOnly = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.xenTabPageSource.SuspendLayout();
            this.xenTabPageWriteAccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = XenAdmin.Properties.Resources.newvirtualstorage_32;
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Controls.Add(this.xenTabPageWriteAccess);
            this.xenTabControlBody.Controls.Add(this.xenTabPageSource);
            this.xenTabControlBody.SelectedIndex = 1;
            this.xenTabControlBody.SelectedTab = this.xenTabPageSource;
            resources.ApplyResources(this.xenTabControlBody, "xenTabControlBody");
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageComplete, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageSource, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageWriteAccess, 0);
            // 
            // xenTabPageComplete
            // 
            resources.ApplyResources(this.xenTabPageComplete, "xenTabPageComplete");
            // 
            // XSHelpButton
            // 
            this.XSHelpButton.Click += new System.EventHandler(this.XSHelpButton_Click);
            // 
            // xenTabPageSource
            // 
            resources.ApplyResources(this.xenTabPageSource, "xenTabPageSource");
            this.xenTabPageSource.Controls.Add(this.label2);
            this.xenTabPageSource.Controls.Add(this.label1);
            this.xenTabPageSource.Controls.Add(this.listBoxVDIs);
            this.xenTabPageSource.Controls.Add(this.listBoxSRs);
            this.xenTabPageSource.Name = "xenTabPageSource";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listBoxVDIs
            // 
            this.listBoxVDIs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxVDIs.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxVDIs, "listBoxVDIs");
            this.listBoxVDIs.Name = "listBoxVDIs";
            this.listBoxVDIs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxVDIs_DrawItem);
            this.listBoxVDIs.SelectedIndexChanged += new System.EventHandler(this.listBoxVDIs_SelectedIndexChanged);
            // 
            // listBoxSRs
            // 
            this.listBoxSRs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxSRs.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxSRs, "listBoxSRs");
            this.listBoxSRs.Name = "listBoxSRs";
            this.listBoxSRs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxSRs_DrawItem);
            this.listBoxSRs.SelectedIndexChanged += new System.EventHandler(this.listBoxSRs_SelectedIndexChanged);
            // 
            // xenTabPageWriteAccess
            // 
            resources.ApplyResources(this.xenTabPageWriteAccess, "xenTabPageWriteAccess");
            this.xenTabPageWriteAccess.Controls.Add(this.chkboxReadOnly);
            this.xenTabPageWriteAccess.Controls.Add(this.label3);
            this.xenTabPageWriteAccess.Name = "xenTabPageWriteAccess";
            // 
            // chkboxReadOnly
            // 
            resources.ApplyResources(this.chkboxReadOnly, "chkboxReadOnly");
            this.chkboxReadOnly.Checked = true;
            this.chkboxReadOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkboxReadOnly.Name = "chkboxReadOnly";
            this.chkboxReadOnly.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // AttachDiskWizard
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AttachDiskWizard";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AttachDiskWizard_HelpRequested);
            this.Load += new System.EventHandler(this.AttachDiskWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageComplete.ResumeLayout(false);
            this.xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.xenTabPageSource.ResumeLayout(false);
            this.xenTabPageSource.PerformLayout();
            this.xenTabPageWriteAccess.ResumeLayout(false);
            this.xenTabPageWriteAccess.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private XenTabPage xenTabPageSource;
        private System.Windows.Forms.ListBox listBoxSRs;
        private System.Windows.Forms.ListBox listBoxVDIs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private XenTabPage xenTabPageWriteAccess;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkboxReadOnly;
    }
}
