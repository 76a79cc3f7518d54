namespace XenAdmin.Wizards
{
    partial class NewSRWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xenTabPageChooseSrType = new XenAdmin.XenTabPage();
            this.labelType = new System.Windows.Forms.Label();
            this.NfsRadioButton = new System.Windows.Forms.RadioButton();
            this.IScsiRadioButton = new System.Windows.Forms.RadioButton();
            this.LocalDiskRadioButton = new System.Windows.Forms.RadioButton();
            this.xenTabPageNfs = new XenAdmin.XenTabPage();
            this.labelNfsName = new System.Windows.Forms.Label();
            this.NfsNameTextBox = new System.Windows.Forms.TextBox();
            this.labelNfsServerPath = new System.Windows.Forms.Label();
            this.NfsServerPathTextBox = new System.Windows.Forms.TextBox();
            this.labelServerOptions = new System.Windows.Forms.Label();
            this.serverOptionsTextBox = new System.Windows.Forms.TextBox();
            this.xenTabPageISCSI = new XenAdmin.XenTabPage();
            this.labelIScsiName = new System.Windows.Forms.Label();
            this.IScsiNameTextBox = new System.Windows.Forms.TextBox();
            this.labelIScsiTarget = new System.Windows.Forms.Label();
            this.IScsiTargetTextBox = new System.Windows.Forms.TextBox();
            this.labelIScsiTargetIqn = new System.Windows.Forms.Label();
            this.IScsiTargetIqnTextBox = new System.Windows.Forms.TextBox();
            this.labelIScsiLun = new System.Windows.Forms.Label();
            this.IScsiLunTextBox = new System.Windows.Forms.TextBox();
            this.xenTabPageLocal = new XenAdmin.XenTabPage();
            this.labelLocalName = new System.Windows.Forms.Label();
            this.LocalNameTextBox = new System.Windows.Forms.TextBox();
            this.labelLocalDevice = new System.Windows.Forms.Label();
            this.LocalDeviceTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageChooseSrType.SuspendLayout();
            this.xenTabPageNfs.SuspendLayout();
            this.xenTabPageISCSI.SuspendLayout();
            this.xenTabPageLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Image = global::XenAdmin.Properties.Resources.newstorage_32;
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Controls.Add(this.xenTabPageChooseSrType);
            this.xenTabControlBody.Controls.Add(this.xenTabPageNfs);
            this.xenTabControlBody.Controls.Add(this.xenTabPageISCSI);
            this.xenTabControlBody.Controls.Add(this.xenTabPageLocal);
            this.xenTabControlBody.Controls.SetChildIndex(this.xenTabPageComplete, 4);
            // 
            // xenTabPageComplete
            // 
            this.xenTabPageComplete.AccessibleDescription = "Create the storage repository";
            // 
            // XSHelpButton
            // 
            this.XSHelpButton.Click += new System.EventHandler(this.XSHelpButton_Click);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(8, 12);
            this.labelType.Name = "labelType";
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Where is the storage?";
            // 
            // NfsRadioButton
            // 
            this.NfsRadioButton.AutoSize = true;
            this.NfsRadioButton.Checked = true;
            this.NfsRadioButton.TabStop = true;
            this.NfsRadioButton.Location = new System.Drawing.Point(24, 44);
            this.NfsRadioButton.Name = "NfsRadioButton";
            this.NfsRadioButton.TabIndex = 1;
            this.NfsRadioButton.Text = "&NFS";
            this.NfsRadioButton.UseVisualStyleBackColor = true;
            this.NfsRadioButton.CheckedChanged += new System.EventHandler(this.SrTypeRadioButton_CheckedChanged);
            // 
            // IScsiRadioButton
            // 
            this.IScsiRadioButton.AutoSize = true;
            this.IScsiRadioButton.Location = new System.Drawing.Point(24, 72);
            this.IScsiRadioButton.Name = "IScsiRadioButton";
            this.IScsiRadioButton.TabIndex = 2;
            this.IScsiRadioButton.Text = "&iSCSI";
            this.IScsiRadioButton.UseVisualStyleBackColor = true;
            this.IScsiRadioButton.CheckedChanged += new System.EventHandler(this.SrTypeRadioButton_CheckedChanged);
            // 
            // LocalDiskRadioButton
            // 
            this.LocalDiskRadioButton.AutoSize = true;
            this.LocalDiskRadioButton.Location = new System.Drawing.Point(24, 100);
            this.LocalDiskRadioButton.Name = "LocalDiskRadioButton";
            this.LocalDiskRadioButton.TabIndex = 3;
            this.LocalDiskRadioButton.Text = "&Local disk";
            this.LocalDiskRadioButton.UseVisualStyleBackColor = true;
            this.LocalDiskRadioButton.CheckedChanged += new System.EventHandler(this.SrTypeRadioButton_CheckedChanged);
            // 
            // xenTabPageChooseSrType
            // 
            this.xenTabPageChooseSrType.AccessibleDescription = "Choose the type of the new storage repository";
            this.xenTabPageChooseSrType.BackColor = System.Drawing.SystemColors.Control;
            this.xenTabPageChooseSrType.Controls.Add(this.labelType);
            this.xenTabPageChooseSrType.Controls.Add(this.NfsRadioButton);
            this.xenTabPageChooseSrType.Controls.Add(this.IScsiRadioButton);
            this.xenTabPageChooseSrType.Controls.Add(this.LocalDiskRadioButton);
            this.xenTabPageChooseSrType.Location = new System.Drawing.Point(4, 5);
            this.xenTabPageChooseSrType.Name = "xenTabPageChooseSrType";
            this.xenTabPageChooseSrType.Padding = new System.Windows.Forms.Padding(3);
            this.xenTabPageChooseSrType.Size = new System.Drawing.Size(472, 325);
            this.xenTabPageChooseSrType.Text = "Type";
            // 
            // labelNfsName
            // 
            this.labelNfsName.AutoSize = true;
            this.labelNfsName.Location = new System.Drawing.Point(8, 15);
            this.labelNfsName.Name = "labelNfsName";
            this.labelNfsName.TabIndex = 0;
            this.labelNfsName.Text = "Name:";
            // 
            // NfsNameTextBox
            // 
            this.NfsNameTextBox.Location = new System.Drawing.Point(150, 12);
            this.NfsNameTextBox.Name = "NfsNameTextBox";
            this.NfsNameTextBox.Size = new System.Drawing.Size(300, 20);
            this.NfsNameTextBox.TabIndex = 1;
            this.NfsNameTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelNfsServerPath
            // 
            this.labelNfsServerPath.AutoSize = true;
            this.labelNfsServerPath.Location = new System.Drawing.Point(8, 47);
            this.labelNfsServerPath.Name = "labelNfsServerPath";
            this.labelNfsServerPath.TabIndex = 2;
            this.labelNfsServerPath.Text = "Share (server:/path):";
            // 
            // NfsServerPathTextBox
            // 
            this.NfsServerPathTextBox.Location = new System.Drawing.Point(150, 44);
            this.NfsServerPathTextBox.Name = "NfsServerPathTextBox";
            this.NfsServerPathTextBox.Size = new System.Drawing.Size(300, 20);
            this.NfsServerPathTextBox.TabIndex = 3;
            this.NfsServerPathTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelServerOptions
            // 
            this.labelServerOptions.AutoSize = true;
            this.labelServerOptions.Location = new System.Drawing.Point(8, 79);
            this.labelServerOptions.Name = "labelServerOptions";
            this.labelServerOptions.TabIndex = 4;
            this.labelServerOptions.Text = "Mount options:";
            // 
            // serverOptionsTextBox
            // 
            this.serverOptionsTextBox.Location = new System.Drawing.Point(150, 76);
            this.serverOptionsTextBox.Name = "serverOptionsTextBox";
            this.serverOptionsTextBox.Size = new System.Drawing.Size(300, 20);
            this.serverOptionsTextBox.TabIndex = 5;
            this.serverOptionsTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // xenTabPageNfs
            // 
            this.xenTabPageNfs.AccessibleDescription = "Enter the NFS share to use";
            this.xenTabPageNfs.BackColor = System.Drawing.SystemColors.Control;
            this.xenTabPageNfs.Controls.Add(this.labelNfsName);
            this.xenTabPageNfs.Controls.Add(this.NfsNameTextBox);
            this.xenTabPageNfs.Controls.Add(this.labelNfsServerPath);
            this.xenTabPageNfs.Controls.Add(this.NfsServerPathTextBox);
            this.xenTabPageNfs.Controls.Add(this.labelServerOptions);
            this.xenTabPageNfs.Controls.Add(this.serverOptionsTextBox);
            this.xenTabPageNfs.Location = new System.Drawing.Point(4, 5);
            this.xenTabPageNfs.Name = "xenTabPageNfs";
            this.xenTabPageNfs.Padding = new System.Windows.Forms.Padding(3);
            this.xenTabPageNfs.Size = new System.Drawing.Size(472, 325);
            this.xenTabPageNfs.Text = "Location";
            // 
            // labelIScsiName
            // 
            this.labelIScsiName.AutoSize = true;
            this.labelIScsiName.Location = new System.Drawing.Point(8, 15);
            this.labelIScsiName.Name = "labelIScsiName";
            this.labelIScsiName.TabIndex = 0;
            this.labelIScsiName.Text = "Name:";
            // 
            // IScsiNameTextBox
            // 
            this.IScsiNameTextBox.Location = new System.Drawing.Point(150, 12);
            this.IScsiNameTextBox.Name = "IScsiNameTextBox";
            this.IScsiNameTextBox.Size = new System.Drawing.Size(300, 20);
            this.IScsiNameTextBox.TabIndex = 1;
            this.IScsiNameTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelIScsiTarget
            // 
            this.labelIScsiTarget.AutoSize = true;
            this.labelIScsiTarget.Location = new System.Drawing.Point(8, 47);
            this.labelIScsiTarget.Name = "labelIScsiTarget";
            this.labelIScsiTarget.TabIndex = 2;
            this.labelIScsiTarget.Text = "Target host:";
            // 
            // IScsiTargetTextBox
            // 
            this.IScsiTargetTextBox.Location = new System.Drawing.Point(150, 44);
            this.IScsiTargetTextBox.Name = "IScsiTargetTextBox";
            this.IScsiTargetTextBox.Size = new System.Drawing.Size(300, 20);
            this.IScsiTargetTextBox.TabIndex = 3;
            this.IScsiTargetTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelIScsiTargetIqn
            // 
            this.labelIScsiTargetIqn.AutoSize = true;
            this.labelIScsiTargetIqn.Location = new System.Drawing.Point(8, 79);
            this.labelIScsiTargetIqn.Name = "labelIScsiTargetIqn";
            this.labelIScsiTargetIqn.TabIndex = 4;
            this.labelIScsiTargetIqn.Text = "Target IQN:";
            // 
            // IScsiTargetIqnTextBox
            // 
            this.IScsiTargetIqnTextBox.Location = new System.Drawing.Point(150, 76);
            this.IScsiTargetIqnTextBox.Name = "IScsiTargetIqnTextBox";
            this.IScsiTargetIqnTextBox.Size = new System.Drawing.Size(300, 20);
            this.IScsiTargetIqnTextBox.TabIndex = 5;
            this.IScsiTargetIqnTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelIScsiLun
            // 
            this.labelIScsiLun.AutoSize = true;
            this.labelIScsiLun.Location = new System.Drawing.Point(8, 111);
            this.labelIScsiLun.Name = "labelIScsiLun";
            this.labelIScsiLun.TabIndex = 6;
            this.labelIScsiLun.Text = "LUN:";
            // 
            // IScsiLunTextBox
            // 
            this.IScsiLunTextBox.Location = new System.Drawing.Point(150, 108);
            this.IScsiLunTextBox.Name = "IScsiLunTextBox";
            this.IScsiLunTextBox.Size = new System.Drawing.Size(300, 20);
            this.IScsiLunTextBox.TabIndex = 7;
            this.IScsiLunTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // xenTabPageISCSI
            // 
            this.xenTabPageISCSI.AccessibleDescription = "Enter the iSCSI target to use";
            this.xenTabPageISCSI.BackColor = System.Drawing.SystemColors.Control;
            this.xenTabPageISCSI.Controls.Add(this.labelIScsiName);
            this.xenTabPageISCSI.Controls.Add(this.IScsiNameTextBox);
            this.xenTabPageISCSI.Controls.Add(this.labelIScsiTarget);
            this.xenTabPageISCSI.Controls.Add(this.IScsiTargetTextBox);
            this.xenTabPageISCSI.Controls.Add(this.labelIScsiTargetIqn);
            this.xenTabPageISCSI.Controls.Add(this.IScsiTargetIqnTextBox);
            this.xenTabPageISCSI.Controls.Add(this.labelIScsiLun);
            this.xenTabPageISCSI.Controls.Add(this.IScsiLunTextBox);
            this.xenTabPageISCSI.Location = new System.Drawing.Point(4, 5);
            this.xenTabPageISCSI.Name = "xenTabPageISCSI";
            this.xenTabPageISCSI.Padding = new System.Windows.Forms.Padding(3);
            this.xenTabPageISCSI.Size = new System.Drawing.Size(472, 325);
            this.xenTabPageISCSI.Text = "Location";
            // 
            // labelLocalName
            // 
            this.labelLocalName.AutoSize = true;
            this.labelLocalName.Location = new System.Drawing.Point(8, 15);
            this.labelLocalName.Name = "labelLocalName";
            this.labelLocalName.TabIndex = 0;
            this.labelLocalName.Text = "Name:";
            // 
            // LocalNameTextBox
            // 
            this.LocalNameTextBox.Location = new System.Drawing.Point(150, 12);
            this.LocalNameTextBox.Name = "LocalNameTextBox";
            this.LocalNameTextBox.Size = new System.Drawing.Size(300, 20);
            this.LocalNameTextBox.TabIndex = 1;
            this.LocalNameTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // labelLocalDevice
            // 
            this.labelLocalDevice.AutoSize = true;
            this.labelLocalDevice.Location = new System.Drawing.Point(8, 47);
            this.labelLocalDevice.Name = "labelLocalDevice";
            this.labelLocalDevice.TabIndex = 2;
            this.labelLocalDevice.Text = "Device:";
            // 
            // LocalDeviceTextBox
            // 
            this.LocalDeviceTextBox.Location = new System.Drawing.Point(150, 44);
            this.LocalDeviceTextBox.Name = "LocalDeviceTextBox";
            this.LocalDeviceTextBox.Size = new System.Drawing.Size(300, 20);
            this.LocalDeviceTextBox.TabIndex = 3;
            this.LocalDeviceTextBox.TextChanged += new System.EventHandler(this.LocationTextBox_TextChanged);
            // 
            // xenTabPageLocal
            // 
            this.xenTabPageLocal.AccessibleDescription = "Enter the local disk to use";
            this.xenTabPageLocal.BackColor = System.Drawing.SystemColors.Control;
            this.xenTabPageLocal.Controls.Add(this.labelLocalName);
            this.xenTabPageLocal.Controls.Add(this.LocalNameTextBox);
            this.xenTabPageLocal.Controls.Add(this.labelLocalDevice);
            this.xenTabPageLocal.Controls.Add(this.LocalDeviceTextBox);
            this.xenTabPageLocal.Location = new System.Drawing.Point(4, 5);
            this.xenTabPageLocal.Name = "xenTabPageLocal";
            this.xenTabPageLocal.Padding = new System.Windows.Forms.Padding(3);
            this.xenTabPageLocal.Size = new System.Drawing.Size(472, 325);
            this.xenTabPageLocal.Text = "Location";
            // 
            // NewSRWizard
            // 
            this.Name = "NewSRWizard";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewSRWizard_HelpRequested);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewSRWizard_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageChooseSrType.ResumeLayout(false);
            this.xenTabPageChooseSrType.PerformLayout();
            this.xenTabPageNfs.ResumeLayout(false);
            this.xenTabPageNfs.PerformLayout();
            this.xenTabPageISCSI.ResumeLayout(false);
            this.xenTabPageISCSI.PerformLayout();
            this.xenTabPageLocal.ResumeLayout(false);
            this.xenTabPageLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XenAdmin.XenTabPage xenTabPageChooseSrType;
        private System.Windows.Forms.Label labelType;
        internal System.Windows.Forms.RadioButton NfsRadioButton;
        internal System.Windows.Forms.RadioButton IScsiRadioButton;
        internal System.Windows.Forms.RadioButton LocalDiskRadioButton;
        private XenAdmin.XenTabPage xenTabPageNfs;
        private System.Windows.Forms.Label labelNfsName;
        internal System.Windows.Forms.TextBox NfsNameTextBox;
        private System.Windows.Forms.Label labelNfsServerPath;
        internal System.Windows.Forms.TextBox NfsServerPathTextBox;
        private System.Windows.Forms.Label labelServerOptions;
        internal System.Windows.Forms.TextBox serverOptionsTextBox;
        private XenAdmin.XenTabPage xenTabPageISCSI;
        private System.Windows.Forms.Label labelIScsiName;
        internal System.Windows.Forms.TextBox IScsiNameTextBox;
        private System.Windows.Forms.Label labelIScsiTarget;
        internal System.Windows.Forms.TextBox IScsiTargetTextBox;
        private System.Windows.Forms.Label labelIScsiTargetIqn;
        internal System.Windows.Forms.TextBox IScsiTargetIqnTextBox;
        private System.Windows.Forms.Label labelIScsiLun;
        internal System.Windows.Forms.TextBox IScsiLunTextBox;
        private XenAdmin.XenTabPage xenTabPageLocal;
        private System.Windows.Forms.Label labelLocalName;
        internal System.Windows.Forms.TextBox LocalNameTextBox;
        private System.Windows.Forms.Label labelLocalDevice;
        internal System.Windows.Forms.TextBox LocalDeviceTextBox;
    }
}
