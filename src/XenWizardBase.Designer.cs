namespace XenAdmin
{
    partial class XenWizardBase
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pictureBoxWizard = new System.Windows.Forms.PictureBox();
            this.labelWizard = new System.Windows.Forms.Label();
            this.wizardProgress = new XenAdmin.WizardProgress2<XenAdmin.XenTabPage>();
            this.xenTabControlBody = new System.Windows.Forms.TabControl();
            this.xenTabPageComplete = new XenAdmin.XenTabPage();
            this.textBoxComplete = new System.Windows.Forms.TextBox();
            this.XSHelpButton = new System.Windows.Forms.PictureBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).BeginInit();
            this.xenTabControlBody.SuspendLayout();
            this.xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
            this.panelHeader.Controls.Add(this.pictureBoxWizard);
            this.panelHeader.Controls.Add(this.labelWizard);
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(640, 56);
            this.panelHeader.TabIndex = 0;
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Location = new System.Drawing.Point(8, 8);
            this.pictureBoxWizard.Name = "pictureBoxWizard";
            this.pictureBoxWizard.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxWizard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxWizard.TabIndex = 0;
            this.pictureBoxWizard.TabStop = false;
            // 
            // labelWizard
            // 
            this.labelWizard.AutoSize = true;
            this.labelWizard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWizard.Location = new System.Drawing.Point(56, 18);
            this.labelWizard.Name = "labelWizard";
            this.labelWizard.Size = new System.Drawing.Size(0, 16);
            this.labelWizard.TabIndex = 1;
            // 
            // wizardProgress
            // 
            this.wizardProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.wizardProgress.BackColor = System.Drawing.SystemColors.Control;
            this.wizardProgress.Location = new System.Drawing.Point(0, 56);
            this.wizardProgress.Name = "wizardProgress";
            this.wizardProgress.Size = new System.Drawing.Size(150, 334);
            this.wizardProgress.TabIndex = 1;
            this.wizardProgress.TabStop = false;
            this.wizardProgress.EnteringStep += new System.EventHandler(this.WizardProgress_EnteringStep);
            this.wizardProgress.LeavingStep += new System.EventHandler(this.WizardProgress_LeavingStep);
            // 
            // xenTabControlBody
            // 
            this.xenTabControlBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xenTabControlBody.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.xenTabControlBody.Controls.Add(this.xenTabPageComplete);
            this.xenTabControlBody.ItemSize = new System.Drawing.Size(0, 1);
            this.xenTabControlBody.Location = new System.Drawing.Point(155, 56);
            this.xenTabControlBody.Name = "xenTabControlBody";
            this.xenTabControlBody.SelectedIndex = 0;
            this.xenTabControlBody.Size = new System.Drawing.Size(480, 334);
            this.xenTabControlBody.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.xenTabControlBody.TabIndex = 2;
            this.xenTabControlBody.TabStop = false;
            // 
            // xenTabPageComplete
            // 
            this.xenTabPageComplete.Controls.Add(this.textBoxComplete);
            this.xenTabPageComplete.Location = new System.Drawing.Point(4, 5);
            this.xenTabPageComplete.Name = "xenTabPageComplete";
            this.xenTabPageComplete.Padding = new System.Windows.Forms.Padding(3);
            this.xenTabPageComplete.Size = new System.Drawing.Size(472, 325);
            this.xenTabPageComplete.TabIndex = 0;
            this.xenTabPageComplete.Text = "Finish";
            // 
            // textBoxComplete
            // 
            this.textBoxComplete.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxComplete.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxComplete.Multiline = true;
            this.textBoxComplete.Name = "textBoxComplete";
            this.textBoxComplete.ReadOnly = true;
            this.textBoxComplete.TabIndex = 0;
            this.textBoxComplete.TabStop = false;
            // 
            // XSHelpButton
            // 
            this.XSHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.XSHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.XSHelpButton.Image = global::XenAdmin.Properties.Resources.help_24;
            this.XSHelpButton.Location = new System.Drawing.Point(8, 402);
            this.XSHelpButton.Name = "XSHelpButton";
            this.XSHelpButton.Size = new System.Drawing.Size(24, 24);
            this.XSHelpButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.XSHelpButton.TabIndex = 3;
            this.XSHelpButton.TabStop = false;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrevious.Enabled = false;
            this.buttonPrevious.Location = new System.Drawing.Point(305, 402);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 25);
            this.buttonPrevious.TabIndex = 4;
            this.buttonPrevious.Text = "< Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(388, 402);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 25);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Next >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.Enabled = false;
            this.buttonFinish.Location = new System.Drawing.Point(471, 402);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 25);
            this.buttonFinish.TabIndex = 6;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(554, 402);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // XenWizardBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(640, 440);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.wizardProgress);
            this.Controls.Add(this.xenTabControlBody);
            this.Controls.Add(this.XSHelpButton);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XenWizardBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.XenWizardBase_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizard)).EndInit();
            this.xenTabControlBody.ResumeLayout(false);
            this.xenTabPageComplete.ResumeLayout(false);
            this.xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XSHelpButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        protected System.Windows.Forms.PictureBox pictureBoxWizard;
        protected System.Windows.Forms.Label labelWizard;
        protected XenAdmin.WizardProgress2<XenAdmin.XenTabPage> wizardProgress;
        protected System.Windows.Forms.TabControl xenTabControlBody;
        protected XenAdmin.XenTabPage xenTabPageComplete;
        protected System.Windows.Forms.TextBox textBoxComplete;
        protected System.Windows.Forms.PictureBox XSHelpButton;
        internal System.Windows.Forms.Button buttonPrevious;
        internal System.Windows.Forms.Button buttonNext;
        internal System.Windows.Forms.Button buttonFinish;
        internal System.Windows.Forms.Button buttonCancel;
    }
}
