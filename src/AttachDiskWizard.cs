/*
 * Lets the user pick an existing virtual disk and attach it to a VM at a given device slot,
 * optionally read-only. The constructor lists the non-ISO repositories and selects the first. That
 * fires listBoxSRs_SelectedIndexChanged, which fills the disk list with attachable disks and
 * selects the first, which in turn makes listBoxVDIs_SelectedIndexChanged set the read-only box.
 * Next is recalculated with nextButtonEnabled whenever the disk selection or the step changes.
 * FinishWizard builds a VBD from the chosen disk, the VM, the slot and the checkbox, and saves it
 * through an asynchronous action.
 */
using System;
using System.Windows.Forms;
using XenAdmin.Network;
using XenAdmin.Actions;
using XenAdmin.Model;
using XenAPI;
using XenAdmin.Help;

namespace XenAdmin
{
    public partial class AttachDiskWizard : XenAdmin.XenWizardBase
    {
        /// <summary>
        /// Device slot the disk is attached at, turned into the VBD's userdevice string; slot 0
        /// also marks the VBD bootable.
        /// </summary>
        private int userdevice;
        /// <summary>
        /// Builds only the designer layout; no connection, VM, slot or repository list is set up.
        /// </summary>
        public AttachDiskWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The VM passed here goes to the base class, and FinishWizard reads it back from
        /// xenModelObject.
        /// </summary>
        public AttachDiskWizard(XenConnection connection, XenModelObject<VM> vm, int userdevice)
            : base(connection, vm)
        {
            InitializeComponent();
            this.Text = ConnectionErrorMessages.ATTACHDISKWIZARD_TITLE;
            this.textBoxComplete.Text = ConnectionErrorMessages.ATTACHDISKWIZARD_COMPLETE;

            this.userdevice = userdevice;

            // Steps are added in the order the wizard walks them: choose the disk, set write
            // access, finish.
            this.wizardProgress.Steps.Add(this.xenTabPageSource);
            this.wizardProgress.Steps.Add(this.xenTabPageWriteAccess);
            this.wizardProgress.Steps.Add(this.xenTabPageComplete);

            this.labelWizard.Text = this.xenTabControlBody.SelectedTab.AccessibleDescription;

            foreach (XenModelObject<SR> sr in connection.XenModelObjectCollection.SR.Values)
            {
                // ISO repositories are skipped, so only disk repositories can be picked.
                if (sr.Local.content_type != "iso")
                {
                    listBoxSRs.Items.Add(sr);

                }
            }
            if (listBoxSRs.Items.Count > 0)
            {
                // Selecting here runs listBoxSRs_SelectedIndexChanged at once, so the disk list is
                // filled before the dialog is shown.
                listBoxSRs.SelectedIndex = 0;
            }
            // Hooked only after the first selection, so Next for that initial state is set
            // directly below instead.
            listBoxVDIs.SelectedValueChanged += new EventHandler(checkProgressAllowed);
            this.buttonNext.Enabled = (this.listBoxVDIs.SelectedItem != null);
        }

        private void checkProgressAllowed(object sender, EventArgs e)
        {
            buttonNext.Enabled = nextButtonEnabled();
        }
        /// <summary>
        /// On any step other than the source step, Next is the inverse of Finish, so it goes off
        /// once Finish is available.
        /// </summary>
        private Boolean nextButtonEnabled()
        {
            // On the first page, Next needs a selected disk.
            if (this.wizardProgress.CurrentStepTabPage == this.xenTabPageSource)
            {
                if (this.listBoxVDIs.SelectedItem != null)
                    return true;
                else
                    return false;
            }
            else
                return !(this.buttonFinish.Enabled);
        }
        protected override void WizardProgress_LeavingStep(object sender, System.EventArgs e)
        {
            buttonNext.Enabled = nextButtonEnabled();
        }

        protected override void FinishWizard()
        {
            XenModelObject<VDI> vdi = (XenModelObject<VDI>)listBoxVDIs.SelectedItem;

            VBD TheVBD = new VBD();
            TheVBD.VDI = new XenRef<VDI>(vdi);
            TheVBD.VM = new XenRef<VM>((XenModelObject<VM>)this.xenModelObject);
            // Only slot 0 is bootable; for example, userdevice 2 gives bootable false and
            // userdevice "2".
            TheVBD.bootable = this.userdevice == 0;
            TheVBD.device = "";
            TheVBD.empty = false;
            TheVBD.userdevice = this.userdevice.ToString();
            TheVBD.type = vbd_type.Disk;
            // For read-only disks the box is forced on, so those are always attached RO.
            TheVBD.mode = (chkboxReadOnly.Checked) ? vbd_mode.RO : vbd_mode.RW;

            // The delegate captures the VBD and saves it on the session the action supplies;
            // base.FinishWizard is called right after the action is started.
            new DelegatedAsyncAction(xenConnection, ConnectionErrorMessages.ATTACHDISKWIZARD_ATTACHING, ConnectionErrorMessages.ATTACHDISKWIZARD_ATTACHED, delegate(Session session)
            {
                TheVBD.SaveChanges(session, null, null);
                return;
            }).RunAsync();
            base.FinishWizard();
        }

        private void listBoxSRs_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as an empty list.
            if (e.Index < 0)
                return;
            XenModelObject<SR> sr = (XenModelObject<SR>)listBoxSRs.Items[e.Index];
            // Selected rows get white text on navy, and others get black on white, using the
            // shared TextFont that Dispose releases.
            if ((e.State & DrawItemState.Selected) > 0)
                e.Graphics.FillRectangle(System.Drawing.Brushes.Navy, e.Bounds);
            else
                e.Graphics.FillRectangle(System.Drawing.Brushes.White, e.Bounds);
            e.Graphics.DrawString(sr.Local.name_label, TextFont,
               ((e.State & DrawItemState.Selected) > 0) ? System.Drawing.Brushes.White : System.Drawing.Brushes.Black,
               e.Bounds.Left + 5, e.Bounds.Top + 1);

        }

        private void listBoxSRs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing repository drops the old disk choice, so the read-only box returns to its
            // editable, unchecked default until a disk is selected.
            this.chkboxReadOnly.Enabled = true;
            chkboxReadOnly.Checked = false;
            listBoxVDIs.Items.Clear();
            // Clearing the list raises no selection change, so Next is looked at here.
            buttonNext.Enabled = nextButtonEnabled();
            if (listBoxSRs.SelectedItem == null)
                return;
            SR sr = ((XenModelObject<SR>)listBoxSRs.SelectedItem).Local;
            foreach (XenModelObject<VDI> vdi in xenConnection.ResolveAll<VDI>(sr.VDIs))
            {
                // A disk is offered only if it is present and managed and either has no VBDs or is
                // sharable; for example, an unshared disk with one VBD is left out.
                if (!vdi.Local.missing && vdi.Local.managed && !(vdi.Local.VBDs.Count > 0 && !vdi.Local.sharable))
                {
                    listBoxVDIs.Items.Add(vdi);
                }
            }
            if (listBoxVDIs.Items.Count > 0)
            {
                // This fires listBoxVDIs_SelectedIndexChanged, which sets the read-only box to
                // suit the first disk.
                listBoxVDIs.SelectedIndex = 0;
            }
        }

        private void listBoxVDIs_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            XenModelObject<VDI> vdi = (XenModelObject<VDI>)listBoxVDIs.Items[e.Index];
            if ((e.State & DrawItemState.Selected) > 0)
                e.Graphics.FillRectangle(System.Drawing.Brushes.Navy, e.Bounds);
            else
                e.Graphics.FillRectangle(System.Drawing.Brushes.White, e.Bounds);
            e.Graphics.DrawString(vdi.Local.name_label, TextFont,
               ((e.State & DrawItemState.Selected) > 0) ? System.Drawing.Brushes.White : System.Drawing.Brushes.Black,
               e.Bounds.Left + 5, e.Bounds.Top + 1);
        }

        private void listBoxVDIs_SelectedIndexChanged(object sender, EventArgs e)
        {
            XenModelObject<VDI> selectedvdi = (XenModelObject<VDI>)this.listBoxVDIs.SelectedItem;
            if (selectedvdi == null)
                return;
            // A read-only disk can only be attached read-only, so the box is locked checked;
            // otherwise it starts unchecked (read-write) and the user may check it.
            if (selectedvdi.Local.read_only)
            {
                this.chkboxReadOnly.Enabled = false;
                this.chkboxReadOnly.Checked = true;
            }
            else
            {
                this.chkboxReadOnly.Enabled = true;
                chkboxReadOnly.Checked = false;
            }
        }

        private void AttachDiskWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch("AttachDiskWizard");
            // Marking the event handled keeps it from being passed on to parent controls.
            hlpevent.Handled = true;
        }

        private void AttachDiskWizard_Load(object sender, EventArgs e)
        {
            this.CenterToParent();
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            XenAdmin.Help.HelpManager.Launch("AttachDiskWizard");
        }
    }
}
