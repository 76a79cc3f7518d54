namespace XenAdmin.Wizards.ImportVMWizard_Pages
{
    partial class SrPicker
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
            this.hintLabel = new System.Windows.Forms.Label();
            this.srListBox = new XenAdmin.Controls.ListBoxWithIcons();
            this.SuspendLayout();
            // 
            // hintLabel
            // 
            this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hintLabel.Location = new System.Drawing.Point(3, 3);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(464, 40);
            this.hintLabel.TabIndex = 0;
            // 
            // srListBox
            // 
            this.srListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.srListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.srListBox.FormattingEnabled = true;
            this.srListBox.Location = new System.Drawing.Point(6, 50);
            this.srListBox.Name = "srListBox";
            this.srListBox.Size = new System.Drawing.Size(461, 264);
            this.srListBox.TabIndex = 1;
            // 
            // SrPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.srListBox);
            this.Controls.Add(this.hintLabel);
            this.Name = "SrPicker";
            this.Size = new System.Drawing.Size(470, 325);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label hintLabel;
        public XenAdmin.Controls.ListBoxWithIcons srListBox;
    }
}
