namespace XenAdmin.Wizards.NewVMWizard_Pages
{
    partial class AffinityPicker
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AffinityPicker));
            this.ChooseServerDynamicallyRadioButton = new System.Windows.Forms.RadioButton();
            this.AvailableServersRadioButton = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.affinityListBox = new XenAdmin.Controls.ListBoxWithIcons();
            this.SuspendLayout();
            // 
            // ChooseServerDynamicallyRadioButton
            // 
            resources.ApplyResources(this.ChooseServerDynamicallyRadioButton, "ChooseServerDynamicallyRadioButton");
            this.ChooseServerDynamicallyRadioButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChooseServerDynamicallyRadioButton.Name = "ChooseServerDynamicallyRadioButton";
            this.ChooseServerDynamicallyRadioButton.UseVisualStyleBackColor = true;
            // 
            // AvailableServersRadioButton
            // 
            resources.ApplyResources(this.AvailableServersRadioButton, "AvailableServersRadioButton");
            this.AvailableServersRadioButton.Checked = true;
            this.AvailableServersRadioButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AvailableServersRadioButton.Name = "AvailableServersRadioButton";
            this.AvailableServersRadioButton.TabStop = true;
            this.AvailableServersRadioButton.UseVisualStyleBackColor = true;
            this.AvailableServersRadioButton.CheckedChanged += new System.EventHandler(this.AvailableServersRadioButton_CheckedChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label7.Name = "label7";
            // 
            // affinityListBox
            // 
            resources.ApplyResources(this.affinityListBox, "affinityListBox");
            this.affinityListBox.DisplayMember = "Server";
            this.affinityListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.affinityListBox.FormattingEnabled = true;
            this.affinityListBox.ImageList = null;
            this.affinityListBox.Name = "affinityListBox";
            // 
            // AffinityPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.affinityListBox);
            this.Controls.Add(this.AvailableServersRadioButton);
            this.Controls.Add(this.ChooseServerDynamicallyRadioButton);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Name = "AffinityPicker";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton ChooseServerDynamicallyRadioButton;
        private System.Windows.Forms.RadioButton AvailableServersRadioButton;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private XenAdmin.Controls.ListBoxWithIcons affinityListBox;
    }
}
