using System;

namespace XenAdmin
{
    public partial class GeneralTabPanel : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralTabPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnRevert = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.generalPanel1 = new XenAdmin.SettingsPanels.GeneralPanel();
            this.listBoxPanelLicence = new XenAdmin.SettingsPanels.ListBoxPanel();
            this.listBoxPanelVersion = new XenAdmin.SettingsPanels.ListBoxPanel();
            this.listBoxPanelCPU = new XenAdmin.SettingsPanels.ListBoxPanel();
            this.listBoxPanelMemory = new XenAdmin.SettingsPanels.ListBoxPanel();
            this.headerPanel1 = new XenAdmin.SettingsPanels.HeaderPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.generalPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.listBoxPanelLicence, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.listBoxPanelVersion, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.listBoxPanelCPU, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.listBoxPanelMemory, 0, 2);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(600, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnRevert
            // 
            resources.ApplyResources(this.btnRevert, "btnRevert");
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.UseVisualStyleBackColor = true;
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel3.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnApply, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.headerPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnRevert, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // generalPanel1
            // 
            resources.ApplyResources(this.generalPanel1, "generalPanel1");
            this.generalPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.generalPanel1, 2);
            this.generalPanel1.Name = "generalPanel1";
            this.generalPanel1.ServerDescription = "";
            this.generalPanel1.ServeriSCSI = "";
            this.generalPanel1.ServerName = "";
            // 
            // listBoxPanelLicence
            // 
            this.listBoxPanelLicence.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.listBoxPanelLicence, "listBoxPanelLicence");
            this.listBoxPanelLicence.Name = "listBoxPanelLicence";
            // 
            // listBoxPanelVersion
            // 
            this.listBoxPanelVersion.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.listBoxPanelVersion, "listBoxPanelVersion");
            this.listBoxPanelVersion.Name = "listBoxPanelVersion";
            // 
            // listBoxPanelCPU
            // 
            this.listBoxPanelCPU.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.listBoxPanelCPU, "listBoxPanelCPU");
            this.listBoxPanelCPU.Name = "listBoxPanelCPU";
            // 
            // listBoxPanelMemory
            // 
            this.listBoxPanelMemory.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.listBoxPanelMemory, "listBoxPanelMemory");
            this.listBoxPanelMemory.Name = "listBoxPanelMemory";
            // 
            // headerPanel1
            // 
            resources.ApplyResources(this.headerPanel1, "headerPanel1");
            this.headerPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel3.SetColumnSpan(this.headerPanel1, 2);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.XenModelObject = null;
            // 
            // GeneralTabPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel3);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "GeneralTabPanel";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private XenAdmin.SettingsPanels.HeaderPanel headerPanel1;
        private XenAdmin.SettingsPanels.GeneralPanel generalPanel1;
        private XenAdmin.SettingsPanels.ListBoxPanel listBoxPanelMemory;
        private XenAdmin.SettingsPanels.ListBoxPanel listBoxPanelCPU;
        private XenAdmin.SettingsPanels.ListBoxPanel listBoxPanelVersion;
        private XenAdmin.SettingsPanels.ListBoxPanel listBoxPanelLicence;
        private System.Windows.Forms.Button btnRevert;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }





    public partial class AlertDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button ContinueButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button CancelButton2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label AlertLabel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertDialog));
            this.ContinueButton = new System.Windows.Forms.Button();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AlertLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ContinueButton
            // 
            this.ContinueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ContinueButton, "ContinueButton");
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // CancelButton2
            // 
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelButton2, "CancelButton2");
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.UseVisualStyleBackColor = true;
            this.CancelButton2.Click += new System.EventHandler(this.CancelButton2_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // AlertLabel
            // 
            resources.ApplyResources(this.AlertLabel, "AlertLabel");
            this.AlertLabel.Name = "AlertLabel";
            // 
            // AlertDialog
            // 
            this.AcceptButton = this.ContinueButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton2;
            this.Controls.Add(this.AlertLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.CancelButton2);
            this.Controls.Add(this.ContinueButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
