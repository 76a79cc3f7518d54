namespace XenAdmin.Dialogs
{
    partial class ConfirmVMDeleteDialog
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.DeleteDisksCheckBox = new System.Windows.Forms.CheckBox();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(338, 60);
            // 
            // DeleteDisksCheckBox
            // 
            this.DeleteDisksCheckBox.AutoSize = true;
            this.DeleteDisksCheckBox.Location = new System.Drawing.Point(12, 80);
            this.DeleteDisksCheckBox.Name = "DeleteDisksCheckBox";
            this.DeleteDisksCheckBox.TabIndex = 0;
            this.DeleteDisksCheckBox.Text = "&Delete the VM's disks as well";
            // 
            // ContinueButton
            // 
            this.ContinueButton.Location = new System.Drawing.Point(194, 112);
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.Size = new System.Drawing.Size(75, 25);
            this.ContinueButton.TabIndex = 1;
            this.ContinueButton.Text = "&Continue";
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // CancelButton2
            // 
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.Location = new System.Drawing.Point(275, 112);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(75, 25);
            this.CancelButton2.TabIndex = 2;
            this.CancelButton2.Text = "Cancel";
            // 
            // ConfirmVMDeleteDialog
            // 
            this.AcceptButton = this.ContinueButton;
            this.CancelButton = this.CancelButton2;
            this.ClientSize = new System.Drawing.Size(362, 149);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.DeleteDisksCheckBox);
            this.Controls.Add(this.ContinueButton);
            this.Controls.Add(this.CancelButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmVMDeleteDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.CheckBox DeleteDisksCheckBox;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button ContinueButton;
        private System.Windows.Forms.Button CancelButton2;
    }
}
