using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Core;
using XenAdmin.Help;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Wizards
{
    /// <summary>
    /// Creates a storage repository on a connection: the type (NFS, iSCSI or a local disk), then
    /// its location on the page for that type, then Finish runs SR.create as an action.
    /// </summary>
    public partial class NewSRWizard : XenWizardBase
    {
        /// <summary>
        /// The open wizard; null again once it has closed.
        /// </summary>
        public static NewSRWizard TheSRWizard;

        public WizardProgress2<XenTabPage> myWizardProgress;

        private readonly XenConnection connection;

        public NewSRWizard(XenConnection connection)
            : base(connection, null)
        {
            this.connection = connection;
            TheSRWizard = this;
            InitializeComponent();

            // The Location step is the page of the chosen type; SrTypeRadioButton_CheckedChanged
            // swaps it.
            wizardProgress.Steps.Add(xenTabPageChooseSrType);
            wizardProgress.Steps.Add(LocationPage);
            wizardProgress.Steps.Add(xenTabPageComplete);
            wizardProgress.CurrentStep = 0;
            myWizardProgress = wizardProgress;

            Text = ConnectionErrorMessages.NEWSR_TEXT;
        }

        /// <summary>
        /// The location page of the chosen type.
        /// </summary>
        private XenTabPage LocationPage
        {
            get
            {
                if (IScsiRadioButton.Checked)
                    return xenTabPageISCSI;
                if (LocalDiskRadioButton.Checked)
                    return xenTabPageLocal;
                return xenTabPageNfs;
            }
        }

        /// <summary>
        /// Whether every field the location page needs is filled; the NFS share must be
        /// server:path with both parts given.
        /// </summary>
        private bool LocationFilled()
        {
            if (LocationPage == xenTabPageNfs)
            {
                string[] share = NfsServerPathTextBox.Text.Trim().Split(new char[] { ':' }, 2);
                return NfsNameTextBox.Text.Trim().Length > 0 && share.Length == 2
                    && share[0].Length > 0 && share[1].Length > 0;
            }
            if (LocationPage == xenTabPageISCSI)
                return IScsiNameTextBox.Text.Trim().Length > 0 && IScsiTargetTextBox.Text.Trim().Length > 0
                    && IScsiTargetIqnTextBox.Text.Trim().Length > 0 && IScsiLunTextBox.Text.Trim().Length > 0;
            return LocalNameTextBox.Text.Trim().Length > 0 && LocalDeviceTextBox.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Where the storage is, as the summary and the SR's description show it.
        /// </summary>
        private string SrLocation
        {
            get
            {
                if (LocationPage == xenTabPageNfs)
                    return NfsServerPathTextBox.Text.Trim();
                if (LocationPage == xenTabPageISCSI)
                    return IScsiTargetTextBox.Text.Trim() + " " + IScsiTargetIqnTextBox.Text.Trim() + " LUN " + IScsiLunTextBox.Text.Trim();
                return LocalDeviceTextBox.Text.Trim();
            }
        }

        private string SrName
        {
            get
            {
                if (LocationPage == xenTabPageNfs)
                    return NfsNameTextBox.Text.Trim();
                if (LocationPage == xenTabPageISCSI)
                    return IScsiNameTextBox.Text.Trim();
                return LocalNameTextBox.Text.Trim();
            }
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            base.WizardProgress_EnteringStep(sender, e);

            if (wizardProgress.CurrentStepTabPage == LocationPage)
                buttonNext.Enabled = LocationFilled();
            else if (wizardProgress.IsLastStep)
                textBoxComplete.Text = string.Format(ConnectionErrorMessages.NEWSR_NAME_PATH, SrName, SrLocation);

            FocusFirstControl(wizardProgress.CurrentStepTabPage.Controls);
            if (wizardProgress.IsLastStep && buttonFinish.CanFocus)
                buttonFinish.Focus();
        }

        /// <summary>
        /// Runs SR.create on the pool master as an action and closes; the action reports a server
        /// refusal (such as storage the server cannot reach) itself.
        /// </summary>
        protected override void FinishWizard()
        {
            string name = SrName;
            string type;
            string description;
            bool shared = true;
            Dictionary<string, string> deviceConfig = new Dictionary<string, string>();
            if (LocationPage == xenTabPageNfs)
            {
                string[] share = NfsServerPathTextBox.Text.Trim().Split(new char[] { ':' }, 2);
                type = "nfs";
                deviceConfig["server"] = share[0];
                deviceConfig["serverpath"] = share[1];
                if (serverOptionsTextBox.Text.Trim().Length > 0)
                    deviceConfig["options"] = serverOptionsTextBox.Text.Trim();
                description = string.Format(ConnectionErrorMessages.NEWSR_DESCRIPTION, SrLocation);
            }
            else if (LocationPage == xenTabPageISCSI)
            {
                type = "lvmoiscsi";
                deviceConfig["target"] = IScsiTargetTextBox.Text.Trim();
                deviceConfig["targetIQN"] = IScsiTargetIqnTextBox.Text.Trim();
                deviceConfig["LUN"] = IScsiLunTextBox.Text.Trim();
                description = string.Format(ConnectionErrorMessages.NEWSR_DESCRIPTION, SrLocation);
            }
            else
            {
                type = "lvm";
                shared = false;
                deviceConfig["device"] = LocalDeviceTextBox.Text.Trim();
                description = string.Format(ConnectionErrorMessages.NEWSR_LOCAL_DESCRIPTION, SrLocation);
            }

            XenModelObject<Host> master = Helpers.GetMaster(connection);
            string host = master == null ? null : master.ServerOpaqueRef;
            new DelegatedAsyncAction(connection, string.Format(ConnectionErrorMessages.NEWSR_ACTION, name),
                ConnectionErrorMessages.NEWSR_COMPLETE,
                delegate(Session session)
                {
                    SR.create(session, host, deviceConfig, 0, name, description, type, "user", shared);
                }).RunAsync();

            base.FinishWizard();
        }

        #region Control event handlers

        /// <summary>
        /// The Location step becomes the page of the type just chosen.
        /// </summary>
        private void SrTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            wizardProgress.Steps[1] = LocationPage;
            wizardProgress.Invalidate();
        }

        private void LocationTextBox_TextChanged(object sender, EventArgs e)
        {
            if (wizardProgress.CurrentStepTabPage == LocationPage)
                buttonNext.Enabled = LocationFilled();
        }

        private void NewSRWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch("NewSRWizard");
            hlpevent.Handled = true;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            HelpManager.Launch("NewSRWizard");
        }

        private void NewSRWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            TheSRWizard = null;
        }

        #endregion
    }
}
