/*
 * Confirms the deletion of one VM, and optionally its disks, then runs the destruction as a
 * background action on the VM's connection. The dialog closes with OK straight away. The checkbox
 * state, the VM name and the server reference are read at click time, so the background delegate
 * works only from those values and its session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.Dialogs
{
    /// <summary>
    /// Asks before a VM is uninstalled, and whether its disks go with it. Continue destroys the
    /// VM in the background.
    /// </summary>
    public partial class ConfirmVMDeleteDialog : Form
    {
        public static ConfirmVMDeleteDialog TheConfirmVMDeleteDialog;

        /// <summary>
        /// The VM being deleted. Its name fills the message, and its connection and reference drive
        /// the action.
        /// </summary>
        private readonly XenModelObject<VM> vm;

        public ConfirmVMDeleteDialog(XenModelObject<VM> vm)
        {
            InitializeComponent();
            this.vm = vm;
            Text = ConnectionErrorMessages.CONFIRM_VM_DELETE_TITLE;
            MessageLabel.Text = String.Format(ConnectionErrorMessages.CONFIRM_VM_DELETE_MESSAGE, vm.Local.name_label);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TheConfirmVMDeleteDialog = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheConfirmVMDeleteDialog = null;
            base.OnFormClosed(e);
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            bool deleteDisks = DeleteDisksCheckBox.Checked;
            string name = vm.Local.name_label;
            string vmRef = vm.ServerOpaqueRef;
            // Disks are found through the VM's VBDs, and only VBDs of type Disk add their VDI, so
            // other drive types are skipped. VM.destroy runs before any VDI is destroyed. When the
            // box is unchecked the list stays empty and only the VM goes.
            new DelegatedAsyncAction(vm.Connection,
                String.Format(ConnectionErrorMessages.ACTION_VM_DESTROYING, name),
                String.Format(ConnectionErrorMessages.ACTION_VM_DESTROYED, name),
                delegate(Session session)
                {
                    // The disks are listed before the VM and its drives go.
                    List<string> vdis = new List<string>();
                    if (deleteDisks)
                    {
                        foreach (XenRef<VBD> vbd in VM.get_record(session, vmRef).VBDs)
                        {
                            VBD record = VBD.get_record(session, vbd);
                            if (record.type == vbd_type.Disk)
                                vdis.Add(record.VDI);
                        }
                    }
                    VM.destroy(session, vmRef);
                    foreach (string vdi in vdis)
                        VDI.destroy(session, vdi);
                })
            { VM = vm }.RunAsync();
            // The dialog closes without waiting, and the outcome is left to the action.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
