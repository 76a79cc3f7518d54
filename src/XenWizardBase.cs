using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XenAdmin.Model;
using XenAdmin.Network;

namespace XenAdmin
{
    /// <summary>
    /// The frame every wizard derives from: a header with an icon and the current step's caption,
    /// the list of steps on the left, the step pages in the middle and the Previous, Next,
    /// Finish and Cancel buttons along the bottom. A subclass adds its pages to
    /// xenTabControlBody, lists them (ending with xenTabPageComplete) in wizardProgress.Steps
    /// and overrides FinishWizard to do its work.
    /// </summary>
    public partial class XenWizardBase : Form
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected XenConnection xenConnection;
        protected IXenModelObject xenModelObject;

        public XenWizardBase()
        {
            InitializeComponent();
        }

        public XenWizardBase(XenConnection connection, IXenModelObject xenModelObject)
            : this()
        {
            this.xenConnection = connection;
            this.xenModelObject = xenModelObject;
        }

        #region Steps

        /// <summary>
        /// Shows the page of the step just entered and sets the buttons for it: Previous unless
        /// on the first step, Next unless on the last, Finish only on the last. Also called
        /// directly with null arguments.
        /// </summary>
        protected virtual void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            XenTabPage page = wizardProgress.CurrentStepTabPage;
            if (page == null)
                return;

            xenTabControlBody.SelectedTab = page;
            if (!string.IsNullOrEmpty(page.AccessibleDescription))
                labelWizard.Text = page.AccessibleDescription;

            buttonPrevious.Enabled = !wizardProgress.IsFirstStep;
            buttonNext.Enabled = !wizardProgress.IsLastStep && AllowNextStep();
            buttonFinish.Enabled = wizardProgress.IsLastStep;
        }

        /// <summary>
        /// Raised while the step being left is still current. The base does nothing.
        /// </summary>
        protected virtual void WizardProgress_LeavingStep(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Whether there is a step after the current one.
        /// </summary>
        protected bool AllowNextStep()
        {
            return !wizardProgress.IsLastStep;
        }

        /// <summary>
        /// Does the wizard's work. The base closes the wizard; overrides call it last.
        /// </summary>
        protected virtual void FinishWizard()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Puts the focus on the first control, in tab order, that can take it, looking inside
        /// containers.
        /// </summary>
        protected void FocusFirstControl(Control.ControlCollection controls)
        {
            FocusFirst(controls);
        }

        private static bool FocusFirst(Control.ControlCollection controls)
        {
            List<Control> ordered = controls.Cast<Control>().OrderBy(c => c.TabIndex).ToList();
            foreach (Control control in ordered)
            {
                if (!control.Visible || !control.Enabled)
                    continue;
                if (control.HasChildren && FocusFirst(control.Controls))
                    return true;
                if (control.TabStop && control.CanSelect && control.CanFocus)
                {
                    control.Focus();
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Shows the current step's page, and its caption, when the wizard opens: reordering the
        /// pages in a designer can leave another page selected. The button states are left as
        /// the subclass's constructor set them (for example Next held back until a name is typed).
        /// </summary>
        private void XenWizardBase_Load(object sender, EventArgs e)
        {
            XenTabPage page = wizardProgress.CurrentStepTabPage;
            if (page == null)
                return;

            xenTabControlBody.SelectedTab = page;
            if (!string.IsNullOrEmpty(page.AccessibleDescription))
                labelWizard.Text = page.AccessibleDescription;
            wizardProgress.Invalidate();
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            if (!wizardProgress.IsFirstStep)
                wizardProgress.CurrentStep--;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (!wizardProgress.IsLastStep)
                wizardProgress.CurrentStep++;
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            FinishWizard();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
