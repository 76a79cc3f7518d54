namespace XenAdmin.Dialogs
{
    partial class LoadSessionDialog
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
            this.ServersListBox = new System.Windows.Forms.ListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(338, 30);
            this.MessageLabel.Text = "Reconnect to the servers you were connected to last time?";
            // 
            // ServersListBox
            // 
            this.ServersListBox.Location = new System.Drawing.Point(12, 45);
            this.ServersListBox.Name = "ServersListBox";
            this.ServersListBox.Size = new System.Drawing.Size(338, 95);
            this.ServersListBox.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(194, 150);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 25);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "&Reconnect";
            // 
            // CancelButton2
            // 
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.Location = new System.Drawing.Point(275, 150);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(75, 25);
            this.CancelButton2.TabIndex = 2;
            this.CancelButton2.Text = "Cancel";
            // 
            // LoadSessionDialog
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelButton2;
            this.ClientSize = new System.Drawing.Size(362, 187);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.ServersListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSessionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reconnect Servers";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.ListBox ServersListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton2;
    }
}
