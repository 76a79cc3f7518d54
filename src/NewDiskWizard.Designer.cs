namespace XenAdmin
{
    partial class NewDiskWizard
    {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XenAdmin.NewDiskWizard));
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.xenTabPageDiskName = new XenAdmin.XenTabPage();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.xenTabPageDiskSize = new XenAdmin.XenTabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownDiskSize = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.xenTabPageDiskLocation = new XenAdmin.XenTabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.listBoxSRs = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.xenTabPageDiskName.SuspendLayout();
            this.xenTabPageDiskSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiskSize)).BeginInit();
            this.xenTabPageDiskLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = XenAdmin.Properties.Resources.newvirtualstorage_32;
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Controls.Add(this.xenTabPageDiskName);
            this.xenTabControlBody.Controls.Add(this.xenTabPageDiskLocation);
            this.xenTabControlBody.Controls.Add(this.xenTabPageDiskSize);
            this.xenTabControlBody.SelectedTab = this.xenTabPageDiskName;
            resources.ApplyResources(this.xenTabControlBody, "xenTabControlBody");
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageDiskSize, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageComplete, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageDiskLocation, 0);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageDiskName, 0);
            // 
            // xenTabPageComplete
            // 
            resources.ApplyResources(this.xenTabPageComplete, "xenTabPageComplete");
            // 
            // XSHelpButton
            // 
            this.XSHelpButton.Click += new System.EventHandler(this.XSHelpButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // xenTabPageDiskName
            // 
            resources.ApplyResources(this.xenTabPageDiskName, "xenTabPageDiskName");
            this.xenTabPageDiskName.Controls.Add(this.textBoxDesc);
            this.xenTabPageDiskName.Controls.Add(this.textBoxName);
            this.xenTabPageDiskName.Controls.Add(this.label3);
            this.xenTabPageDiskName.Controls.Add(this.label2);
            this.xenTabPageDiskName.Name = "xenTabPageDiskName";
            // 
            // textBoxDesc
            // 
            resources.ApplyResources(this.textBoxDesc, "textBoxDesc");
            this.textBoxDesc.Name = "textBoxDesc";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xenTabPageDiskSize
            // 
            resources.ApplyResources(this.xenTabPageDiskSize, "xenTabPageDiskSize");
            this.xenTabPageDiskSize.Controls.Add(this.label1);
            this.xenTabPageDiskSize.Controls.Add(this.numericUpDownDiskSize);
            this.xenTabPageDiskSize.Controls.Add(this.label5);
            this.xenTabPageDiskSize.Name = "xenTabPageDiskSize";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDownDiskSize
            // 
            this.numericUpDownDiskSize.DecimalPlaces = 1;
            this.numericUpDownDiskSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownDiskSize, "numericUpDownDiskSize");
            this.numericUpDownDiskSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownDiskSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownDiskSize.Name = "numericUpDownDiskSize";
            this.numericUpDownDiskSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // xenTabPageDiskLocation
            // 
            resources.ApplyResources(this.xenTabPageDiskLocation, "xenTabPageDiskLocation");
            this.xenTabPageDiskLocation.Controls.Add(this.label4);
            this.xenTabPageDiskLocation.Controls.Add(this.listBoxSRs);
            this.xenTabPageDiskLocation.Name = "xenTabPageDiskLocation";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // listBoxSRs
            // 
            this.listBoxSRs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxSRs.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxSRs, "listBoxSRs");
            this.listBoxSRs.Name = "listBoxSRs";
            this.listBoxSRs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxSRs_DrawItem);
            // 
            // NewDiskWizard
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewDiskWizard";
            this.Activated += new System.EventHandler(this.NewDiskWizard_Activated);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewDiskWizard_HelpRequested);
            this.Load += new System.EventHandler(this.NewDiskWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageComplete.ResumeLayout(false);
            this.xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.xenTabPageDiskName.ResumeLayout(false);
            this.xenTabPageDiskName.PerformLayout();
            this.xenTabPageDiskSize.ResumeLayout(false);
            this.xenTabPageDiskSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiskSize)).EndInit();
            this.xenTabPageDiskLocation.ResumeLayout(false);
            this.xenTabPageDiskLocation.PerformLayout();
            this.ResumeLayout(false);
        }



        private XenTabPage xenTabPageDiskName;
        private System.Windows.Forms.TextBox textBoxDesc;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private XenTabPage xenTabPageDiskSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownDiskSize;
        private XenTabPage xenTabPageDiskLocation;
        private System.Windows.Forms.ListBox listBoxSRs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;

        #endregion

    }
}
