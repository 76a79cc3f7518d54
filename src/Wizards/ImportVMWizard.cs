/*
 * Builds a Windows Forms wizard that collects a file path, a host affinity and a storage
 * repository, then starts an asynchronous VM or template import on one connection. The constructor
 * fills the designer-created tab pages with picker controls and registers them as wizard steps,
 * leaving out the affinity step when importing a template. Each time a step is entered, the wizard
 * updates Next for the path page and copies the chosen affinity into the SR picker. FinishWizard
 * gathers all three choices plus the start flag into an ImportVmAction.
 */
using System;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Core;
using XenAdmin.Dialogs;
using XenAdmin.Help;
using XenAdmin.Model;
using XenAdmin.Wizards.ImportVMWizard_Pages;
using XenAdmin.Wizards.NewVMWizard_Pages;
using XenAPI;

namespace XenAdmin.Wizards
{
    public class ImportVMWizard : XenWizardBase
    {
        public AffinityPicker affinityPicker;
        public SrPicker srPicker;
        public PathPicker pathPicker;
        
        /// <summary>
        /// Points at the most recently constructed wizard and is set back to null when that form
        /// closes.
        /// </summary>
        public static ImportVMWizard TheImportVMWizard;

        public WizardProgress2<XenTabPage> myWizardProgress;

        private XenAdmin.Network.XenConnection connection;
        private readonly bool ImportTemplate;

        private System.ComponentModel.IContainer components = null;
        private XenTabPage SelectPathPage;
        private XenTabPage SelectSRPage;
        private XenTabPage SelectAffinityPage;
        public CheckBox startVmOnFinish;

        /// <summary>
        ///  Creates a new ImportVMWizard.
        /// </summary>
        /// <param name="connection">The connection that the Wizard should take place on.
        /// This cannot be null.</param>
        /// <param name="ImportTemplate"></param>
        public ImportVMWizard(XenAdmin.Network.XenConnection connection, bool ImportTemplate)
            : base(connection, null)
        {
            this.connection = connection;
            this.ImportTemplate = ImportTemplate;
            TheImportVMWizard = this;
            InitializeComponent();

            // The pickers are created after InitializeComponent because the pages they are added
            // to only exist from that point.
            pathPicker = new PathPicker(this, ImportTemplate);
            SelectPathPage.Controls.Add(pathPicker);
            pathPicker.Dock = DockStyle.Fill;

            affinityPicker = new AffinityPicker(connection);
            SelectAffinityPage.Controls.Add(affinityPicker);
            affinityPicker.Dock = DockStyle.Fill;

            srPicker = new SrPicker(connection, ImportTemplate);
            SelectSRPage.Controls.Add(srPicker);
            srPicker.Dock = DockStyle.Fill;

            // Step order is path, affinity, SR, then the completion page; with a template there
            // are three steps instead of four.
            wizardProgress.Steps.Add(SelectPathPage);
            if (!ImportTemplate)
                wizardProgress.Steps.Add(SelectAffinityPage);
            wizardProgress.Steps.Add(SelectSRPage);
            wizardProgress.Steps.Add(xenTabPageComplete);
            wizardProgress.CurrentStep = 0;

            FormClosed += ImportVMWizard_FormClosed;

            myWizardProgress = wizardProgress;
            startVmOnFinish.Visible = !ImportTemplate;

            // Title and completion text follow the same template flag that decides the steps and
            // hides the start checkbox.
            Text = ImportTemplate ? ConnectionErrorMessages.IMPORT_WIZARD_TEMPLATE_TITLE : ConnectionErrorMessages.IMPORT_WIZARD_VM_TITLE;
            textBoxComplete.Text = ImportTemplate ? ConnectionErrorMessages.IMPORT_WIZARD_TEMPLATE_COMPLETE_TEXT : ConnectionErrorMessages.IMPORT_WIZARD_VM_COMPLETE_TEXT;
        }

        private void ImportVMWizard_Shown(object sender, EventArgs e)
        {
            // Running the step handler once on show sets the Next button for the first page,
            // before any step change has happened.
            WizardProgress_EnteringStep(null, null);
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            base.WizardProgress_EnteringStep(sender, e);

            if (wizardProgress.CurrentStepTabPage == SelectPathPage)
            {
                buttonNext.Enabled = pathPicker.ValidPath();
            }
            else if (wizardProgress.CurrentStepTabPage == SelectSRPage)
            {
                // Copying the affinity each time the SR page is entered lets the SR picker work
                // from the host chosen on the earlier step, even after going back and changing it.
                srPicker.Affinity = affinityPicker.Affinity;
            }

            FocusFirstControl(wizardProgress.CurrentStepTabPage.Controls);
            if (wizardProgress.IsLastStep && buttonFinish.CanFocus)
                buttonFinish.Focus();
        }

        protected override void FinishWizard()
        {
            XenModelObject<Host> host = affinityPicker.Affinity;
            XenModelObject<SR> sr = srPicker.SR;
            string path = pathPicker.Path;
            bool vmStart = startVmOnFinish.Checked;

            // The import runs asynchronously, so the wizard closes through base.FinishWizard
            // without waiting for it.
            ImportVmAction action = new ImportVmAction(connection, host, path, sr, vmStart);
            action.RunAsync();

            base.FinishWizard();
        }

        #region Control event handlers

        private void ImportVMWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch(ImportTemplate ? "ImportTemplateWizard" : "ImportVMWizard");
            hlpevent.Handled = true;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            HelpManager.Launch(ImportTemplate ? "ImportTemplateWizard" : "ImportVMWizard");
        }

        #endregion

        private void ImportVMWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            TheImportVMWizard = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each SetChildIndex call moves a page to the front of the tab control's
        /// collection, and the start checkbox begins checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportVMWizard));
            SelectPathPage = new XenTabPage();
            SelectAffinityPage = new XenTabPage();
            SelectSRPage = new XenTabPage();
            startVmOnFinish = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)pictureBoxWizard).BeginInit();
            xenTabControlBody.SuspendLayout();
            xenTabPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)XSHelpButton).BeginInit();
            SuspendLayout();
            // 
            // pictureBoxWizard
            // 
            pictureBoxWizard.Image = XenAdmin.Properties.Resources.importvm_32;
            // 
            // xenTabControlBody
            // 
            xenTabControlBody.BackColor = System.Drawing.SystemColors.Control;
            xenTabControlBody.Controls.Add(SelectSRPage);
            xenTabControlBody.Controls.Add(SelectAffinityPage);
            xenTabControlBody.Controls.Add(SelectPathPage);
            xenTabControlBody.SelectedIndex = 2;
            xenTabControlBody.SelectedTab = SelectAffinityPage;
            resources.ApplyResources(xenTabControlBody, "xenTabControlBody");
            xenTabControlBody.Controls.SetChildIndex(SelectPathPage, 0);
            xenTabControlBody.Controls.SetChildIndex(SelectAffinityPage, 0);
            xenTabControlBody.Controls.SetChildIndex(SelectSRPage, 0);
            xenTabControlBody.Controls.SetChildIndex(xenTabPageComplete, 0);
            // 
            // xenTabPageComplete
            // 
            resources.ApplyResources(xenTabPageComplete, "xenTabPageComplete");
            xenTabPageComplete.BackColor = System.Drawing.SystemColors.Control;
            xenTabPageComplete.Controls.Add(startVmOnFinish);
            xenTabPageComplete.Controls.SetChildIndex(startVmOnFinish, 0);
            xenTabPageComplete.Controls.SetChildIndex(textBoxComplete, 0);
            // 
            // textBoxComplete
            // 
            resources.ApplyResources(textBoxComplete, "textBoxComplete");
            // 
            // XSHelpButton
            // 
            resources.ApplyResources(XSHelpButton, "XSHelpButton");
            XSHelpButton.Click += new EventHandler(XSHelpButton_Click);
            // 
            // SelectPathPage
            // 
            resources.ApplyResources(SelectPathPage, "SelectPathPage");
            SelectPathPage.AccessibleRole = AccessibleRole.None;
            SelectPathPage.BackColor = System.Drawing.SystemColors.Control;
            SelectPathPage.Name = "SelectPathPage";
            // 
            // SelectAffinityPage
            // 
            resources.ApplyResources(SelectAffinityPage, "SelectAffinityPage");
            SelectAffinityPage.BackColor = System.Drawing.SystemColors.Control;
            SelectAffinityPage.Name = "SelectAffinityPage";
            // 
            // SelectSRPage
            // 
            resources.ApplyResources(SelectSRPage, "SelectSRPage");
            SelectSRPage.BackColor = System.Drawing.SystemColors.Control;
            SelectSRPage.Name = "SelectSRPage";
            // 
            // startVmOnFinish
            // 
            resources.ApplyResources(startVmOnFinish, "startVmOnFinish");
            startVmOnFinish.Checked = true;
            startVmOnFinish.CheckState = CheckState.Checked;
            startVmOnFinish.Name = "startVmOnFinish";
            startVmOnFinish.UseVisualStyleBackColor = true;
            // 
            // ImportVMWizard
            // 
            resources.ApplyResources(this, "$this");
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ImportVMWizard";
            Shown += new EventHandler(ImportVMWizard_Shown);
            HelpRequested += new HelpEventHandler(ImportVMWizard_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)pictureBoxWizard).EndInit();
            xenTabControlBody.ResumeLayout(false);
            xenTabPageComplete.ResumeLayout(false);
            xenTabPageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)XSHelpButton).EndInit();
            ResumeLayout(false);
        }
    }
}
