namespace XenAdmin.Wizards.NewNetworkWizard_Pages
{
    partial class NetWFinish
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFinish = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelFinish
            // 
            this.labelFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Padding = new System.Windows.Forms.Padding(9);
            this.labelFinish.TabIndex = 0;
            // 
            // NetWFinish
            // 
            this.Controls.Add(this.labelFinish);
            this.Name = "NetWFinish";
            this.Size = new System.Drawing.Size(470, 325);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelFinish;
    }
}
