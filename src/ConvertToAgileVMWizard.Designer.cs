namespace XenAdmin
{
    partial class ConvertToAgileVMWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Framework stuff

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label explanationLabel;
        private XenAdmin.XenTabPage explanationTabPage;
        private XenAdmin.XenTabPage selectSRTabPage;
        private System.Windows.Forms.ListBox srListBox;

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


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertToAgileVMWizard));
            this.explanationTabPage = new XenAdmin.XenTabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.explanationLabel = new System.Windows.Forms.Label();
            this.selectSRTabPage = new XenAdmin.XenTabPage();
            this.srListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.explanationTabPage.SuspendLayout();
            this.selectSRTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = global::XenAdmin.Properties.Resources.agilevm_32;
            resources.ApplyResources(this.pictureBoxWizard, "pictureBoxWizard");
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Controls.Add(this.selectSRTabPage);
            this.xenTabControlBody.Controls.Add(this.explanationTabPage);
            this.xenTabControlBody.SelectedIndex = 1;
            this.xenTabControlBody.SelectedTab = this.explanationTabPage;
            resources.ApplyResources(this.xenTabControlBody, "xenTabControlBody");
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageComplete, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.explanationTabPage, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.selectSRTabPage, 0);
            // 
            // xenTabPageComplete
            // 
            resources.ApplyResources(this.xenTabPageComplete, "xenTabPageComplete");
            // 
            // labelWizard
            // 
            resources.ApplyResources(this.labelWizard, "labelWizard");
            // 
            // textBoxComplete
            // 
            resources.ApplyResources(this.textBoxComplete, "textBoxComplete");
            // 
            // XSHelpButton
            // 
            resources.ApplyResources(this.XSHelpButton, "XSHelpButton");
            this.XSHelpButton.Click += new System.EventHandler(this.XSHelpButton_Click);
            // 
            // explanationTabPage
            // 
            resources.ApplyResources(this.explanationTabPage, "explanationTabPage");
            this.explanationTabPage.Controls.Add(this.textBox1);
            this.explanationTabPage.Controls.Add(this.explanationLabel);
            this.explanationTabPage.Name = "explanationTabPage";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // explanationLabel
            // 
            resources.ApplyResources(this.explanationLabel, "explanationLabel");
            this.explanationLabel.Name = "explanationLabel";
            // 
            // selectSRTabPage
            // 
            resources.ApplyResources(this.selectSRTabPage, "selectSRTabPage");
            this.selectSRTabPage.Controls.Add(this.srListBox);
            this.selectSRTabPage.Name = "selectSRTabPage";
            // 
            // srListBox
            // 
            this.srListBox.FormattingEnabled = true;
            resources.ApplyResources(this.srListBox, "srListBox");
            this.srListBox.Name = "srListBox";
            // 
            // ConvertToAgileVMWizard
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConvertToAgileVMWizard";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConvertToAgileVMWizard_HelpRequested);
            this.Load += new System.EventHandler(this.ConvertToAgileVMWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageComplete.ResumeLayout(false);
            this.xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.explanationTabPage.ResumeLayout(false);
            this.explanationTabPage.PerformLayout();
            this.selectSRTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
