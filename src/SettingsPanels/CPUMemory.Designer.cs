namespace XenAdmin.SettingsPanels
{
    partial class CPUMemory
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
            this.VCPUsLabel = new System.Windows.Forms.Label();
            this.VCPUsUpDown = new System.Windows.Forms.NumericUpDown();
            this.MemoryLabel = new System.Windows.Forms.Label();
            this.MemoryUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.VCPUsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // VCPUsLabel
            // 
            this.VCPUsLabel.AutoSize = true;
            this.VCPUsLabel.Location = new System.Drawing.Point(10, 12);
            this.VCPUsLabel.Name = "VCPUsLabel";
            this.VCPUsLabel.TabIndex = 0;
            this.VCPUsLabel.Text = "&Virtual CPUs:";
            // 
            // VCPUsUpDown
            // 
            this.VCPUsUpDown.Location = new System.Drawing.Point(120, 10);
            this.VCPUsUpDown.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.VCPUsUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.VCPUsUpDown.Name = "VCPUsUpDown";
            this.VCPUsUpDown.Size = new System.Drawing.Size(80, 20);
            this.VCPUsUpDown.TabIndex = 1;
            this.VCPUsUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.VCPUsUpDown.ValueChanged += new System.EventHandler(this.UpDown_ValueChanged);
            // 
            // MemoryLabel
            // 
            this.MemoryLabel.AutoSize = true;
            this.MemoryLabel.Location = new System.Drawing.Point(10, 42);
            this.MemoryLabel.Name = "MemoryLabel";
            this.MemoryLabel.TabIndex = 2;
            this.MemoryLabel.Text = "&Memory (MB):";
            // 
            // MemoryUpDown
            // 
            this.MemoryUpDown.Increment = new decimal(new int[] { 64, 0, 0, 0 });
            this.MemoryUpDown.Location = new System.Drawing.Point(120, 40);
            this.MemoryUpDown.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
            this.MemoryUpDown.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.MemoryUpDown.Name = "MemoryUpDown";
            this.MemoryUpDown.Size = new System.Drawing.Size(80, 20);
            this.MemoryUpDown.TabIndex = 3;
            this.MemoryUpDown.Value = new decimal(new int[] { 256, 0, 0, 0 });
            this.MemoryUpDown.ValueChanged += new System.EventHandler(this.UpDown_ValueChanged);
            // 
            // CPUMemory
            // 
            this.Controls.Add(this.VCPUsLabel);
            this.Controls.Add(this.VCPUsUpDown);
            this.Controls.Add(this.MemoryLabel);
            this.Controls.Add(this.MemoryUpDown);
            this.Name = "CPUMemory";
            this.Size = new System.Drawing.Size(644, 80);
            ((System.ComponentModel.ISupportInitialize)(this.VCPUsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label VCPUsLabel;
        internal System.Windows.Forms.NumericUpDown VCPUsUpDown;
        private System.Windows.Forms.Label MemoryLabel;
        internal System.Windows.Forms.NumericUpDown MemoryUpDown;
    }
}
