namespace XenAdmin.Dialogs
{
    partial class SaveSessionDialog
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
            this.SaveButton = new System.Windows.Forms.Button();
            this.DontSaveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(338, 45);
            this.MessageLabel.Text = "Remember the connected servers and reconnect to them the next time the program starts? Passwords are not saved.";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(194, 65);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 25);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "&Remember";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // DontSaveButton
            // 
            this.DontSaveButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DontSaveButton.Location = new System.Drawing.Point(275, 65);
            this.DontSaveButton.Name = "DontSaveButton";
            this.DontSaveButton.Size = new System.Drawing.Size(75, 25);
            this.DontSaveButton.TabIndex = 1;
            this.DontSaveButton.Text = "&Not now";
            this.DontSaveButton.Click += new System.EventHandler(delegate { this.Close(); });
            // 
            // SaveSessionDialog
            // 
            this.AcceptButton = this.SaveButton;
            this.CancelButton = this.DontSaveButton;
            this.ClientSize = new System.Drawing.Size(362, 102);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.DontSaveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveSessionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remember Servers";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button DontSaveButton;
    }
}
