namespace XenAdmin.SettingsPanels
{
    partial class BootInfoPanel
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
            this.ArgsLabel = new System.Windows.Forms.Label();
            this.ArgsTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ArgsLabel
            // 
            this.ArgsLabel.AutoSize = true;
            this.ArgsLabel.Location = new System.Drawing.Point(10, 13);
            this.ArgsLabel.Name = "ArgsLabel";
            this.ArgsLabel.TabIndex = 0;
            this.ArgsLabel.Text = "&Boot parameters:";
            // 
            // ArgsTextBox
            // 
            this.ArgsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ArgsTextBox.Location = new System.Drawing.Point(120, 10);
            this.ArgsTextBox.Name = "ArgsTextBox";
            this.ArgsTextBox.Size = new System.Drawing.Size(510, 20);
            this.ArgsTextBox.TabIndex = 1;
            this.ArgsTextBox.TextChanged += new System.EventHandler(this.ArgsTextBox_TextChanged);
            // 
            // BootInfoPanel
            // 
            this.Controls.Add(this.ArgsLabel);
            this.Controls.Add(this.ArgsTextBox);
            this.Name = "BootInfoPanel";
            this.Size = new System.Drawing.Size(644, 50);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label ArgsLabel;
        internal System.Windows.Forms.TextBox ArgsTextBox;
    }
}
