namespace XenAdmin.Wizards.NewNetworkWizard_Pages
{
    partial class NetWLocation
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
            this.labelNetwork = new System.Windows.Forms.Label();
            this.comboBoxNetwork = new System.Windows.Forms.ComboBox();
            this.checkBoxAutoMAC = new System.Windows.Forms.CheckBox();
            this.labelMAC = new System.Windows.Forms.Label();
            this.textBoxMAC = new System.Windows.Forms.TextBox();
            this.labelBadMAC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNetwork
            // 
            this.labelNetwork.AutoSize = true;
            this.labelNetwork.Location = new System.Drawing.Point(12, 18);
            this.labelNetwork.Name = "labelNetwork";
            this.labelNetwork.TabIndex = 0;
            this.labelNetwork.Text = "&Network:";
            // 
            // comboBoxNetwork
            // 
            this.comboBoxNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNetwork.FormattingEnabled = true;
            this.comboBoxNetwork.Location = new System.Drawing.Point(110, 15);
            this.comboBoxNetwork.Name = "comboBoxNetwork";
            this.comboBoxNetwork.Size = new System.Drawing.Size(345, 21);
            this.comboBoxNetwork.TabIndex = 1;
            this.comboBoxNetwork.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxNetwork_Format);
            // 
            // checkBoxAutoMAC
            // 
            this.checkBoxAutoMAC.AutoSize = true;
            this.checkBoxAutoMAC.Checked = true;
            this.checkBoxAutoMAC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoMAC.Location = new System.Drawing.Point(15, 55);
            this.checkBoxAutoMAC.Name = "checkBoxAutoMAC";
            this.checkBoxAutoMAC.TabIndex = 2;
            this.checkBoxAutoMAC.Text = "&Generate a MAC address automatically";
            this.checkBoxAutoMAC.UseVisualStyleBackColor = true;
            this.checkBoxAutoMAC.CheckedChanged += new System.EventHandler(this.checkBoxAutoMAC_CheckedChanged);
            // 
            // labelMAC
            // 
            this.labelMAC.AutoSize = true;
            this.labelMAC.Location = new System.Drawing.Point(12, 92);
            this.labelMAC.Name = "labelMAC";
            this.labelMAC.TabIndex = 3;
            this.labelMAC.Text = "&MAC address:";
            // 
            // textBoxMAC
            // 
            this.textBoxMAC.Enabled = false;
            this.textBoxMAC.Location = new System.Drawing.Point(110, 89);
            this.textBoxMAC.Name = "textBoxMAC";
            this.textBoxMAC.Size = new System.Drawing.Size(140, 20);
            this.textBoxMAC.TabIndex = 4;
            this.textBoxMAC.TextChanged += new System.EventHandler(this.textBoxMAC_TextChanged);
            // 
            // labelBadMAC
            // 
            this.labelBadMAC.AutoSize = true;
            this.labelBadMAC.ForeColor = System.Drawing.Color.Red;
            this.labelBadMAC.Location = new System.Drawing.Point(107, 116);
            this.labelBadMAC.Name = "labelBadMAC";
            this.labelBadMAC.TabIndex = 5;
            this.labelBadMAC.Text = "Enter six hex pairs, e.g. 00:16:3e:12:34:56";
            this.labelBadMAC.Visible = false;
            // 
            // NetWLocation
            // 
            this.Controls.Add(this.labelNetwork);
            this.Controls.Add(this.comboBoxNetwork);
            this.Controls.Add(this.checkBoxAutoMAC);
            this.Controls.Add(this.labelMAC);
            this.Controls.Add(this.textBoxMAC);
            this.Controls.Add(this.labelBadMAC);
            this.Name = "NetWLocation";
            this.Size = new System.Drawing.Size(470, 325);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelNetwork;
        private System.Windows.Forms.ComboBox comboBoxNetwork;
        private System.Windows.Forms.CheckBox checkBoxAutoMAC;
        private System.Windows.Forms.Label labelMAC;
        private System.Windows.Forms.TextBox textBoxMAC;
        private System.Windows.Forms.Label labelBadMAC;
    }
}
