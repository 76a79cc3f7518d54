/*
 * Wizard that adds one network interface to a VM. The location page supplies the network and the
 * MAC choice. On Finish a VIF object is built with the lowest free device number. It is then
 * handed, together with a removal list, to a ChangeVIFsAction that runs asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Network;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAPI;

using XenAdmin.Actions;

namespace XenAdmin.Wizards
{
    public partial class NewVMNetworkWizard : XenWizardBase
    {
        XenConnection _connection;
        IXenModelObject _XenModelObject;
        /// <summary>
        /// Filled by PopulateNewVIFObj on Finish and passed to the action as the interfaces to add.
        /// </summary>
        readonly List<XenModelObject<VIF>> _NewVIFs = new List<XenModelObject<VIF>>();

        readonly List<XenModelObject<VIF>> _DeadVIFs = new List<XenModelObject<VIF>>();
        
        /// <summary>
        /// The object is treated as a VM, since PopulateNewVIFObj and GetDeviceId cast it to
        /// XenModelObject&lt;VM&gt;.
        /// </summary>
        public NewVMNetworkWizard(XenConnection connection, IXenModelObject XenModelObject) : base(connection, XenModelObject)
        {
            _connection = connection;
            _XenModelObject = XenModelObject;

            InitializeComponent();

            // avoid tabstops in xentabcontrol
            this.wizardProgress.TabStop = false;
            // The step order here is the order the wizard walks: the location page, then the
            // finish page.
            this.wizardProgress.Steps.Add(xenTabPageNetworkLocation);
            this.wizardProgress.Steps.Add(xenTabPageFinish);
            
            this.Text = ConnectionErrorMessages.NEWVNET_TITLE;
            this.labelWizard.Text = xenTabPageNetworkLocation.AccessibleDescription;

            this.pageFinish.FinishMessage = string.Format(ConnectionErrorMessages.NEWVNET_FINISH,
                                                       Environment.NewLine);

           
            pageNetworkLocation.PopulateNetworkLocationCombo(_XenModelObject);

            // Finish is enabled from the start, so the wizard can complete from the first page
            // without visiting the finish page.
            buttonFinish.Enabled = true;
            
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            xenTabControlBody.SelectedTab = wizardProgress.CurrentStepTabPage;
            buttonPrevious.Enabled = !wizardProgress.IsFirstStep;
            buttonFinish.Enabled = wizardProgress.IsLastStep;
            // Next stays disabled wherever Finish is enabled by the line above, and otherwise
            // depends on AllowNextStep.
            buttonNext.Enabled = !buttonFinish.Enabled && AllowNextStep();
            this.labelWizard.Text = xenTabControlBody.SelectedTab.AccessibleDescription;

            // Overrides the IsLastStep result for the location page, keeping Finish available
            // there too.
            if (wizardProgress.CurrentStepTabPage == xenTabPageNetworkLocation)
            {
                buttonFinish.Enabled = true;
            }
            
            if (wizardProgress.IsLastStep && buttonFinish.CanFocus)
                buttonFinish.Focus();
        }

        protected override void FinishWizard()
        {
            // The VIF must be built first, because DoAddNewNetworkAdapterActions hands _NewVIFs to
            // the action.
            PopulateNewVIFObj();
            DoAddNewNetworkAdapterActions(); 
            base.FinishWizard();
        }

        private void DoAddNewNetworkAdapterActions()
        {
            // Both lists go through Helpers.LockAll before the action starts running
            // asynchronously.
            Helpers.LockAll(_NewVIFs, true);
            Helpers.LockAll(_DeadVIFs, true);

            var v = new ChangeVIFsAction(_XenModelObject.Connection, this._XenModelObject, _NewVIFs, _DeadVIFs);
            v.RunAsync();
        }
      
        /// <summary>
        /// Used to create VIF objects.
        /// </summary>
        private void PopulateNewVIFObj()
        {

            XenModelObject<XenAPI.Network> networkObj = (XenModelObject<XenAPI.Network>)pageNetworkLocation.SelectedNetworkLocationObject;
            // With auto-generation the MAC is left as an empty string; otherwise the address typed
            // on the page is used.
            bool autoGen = pageNetworkLocation.isAutoGenMacAddress;

             XenModelObject<VIF> VIFObj = new XenModelObject<VIF>(_XenModelObject.Connection);
             // The device number is stored as a decimal string, which matches the string
             // comparison in GetDeviceId.
             VIFObj.Local.device = GetDeviceId().ToString();
             if (autoGen)
                 VIFObj.Local.MAC = "";
             else
                 VIFObj.Local.MAC = pageNetworkLocation.MACAddress;
             VIFObj.Local.VM = new XenRef<VM>((XenModelObject<VM>)_XenModelObject);
             VIFObj.Local.network = new XenRef<XenAPI.Network>(networkObj);
             
            _NewVIFs.Add(VIFObj);
        }
        
        /// <summary>
        /// This function returns a device number for a new VM network Interface. It runs a loop starting from 
        /// 0 until it finds an empty device number slot and returns that number.
        /// </summary>
        /// <returns>int device id of next available device in VM</returns>
        private int  GetDeviceId()
        {
          
            // Tries 0, 1, 2 and so on, returning the first number that no resolved VIF uses. For
            // example, existing devices "0" and "2" give 1. VIF references that do not resolve are
            // skipped.
            int numDevice = 0;
            XenModelObject<VM> vm = (XenModelObject<VM>)_XenModelObject;
       
            while(true)
            {
                 bool existDevCount = false;
                 foreach (XenRef<XenAPI.VIF> vifRef in vm.Local.VIFs)
                 {
                     XenModelObject<VIF> vifObj = vm.Connection.Resolve(vifRef);
                     if (vifObj != null)
                     {
                         if (vifObj.Local.device == numDevice.ToString())
                         {
                             existDevCount = true;
                             break;
                         }
                     }
                 }
                if (existDevCount == false)
                    break;
                else
                    numDevice++;
                 
              }
            return numDevice;
        }


        private void pageWelcome_Load(object sender, EventArgs e)
        {

        }

        private void NewVMNetworkWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the event handled stops it from being passed on after the help is launched.
            XenAdmin.Help.HelpManager.Launch("NewVMNetworkWizard");
            hlpevent.Handled = true;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            XenAdmin.Help.HelpManager.Launch("NewVMNetworkWizard");
        }

    }
}
