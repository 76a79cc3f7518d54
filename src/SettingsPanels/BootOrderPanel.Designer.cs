namespace XenAdmin.SettingsPanels
{
    partial class BootOrderPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.BootLabel = new System.Windows.Forms.Label();
            this.BootListBox = new System.Windows.Forms.ListBox();
            this.UpButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BootLabel
            // 
            this.BootLabel.AutoSize = true;
            this.BootLabel.Location = new System.Drawing.Point(10, 10);
            this.BootLabel.Name = "BootLabel";
            this.BootLabel.TabIndex = 0;
            this.BootLabel.Text = "&Boot order:";
            // 
            // BootListBox
            // 
            this.BootListBox.IntegralHeight = false;
            this.BootListBox.Location = new System.Drawing.Point(10, 30);
            this.BootListBox.Name = "BootListBox";
            this.BootListBox.Size = new System.Drawing.Size(200, 60);
            this.BootListBox.TabIndex = 1;
            this.BootListBox.SelectedIndexChanged += new System.EventHandler(this.BootListBox_SelectedIndexChanged);
            // 
            // UpButton
            // 
            this.UpButton.Location = new System.Drawing.Point(220, 30);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(80, 23);
            this.UpButton.TabIndex = 2;
            this.UpButton.Text = "Move &Up";
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Location = new System.Drawing.Point(220, 60);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(80, 23);
            this.DownButton.TabIndex = 3;
            this.DownButton.Text = "Move &Down";
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // BootOrderPanel
            // 
            this.Controls.Add(this.BootLabel);
            this.Controls.Add(this.BootListBox);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.DownButton);
            this.Name = "BootOrderPanel";
            this.Size = new System.Drawing.Size(644, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label BootLabel;
        internal System.Windows.Forms.ListBox BootListBox;
        internal System.Windows.Forms.Button UpButton;
        internal System.Windows.Forms.Button DownButton;
    }
}
