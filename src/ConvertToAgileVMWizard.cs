/*
 * Walks the user through an explanation page, a page for choosing a shared non-ISO storage
 * repository, and a completion page, then starts a VM copy onto the chosen repository. The
 * constructor fills the repository list from the connection's cached SRs and preselects the first
 * one. FinishWizard reads that selection, checks it and the VM, and in every case ends by calling
 * the base finish, even when a check fails or an exception is thrown.
 */
using System;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Network;
using XenAPI;
using XenAdmin.Core;
using XenAdmin.Help;
using XenAdmin.Model;

namespace XenAdmin
{
    public partial class ConvertToAgileVMWizard : XenWizardBase
    {
        private XenModelObject<VM> vm = null;
        private XenConnection connection = null;

        /// <summary>
        /// Wraps an SR so the list box displays its name_label while keeping the model object for
        /// FinishWizard to read back.
        /// </summary>
        private class SrWrapper
        {
            private XenAdmin.Model.XenModelObject<SR> sr;
            public SrWrapper(XenAdmin.Model.XenModelObject<SR> sr)
            {
                this.sr = sr;
            }
            public override string ToString()
            {
                return this.sr.Server.name_label;
            }
            public XenAdmin.Model.XenModelObject<SR> SR
            {
                get { return this.sr; }
            }
        }

        public ConvertToAgileVMWizard(XenConnection connection, XenModelObject<VM> vm)
            : base(connection, vm)
        {
            InitializeComponent();
            this.connection = connection;
            this.vm = vm;

            // The order of these calls sets the order of the steps in the progress display.
            wizardProgress.Steps.Add(explanationTabPage);
            wizardProgress.Steps.Add(selectSRTabPage);
            wizardProgress.Steps.Add(xenTabPageComplete);
            labelWizard.Text = xenTabControlBody.SelectedTab.AccessibleDescription;

            foreach (XenModelObject<SR> sr in connection.XenModelObjectCollection.SR.Values)
            {
                // Only shared SRs whose content type is not "iso" are offered; if none qualify,
                // the list stays empty and nothing is selected.
                if (sr.Server.content_type != "iso" && sr.Server.shared)
                {
                    srListBox.Items.Add(new SrWrapper(sr));
                }
            }

            // Setting SelectedIndex to 0 on an empty ListBox would throw, so the preselection
            // waits until at least one SR was added.
            if (srListBox.Items.Count > 0)
            {
                srListBox.SelectedIndex = 0;
            }
        }

        protected override void FinishWizard()
        {
            try
            {
                // SelectedItem is null when nothing is selected, for example when no SR qualified,
                // so the cast gives null rather than throwing.
                SrWrapper sw = (SrWrapper)srListBox.SelectedItem;
                if (sw == null)
                {
                    log.Error("ConvertToAgileVMWizard: srWrapper = null in FinishWizard");
                    MessageBox.Show(ConnectionErrorMessages.CONVERT_TO_AGILE_VM_INTERNAL_ERROR);
                    return;
                }
                XenModelObject<SR> sr = sw.SR;
                if (sr == null)
                {
                    log.Error("ConvertToAgileVMWizard: sr = null in FinishWizard");
                    MessageBox.Show(ConnectionErrorMessages.CONVERT_TO_AGILE_VM_INTERNAL_ERROR);
                    return;
                }
                if (vm == null)
                {
                    log.Error("ConvertToAgileVMWizard: vm = null in FinishWizard");
                    MessageBox.Show(ConnectionErrorMessages.CONVERT_TO_AGILE_VM_INTERNAL_ERROR);
                    return;
                }
                // The copy is sent to the chosen SR through the host that GetStorageHost returns
                // for this connection.
                XenModelObject<Host> host = vm.Server.GetStorageHost(connection);
                new VmAction(connection, VmActionKind.Copy, vm, host, sr).RunAsync();
            }
            finally
            {
                // Placed in finally so that the early returns above and any exception still
                // complete the wizard.
                base.FinishWizard();
            }
        }

        #region EventHandlers

        private void ConvertToAgileVMWizard_Load(object sender, EventArgs e)
        {
            CenterToParent();
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            HelpManager.Launch("ConvertToAgileVMWizard");
        }

        /// <summary>
        /// Setting Handled stops the help request from going on to parent controls after the help
        /// topic opens.
        /// </summary>
        private void ConvertToAgileVMWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch("ConvertToAgileVMWizard");
            hlpevent.Handled = true;
        }

        #endregion
    }
}
