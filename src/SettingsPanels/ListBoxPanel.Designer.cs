namespace XenAdmin.SettingsPanels
{
    partial class ListBoxPanel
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
            this.TitleLabel = new System.Windows.Forms.Label();
            this.TheListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(300, 20);
            this.TitleLabel.TabIndex = 0;
            // 
            // TheListBox
            // 
            this.TheListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheListBox.HorizontalScrollbar = true;
            this.TheListBox.IntegralHeight = false;
            this.TheListBox.Name = "TheListBox";
            this.TheListBox.TabIndex = 1;
            // 
            // ListBoxPanel
            // 
            this.Controls.Add(this.TheListBox);
            this.Controls.Add(this.TitleLabel);
            this.Name = "ListBoxPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(312, 134);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.ListBox TheListBox;
    }
}
