/*
 * Creates a new virtual disk with a chosen name, description, repository and size, then attaches
 * it to a VM at a given device slot. The steps run name, repository, size, finish. Next stays off
 * until a name is typed, and is forced off on entering the repository step when none is selected.
 * The repository list holds non-ISO repositories with at least one PBD, and the first is
 * preselected. FinishWizard reads the pages and starts an asynchronous action that saves the VDI
 * and then a read-write VBD for it; it plugs that VBD when allowed, or shows a warning through the
 * main window when the VBD save returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Network;
using XenAdmin.Actions;
using XenAdmin.Model;
using XenAPI;
using XenAdmin.Help;

namespace XenAdmin
{
    public partial class NewDiskWizard : XenAdmin.XenWizardBase
    {
        /// <summary>
        /// Device slot for the new VBD, turned into a string once in FinishWizard; slot 0 makes the
        /// VBD bootable.
        /// </summary>
        private int userdevice;
        /// <summary>
        /// Kept for the action's VM property; the VBD itself takes its VM from xenModelObject.
        /// </summary>
        private XenModelObject<VM> vm;
        /// <summary>
        /// Built once in the constructor and invoked on the main window from the action body.
        /// </summary>
        private ShowWarningDelegate showVBDWarningDelegate;
        public NewDiskWizard()
        {
            InitializeComponent();
        }

        public NewDiskWizard(XenConnection connection, XenModelObject<VM> vm, int userdevice)
            : base(connection, vm)
        {
            InitializeComponent();
            this.Text = ConnectionErrorMessages.NEWDISKWIZARD_TITLE;
            this.vm = vm;
            this.textBoxComplete.Text = ConnectionErrorMessages.NEWDISKWIZARD_COMPLETE;

            this.userdevice = userdevice;

            this.wizardProgress.Steps.Add(this.xenTabPageDiskName);
            this.wizardProgress.Steps.Add(this.xenTabPageDiskLocation);
            this.wizardProgress.Steps.Add(this.xenTabPageDiskSize);
            this.wizardProgress.Steps.Add(this.xenTabPageComplete);

            // Next stays off until textBoxName_TextChanged sees a non-empty name.
            this.buttonNext.Enabled = false;

            this.labelWizard.Text = this.xenTabControlBody.SelectedTab.AccessibleDescription;

            foreach (XenModelObject<SR> sr in connection.XenModelObjectCollection.SR.Values)
            {
                // A repository needs at least one PBD to be listed, and ISO repositories are
                // skipped.
                if ((sr.Local.content_type != "iso") && (sr.Local.PBDs.Count >= 1))
                {
                    listBoxSRs.Items.Add(sr);
                }
            }
            // With no eligible repository nothing is selected, and Next stays off on the location
            // page (see WizardProgress_EnteringStep).
            if (listBoxSRs.Items.Count > 0)
            {
                listBoxSRs.SelectedIndex = 0;
            }
            showVBDWarningDelegate = new ShowWarningDelegate(ShowVBDWarningBox);
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            // Base handling runs first, so the check below is applied after it.
            base.WizardProgress_EnteringStep(sender, e);
            // The location page needs a selected repository before the wizard can go on.
            if (wizardProgress.CurrentStepTabPage == xenTabPageDiskLocation && listBoxSRs.SelectedItem == null)
                buttonNext.Enabled = false;
        }

        protected override void FinishWizard()
        {
            XenModelObject<SR> sr = (XenModelObject<SR>)this.listBoxSRs.SelectedItem;

            VDI TheVDI = new VDI();
            TheVDI.read_only = false;
            TheVDI.SR = new XenRef<SR>(sr);
            // The int product 1024*1024*1024 is 1073741824, which fits in an int; the default 5
            // gives 5368709120 bytes, and 0.5 gives 536870912.
            TheVDI.virtual_size = System.Convert.ToInt64(numericUpDownDiskSize.Value * (decimal)(1024 * 1024 * 1024)); //in bytes
            TheVDI.name_description = this.textBoxDesc.Text;
            TheVDI.name_label = this.textBoxName.Text;
            TheVDI.sharable = false;
            TheVDI.type = vdi_type.user;
            // Converted here so the delegate compares strings; only "0" marks the VBD bootable.
            string vbd_userdevice = userdevice.ToString();

            string detail = string.Format(ConnectionErrorMessages.NEWDISKWIZARD_DETAIL,
                this.textBoxName.Text, sr.Local.name_label);

            DelegatedAsyncAction action = new DelegatedAsyncAction(xenConnection
                , string.Format(ConnectionErrorMessages.NEWDISKWIZARD_ADDING, detail)
                , string.Format(ConnectionErrorMessages.NEWDISKWIZARD_ADDED, detail)
                , delegate(Session session)
                  {
                      // The returned string is the reference of the new disk, which the VBD is
                      // then pointed at.
                      string new_vdi = TheVDI.SaveChanges(session, null, null);

                      VBD TheVBD = new VBD();
                      TheVBD.VDI = new XenRef<VDI>(new_vdi);
                      TheVBD.VM = new XenRef<VM>((XenModelObject<VM>)this.xenModelObject);
                      TheVBD.bootable = vbd_userdevice == "0";
                      TheVBD.device = "";
                      TheVBD.userdevice = vbd_userdevice;
                      TheVBD.empty = false;
                      TheVBD.type = vbd_type.Disk;
                      TheVBD.mode = vbd_mode.RW;
                      TheVBD.IsOwner = true;

                      string vbd = TheVBD.SaveChanges(session, null, null);
                      // A null result means no VBD reference came back; nothing here removes the
                      // disk already saved, and the user is warned.
                      if (vbd != null)
                      {
                          List<vbd_operations> allowedOperations = VBD.get_allowed_operations(session, vbd);
                          // Plugging is tried only when the server lists plug as allowed;
                          // otherwise the VBD is left created but unplugged.
                          if (allowedOperations.Contains(vbd_operations.plug))
                          {
                              VBD.plug(session, vbd);
                          }
                      }
                      else
                      {
                          // Control.Invoke runs the message box on the thread that owns the main
                          // window and waits until it returns.
                          Program.Globals.TheMainWindow.Invoke(showVBDWarningDelegate);
                      }

  		              return;
                  }
                  ) {VM = vm};

            // RunAsync starts the action, and base.FinishWizard follows straight after.
            action.RunAsync();
            base.FinishWizard();
        }

        private delegate void ShowWarningDelegate();

        private void ShowVBDWarningBox()
        {
            MessageBox.Show(Program.Globals.TheMainWindow, ConnectionErrorMessages.NEWDISKWIZARD_MESSAGE,
                ConnectionErrorMessages.NEWDISKWIZARD_MESSAGE_TITLE, MessageBoxButtons.OK);
        }

        private void listBoxSRs_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as an empty list.
            if (e.Index < 0)
                return;
            // A font is made for each draw and disposed at its end.
            System.Drawing.Font TextFont = new System.Drawing.Font("Verdana", 8);
            XenModelObject<SR> sr = (XenModelObject<SR>)listBoxSRs.Items[e.Index];
            if ((e.State & DrawItemState.Selected) > 0)
                e.Graphics.FillRectangle(System.Drawing.Brushes.Navy, e.Bounds);
            else
                e.Graphics.FillRectangle(System.Drawing.Brushes.White, e.Bounds);
            e.Graphics.DrawString(sr.Local.name_label, TextFont,
               ((e.State & DrawItemState.Selected) > 0) ? System.Drawing.Brushes.White : System.Drawing.Brushes.Black,
               e.Bounds.Left + 5, e.Bounds.Top + 1);
            TextFont.Dispose();
        }

        private void NewDiskWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch("NewVDiskWizard");
            hlpevent.Handled = true;
        }

        private void NewDiskWizard_Load(object sender, EventArgs e)
        {
            this.CenterToParent();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // Only emptiness is checked; for example, a name made only of spaces still enables
            // Next.
            if (textBoxName.Text != "")
                buttonNext.Enabled = true;
            else
                buttonNext.Enabled = false;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            HelpManager.Launch("NewVDiskWizard");
        }
        /// <summary>
        /// After the page is shown, focus the first text box
        /// </summary> 
        private void NewDiskWizard_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning to the dialog puts focus back on the current
            // step's first control.
            FocusFirstControl(this.wizardProgress.CurrentStepTabPage.Controls);
        }
    }
}
