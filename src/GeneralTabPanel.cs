/*
 * Shows the general tab for one selected model object and lets the user save or discard edits to
 * it. The XenModelObject setter hands the object to every child panel and subscribes to its server
 * object's PropertyChanged event, so any server-side change runs BuildList again. BuildList
 * decides which panels are visible from the object's type (host, VM, pool, SR or anything else)
 * and, for a host, fills the CPU, version, licence and memory lists itself. Apply saves the child
 * panels and runs a SaveChangesAction, whose completion rebuilds the tab through Program.Invoke;
 * Revert clears the object's Changed flag and rebuilds. AlertDialog, also here, is a warning box
 * with an optional cancel button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using XenAdmin.Core;
using XenAPI;
using System.ComponentModel;

using XenAdmin.Model;
using XenAdmin.Actions;
using XenAdmin.Network;

namespace XenAdmin
{
    public partial class GeneralTabPanel : UserControl
    {
        /// <summary>
        /// Current object shown by the tab; it is replaced only through the XenModelObject setter,
        /// which keeps the PropertyChanged subscription paired with it.
        /// </summary>
        IXenModelObject _XenModelObject;
        /// <summary>
        /// Passed to SaveChangesAction on Apply; it is only ever set from outside through the
        /// XenConnection property.
        /// </summary>
        XenConnection _connection;

        /// <summary>
        /// These three panels are built in code rather than the designer and share table cells with
        /// the list panels, so BuildList shows either them or the list panels for a row.
        /// </summary>
        SettingsPanels.CPUMemory CPUMemoryPanel;
        SettingsPanels.BootOrderPanel bootOrderPanel;
        SettingsPanels.BootInfoPanel bootParamsPanel;


        public GeneralTabPanel()
        {
            // InitializeComponent must run first, because the create methods below add controls to
            // tableLayoutPanel1.
            InitializeComponent();
            listBoxPanelCPU.Title = ConnectionErrorMessages.GENERAL_CPUS;
            listBoxPanelLicence.Title = ConnectionErrorMessages.GENERAL_LICENSE_DETAILS;
            listBoxPanelMemory.Title = ConnectionErrorMessages.GENERAL_MEMORY;
            listBoxPanelVersion.Title = ConnectionErrorMessages.GENERAL_VERSION_DETAILS;
            createCPUMemory();
            createBootOrder();
            createBootParams();
         }

    
        /// <summary>
        /// Puts the boot parameter panel in cell (0,3) spanning both columns, the row where
        /// listBoxPanelVersion and listBoxPanelLicence sit; it starts hidden and BuildList shows it
        /// only for a VM that is not HVM.
        /// </summary>
        private void createBootParams()
        {
            // Keeping while we find a better way to 'remove' the generic control under the panel.
            SuspendLayout();

            // The nested suspend/resume pair stops the table and this control from laying out
            // after each property set below.
            tableLayoutPanel1.SuspendLayout();

            bootParamsPanel = new SettingsPanels.BootInfoPanel();
            tableLayoutPanel1.Controls.Add(bootParamsPanel, 0, 3);
            tableLayoutPanel1.SetColumnSpan(bootParamsPanel, 2);
            bootParamsPanel.Dock = DockStyle.Fill;
            bootParamsPanel.Visible = false;
            bootParamsPanel.Padding = new Padding(10, 5, 10, 10);
            bootParamsPanel.Margin = new Padding(0);

            tableLayoutPanel1.ResumeLayout();

            ResumeLayout();
        }

        /// <summary>
        /// Uses the same cell (0,3) as the boot parameter panel; for a VM BuildList shows exactly
        /// one of the two, chosen by IsHVM.
        /// </summary>
        private void createBootOrder()
        {
            // Keeping while we find a better way to 'remove' the generic control under the panel.
            SuspendLayout();

            tableLayoutPanel1.SuspendLayout();

            bootOrderPanel = new SettingsPanels.BootOrderPanel();
            tableLayoutPanel1.Controls.Add(bootOrderPanel, 0, 3);
            tableLayoutPanel1.SetColumnSpan(bootOrderPanel, 2);
            bootOrderPanel.Dock = DockStyle.Fill;
            bootOrderPanel.Visible = false;
            bootOrderPanel.Padding = new Padding(10, 5, 10, 10);
            bootOrderPanel.Margin = new Padding(0);

            tableLayoutPanel1.ResumeLayout();

            ResumeLayout();
       }

        /// <summary>
        /// Covers row 2, where listBoxPanelMemory and listBoxPanelCPU sit; it is visible only while
        /// a VM is shown.
        /// </summary>
        private void createCPUMemory()
        {
            // Keeping while we find a better way to 'remove' the generic control under the panel.
            SuspendLayout();

            tableLayoutPanel1.SuspendLayout();

            CPUMemoryPanel = new SettingsPanels.CPUMemory();
            tableLayoutPanel1.Controls.Add(CPUMemoryPanel, 0, 2);
            tableLayoutPanel1.SetColumnSpan(CPUMemoryPanel, 2);
            CPUMemoryPanel.Dock = DockStyle.Fill;
            CPUMemoryPanel.Visible = false;
            CPUMemoryPanel.Padding = new Padding(10, 5, 10, 10);
            CPUMemoryPanel.Margin = new Padding(0);

            tableLayoutPanel1.ResumeLayout();

            ResumeLayout();
        }




        public IXenModelObject XenModelObject
        {
            get
            {
                return _XenModelObject;
            }
            set
            {
                // Unsubscribe from the outgoing object first; otherwise its server object would
                // keep calling BuildList on this panel after the switch.
                if (_XenModelObject != null)
                {
                    _XenModelObject.ServerXenObject.PropertyChanged -= new PropertyChangedEventHandler(ServerXenObject_PropertyChanged);
                }

                _XenModelObject = value;
                headerPanel1.XenModelObject = value;

                generalPanel1.XenModelObject = value;

                headerPanel1.XenModelObject = value;

                // Every child panel receives the same value, null included, so they always
                // describe the same object as the header.
                CPUMemoryPanel.XenModelObject = value;
                bootOrderPanel.XenModelObject = value;
                bootParamsPanel.XenModelObject = value;
                
                // Subscribe only to a non-null object; the setter never calls BuildList itself, so
                // the caller must trigger the first build.
                if (_XenModelObject != null)
                {
                    _XenModelObject.ServerXenObject.PropertyChanged += new PropertyChangedEventHandler(ServerXenObject_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Any property change, whatever its name, rebuilds the whole tab.
        /// </summary>
        void ServerXenObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            BuildList();
        }

        public XenConnection XenConnection
        {
            get { return _connection; }
            set { _connection = value; }
        }


        /// <summary>
        /// Both buttons are enabled at the start and disabled at the end, so after every rebuild
        /// Apply and Revert begin disabled until EnableApply, EnableRevert or EnableRevertApply
        /// turn them on again.
        /// </summary>
        public void BuildList()
        {
            EnableRevertApply(true);
            generalPanel1.Repopulate();
            headerPanel1.UpdateLabels();

            if (_XenModelObject is Model.XenModelObject<Host>)
            {
                CPUMemoryPanel.Visible = false;
                bootOrderPanel.Visible = false;
                bootParamsPanel.Visible = false;
                listBoxPanelMemory.Visible = true;
                generalPanel1.Visible = true;
                listBoxPanelCPU.Visible = true;
                listBoxPanelLicence.Visible = true;
                listBoxPanelVersion.Visible = true;

                listBoxPanelCPU.ClearList();
                listBoxPanelVersion.ClearList();
                listBoxPanelLicence.ClearList();
                listBoxPanelMemory.ClearList();
                              
                Host myHost = (Host)_XenModelObject.LocalXenObject;
                Model.XenModelObject<Host> hostModel = (Model.XenModelObject<Host>)_XenModelObject;

                //Populate CPU List
                //mark fields to appear in properties grid, must do before accessing the object properties
                Program.Globals.PropertyManager.GetProperties(_XenModelObject.LocalXenObject.GetType(), "CPU & Memory");

                // Rows are indexed by each CPU's own number, not by enumeration order, so the list
                // comes out sorted; this needs the numbers to run from 0 to Count-1, and a number
                // outside that range throws. Example: four CPUs returned as 2,0,3,1 fill rows
                // 2,0,3,1 and print as 0,1,2,3.
                string[,] CPUList = new string[hostModel.Local.host_CPUs.Count, 4];

                // CPU detail
                foreach (XenRef<Host_cpu> Ref in hostModel.Local.host_CPUs)
                {
                    Model.XenModelObject<Host_cpu> myCPU = hostModel.Connection.Resolve(Ref);
                    CPUList[myCPU.Local.number, 0] = string.Format(ConnectionErrorMessages.GENERAL_CPU_NUMBER, myCPU.Local.number);
                    CPUList[myCPU.Local.number, 1] = string.Format(ConnectionErrorMessages.GENERAL_CPU_VENDOR, myCPU.Local.vendor);
                    CPUList[myCPU.Local.number, 2] = string.Format(ConnectionErrorMessages.GENERAL_CPU_MODEL, myCPU.Local.modelname);
                    CPUList[myCPU.Local.number, 3] = string.Format(ConnectionErrorMessages.GENERAL_CPU_SPEED, myCPU.Local.speed);
                }
                // Each CPU adds four lines in a fixed order: number, vendor, model, speed.
                for (int i = 0; i < hostModel.Local.host_CPUs.Count; i++)
                {
                    listBoxPanelCPU.AddItem(CPUList[i, 0]);
                    listBoxPanelCPU.AddItem(CPUList[i, 1]);
                    listBoxPanelCPU.AddItem(CPUList[i, 2]);
                    listBoxPanelCPU.AddItem(CPUList[i, 3]);
                }

                // Version Details
                foreach (String Key in myHost.software_version.Keys)
                {
                    // Looks up the label "Label-host.software_version-{Key}"; a null result means
                    // the key has no display label and is skipped.
                    string versionCaption = CompoundFriendlyName("host.software_version", Key);
                    if (versionCaption == null)
                    {
                        continue; // property marked as not to be displayed
                    }
                    listBoxPanelVersion.AddItem(versionCaption + ": " + myHost.software_version[Key]);
                }

                // License Information
                foreach (String Key in myHost.license_params.Keys)
                {
                    //License details from xapi when epiry is displayed as time from epoch
                    string licenseCaption = CompoundFriendlyName("host.license_params", Key);
                    // The expiry key is always listed and shows the host's ExpiryDate rather than
                    // the raw parameter value, even if its caption is null; every other key is
                    // listed only when it has a caption.
                    if (Key == "expiry")
                    {
                        listBoxPanelLicence.AddItem(string.Format(ConnectionErrorMessages.GENERALTAB_LICENSE_ITEM,licenseCaption , myHost.ExpiryDate));
                    }
                    else if (licenseCaption != null)
                    {
                        listBoxPanelLicence.AddItem(string.Format(ConnectionErrorMessages.GENERALTAB_LICENSE_ITEM, licenseCaption, myHost.license_params[Key]));
                    }
                }

                // Memory
                Model.XenModelObject<Host_metrics> myMetrics = hostModel.Connection.Resolve(myHost.metrics);

                long Free = 0;
                long Total = 0;
                long XenUsing = 0;
                long VMsCanBe = 0;

                if (myMetrics != null)
                {
                    // Sums memory_actual over resident VMs that resolve, are not the control
                    // domain and have resolvable metrics.
                    long VMsUsing = 0;
                    for (int i = 0; i < myHost.resident_VMs.Count; i++)
                    {
                        XenRef<VM> Ref = myHost.resident_VMs[i];
                        Model.XenModelObject<VM> tmpVM = hostModel.Connection.Resolve(Ref);
                        if(tmpVM != null)
                        {
                            if (!tmpVM.Local.is_control_domain)
                            {
                                Model.XenModelObject<VM_metrics> tmpMetric = tmpVM.Connection.Resolve(tmpVM.Local.metrics);
                                if (tmpMetric != null)
                                {
                                    VMsUsing += tmpMetric.Local.memory_actual;
                                }
                            }
                        }
                    }

                    // 1048576 is 2^20 bytes per MB and division truncates. Example: total 8 GiB,
                    // free 2 GiB, VMs 4 GiB give Total 8192, Free 2048, XenUsing (8-4-2) GiB =
                    // 2048 and VMsCanBe (4+2) GiB = 6144; the differences are taken in bytes so
                    // truncation happens only once.
                    Free = myMetrics.Local.memory_free / 1048576; // Convert from bytes to MB
                    Total = myMetrics.Local.memory_total / 1048576; // Convert from bytes to MB
                    XenUsing = (myMetrics.Local.memory_total - VMsUsing - myMetrics.Local.memory_free) / 1048576; // Convert from bytes to MB
                    VMsCanBe = (VMsUsing + myMetrics.Local.memory_free) / 1048576; // Convert from bytes to MB
                }

                // Memory is listed as three sections, each a header line followed by its values:
                // server, VMs, then Xen.
                listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENERAL_MEMORY_SERVER);
                if (myMetrics != null)
                {
                    listBoxPanelMemory.AddItem(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_SERVER_FREE, myHost.name_label, Free, VMsCanBe, Total));
                }
                else
                {
                    listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENRALTAB_TAB_SPACE + ConnectionErrorMessages.GENERAL_UNKNOWN);
                }

                listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENERAL_MEMORY_VM);
                // Resolves the resident VMs again for the per-VM lines; an unresolved VM adds an
                // unknown line, while the control domain and VMs whose metrics do not resolve add
                // nothing.
                for (int i = 0; i < myHost.resident_VMs.Count; i++)
                {
                    XenRef<VM> Ref = myHost.resident_VMs[i];
                    Model.XenModelObject<VM> tmpVM = hostModel.Connection.Resolve(Ref);
                    if (tmpVM != null)
                    {
                        if (!tmpVM.Local.is_control_domain)
                        {
                            Model.XenModelObject<VM_metrics> tmpMetric = tmpVM.Connection.Resolve(tmpVM.Local.metrics);
                            if (tmpMetric != null)
                            {
                                // The same memory_actual in MB fills both the second and third
                                // placeholders of the format string.
                                listBoxPanelMemory.AddItem(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_VM_USED, tmpVM.Local.name_label, tmpMetric.Local.memory_actual / 1048576, tmpMetric.Local.memory_actual / 1048576));
                            }
                        }
                    }
                    else
                    {
                        listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENRALTAB_TAB_SPACE + ConnectionErrorMessages.GENERAL_UNKNOWN);
                    }
                }

                listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENERAL_MEMORY_XEN);
                if (myMetrics != null)
                {
                    listBoxPanelMemory.AddItem(string.Format(ConnectionErrorMessages.GENERAL_MEMORY_XEN_USING, XenUsing));
                }
                else
                {
                    listBoxPanelMemory.AddItem(ConnectionErrorMessages.GENRALTAB_TAB_SPACE + ConnectionErrorMessages.GENERAL_UNKNOWN);
                }
            }
            else if (_XenModelObject is XenAdmin.Model.XenModelObject<VM>)
            {
                // For a VM only the general, CPU/memory and one boot panel are shown.
                Model.XenModelObject<VM> VMmodel = (XenAdmin.Model.XenModelObject<VM>)_XenModelObject;
                listBoxPanelMemory.Visible = false;
                generalPanel1.Visible = true;
                listBoxPanelCPU.Visible = false;
                listBoxPanelLicence.Visible = false;
                listBoxPanelVersion.Visible = false;
                CPUMemoryPanel.Visible = true;
                // HVM guests get the boot order panel, others the boot parameter panel; both sit
                // in the same cell.
                if (VMmodel.Local.IsHVM)
                {
                    bootParamsPanel.Visible = false;
                    bootOrderPanel.Visible = true;
                }
                else
                {
                    bootOrderPanel.Visible = false;
                    bootParamsPanel.Visible = true;
                }

                // All three VM panels are repopulated whether visible or not, so a later switch
                // between them shows current data.
                CPUMemoryPanel.Repopulate();
                bootOrderPanel.Repopulate();
                bootParamsPanel.Populate();
            }
            else if (_XenModelObject is XenAdmin.Model.XenModelObject<Pool>)
            {
                // Pools and SRs show only the general panel.
                listBoxPanelMemory.Visible = false;
                generalPanel1.Visible = true;
                listBoxPanelCPU.Visible = false;
                listBoxPanelLicence.Visible = false;
                listBoxPanelVersion.Visible = false;
                CPUMemoryPanel.Visible = false;
                bootOrderPanel.Visible = false;
                bootParamsPanel.Visible = false;
            }
            else if (_XenModelObject is XenAdmin.Model.XenModelObject<SR>)
            {
                listBoxPanelMemory.Visible = false;
                generalPanel1.Visible = true;
                listBoxPanelCPU.Visible = false;
                listBoxPanelLicence.Visible = false;
                listBoxPanelVersion.Visible = false;
                CPUMemoryPanel.Visible = false;
                bootOrderPanel.Visible = false;
                bootParamsPanel.Visible = false;
            }
            else
            {
                // Any other type, and a null object, hides every panel including the general one.
                listBoxPanelMemory.Visible = false;
                generalPanel1.Visible = false;
                listBoxPanelCPU.Visible = false;
                listBoxPanelLicence.Visible = false;
                listBoxPanelVersion.Visible = false;
                CPUMemoryPanel.Visible = false;
                bootOrderPanel.Visible = false;
                bootParamsPanel.Visible = false;
            }
            EnableRevertApply(false);
        }

        /// <summary>
        /// Builds keys such as "Label-host.license_params-expiry" and returns what GetFriendlyName
        /// returns; callers treat null as "do not display".
        /// </summary>
        private static string CompoundFriendlyName(string propertyName, string Key)
        {
            return Core.PropertyManager.GetFriendlyName(String.Format("Label-{0}-{1}", propertyName, Key));
        }


        private void btnApply_Click(object sender, EventArgs e)
        {
            // Buttons are disabled before saving so a second click cannot start another save while
            // this one runs.
            this.Focus();
            EnableRevertApply(false);
            // The general panel is always saved; the CPU/memory panel only for a VM, and the boot
            // panels are not saved here.
            generalPanel1.SaveSettings();

            if (_XenModelObject is XenAdmin.Model.XenModelObject<VM>)
            {
                CPUMemoryPanel.SaveSettings();
            }

            Program.Globals.TheMainWindow.AllowHistorySwitch = true;
            // The action is given the connection and a one-element array holding the current
            // object.
            SaveChangesAction action = new SaveChangesAction(_connection, new IXenModelObject[] { _XenModelObject});
            action.SetObject(_XenModelObject);

            // The handler is attached before RunAsync so completion cannot be missed.
            action.Completed += new EventHandler<EventArgs>(action_Completed);
            action.RunAsync();
        }

        /// <summary>
        /// Completion rebuilds the tab through Program.Invoke with this control, without checking
        /// whether the save succeeded.
        /// </summary>
        void action_Completed(object sender, EventArgs e)
        {
            Program.Invoke(this, new MethodInvoker(BuildList), new object[0]);
        }

        /// <summary>
        /// BuildList uses this to disable both buttons after each rebuild.
        /// </summary>
        public void EnableRevertApply(bool p)
        {
            btnApply.Enabled = p;
            btnRevert.Enabled = p;
        }

        public void EnableApply(bool p)
        {
            btnApply.Enabled = p;
        }

        public void EnableRevert(bool p)
        {
            btnRevert.Enabled = p;
        }

        private void btnRevert_Click(object sender, EventArgs e)
        {
            // Only a VM has boot panels with settings to revert.
            if (_XenModelObject is XenAdmin.Model.XenModelObject<VM>)
            {
                bootParamsPanel.RevertSettings();
                bootOrderPanel.RevertSettings();
            }

            // Clearing Changed before BuildList lets the rebuild repopulate the panels from the
            // object and leaves both buttons disabled.
            _XenModelObject.LocalXenObject.Changed = false;
            BuildList();
        } 
       
    }

    public partial class AlertDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// When Cancel is false the cancel button is both disabled and hidden, leaving Continue as
        /// the only choice.
        /// </summary>
        public AlertDialog(String Message, bool Cancel)
        {
            InitializeComponent();
            if (!Cancel)
            {
                this.CancelButton2.Enabled = false;
                this.CancelButton2.Visible = false;
            }
            this.AlertLabel.Text = Message;

            // The picture always shows the system warning icon.
            System.Drawing.Bitmap myBitmap = System.Drawing.SystemIcons.Warning.ToBitmap();
            this.pictureBox1.Image = myBitmap;
        }

        /// <summary>
        /// The DialogResult set on each button decides what ShowDialog returns; Close also ends the
        /// dialog when shown modelessly.
        /// </summary>
        private void ContinueButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void CancelButton2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
