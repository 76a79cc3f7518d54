using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Wizards
{
    /// <summary>
    /// Creates a network on a host or pool: internal (no NIC), or on a physical NIC with a VLAN
    /// tag, which puts a VLAN interface on that NIC of the host (of every host for a pool).
    /// </summary>
    public partial class NewNetworkWizard : XenWizardBase
    {
        public NewNetworkWizard(XenConnection connection, IXenModelObject owner)
            : base(connection, owner)
        {
            InitializeComponent();
            Text = ConnectionErrorMessages.NEWNETWORKWIZARD_TITLE;
            wizardProgress.Steps.Add(xenTabPageNetworkName);
            wizardProgress.Steps.Add(xenTabPageNetworkLocation);
            wizardProgress.Steps.Add(xenTabPageComplete);
            NameTextBox.Text = ConnectionErrorMessages.NEWNETWORK_NAME;

            XenModelObject<Host> host = owner as XenModelObject<Host> ?? Helpers.GetMaster(connection);
            if (host != null)
            {
                foreach (XenModelObject<PIF> pif in Helpers.FindPifsOfHost(host))
                {
                    if (pif.Server.physical)
                        NICComboBox.Items.Add(pif.Server.NICName);
                }
            }
            NICRadioButton.Enabled = NICComboBox.Items.Count > 0;
            if (NICComboBox.Items.Count > 0)
                NICComboBox.SelectedIndex = 0;
            UpdateButtons();
        }

        /// <summary>
        /// The hosts the network reaches: the owner host, or each host of the pool.
        /// </summary>
        private IEnumerable<XenModelObject<Host>> Hosts
        {
            get
            {
                if (xenModelObject is XenModelObject<Host>)
                    return new[] { (XenModelObject<Host>)xenModelObject };
                return xenConnection.XenModelObjectCollection.Host.Values;
            }
        }

        protected override void FinishWizard()
        {
            XenModelObject<XenAPI.Network> network = new XenModelObject<XenAPI.Network>(xenConnection);
            network.Local.name_label = NameTextBox.Text;
            network.Local.name_description = DescriptionTextBox.Text;
            network.Local.AutoPlug = true;
            if (NICRadioButton.Checked)
            {
                foreach (XenModelObject<Host> host in Hosts)
                {
                    foreach (XenModelObject<PIF> nic in Helpers.FindPifsOfHost(host))
                    {
                        if (!nic.Server.physical || nic.Server.NICName != (string)NICComboBox.SelectedItem)
                            continue;
                        XenModelObject<PIF> pif = new XenModelObject<PIF>(xenConnection);
                        pif.Local.device = nic.Server.device;
                        pif.Local.host = new XenRef<Host>(host);
                        pif.Local.VLAN = (long)VLANUpDown.Value;
                        network.Local.PIFs.Add(new XenRef<PIF>(pif));
                    }
                }
            }
            List<XenModelObject<XenAPI.Network>> networks = new List<XenModelObject<XenAPI.Network>>();
            networks.Add(network);
            Helpers.LockAll(networks, true);
            Program.Globals.TheMainWindow.AllowHistorySwitch = true;
            new ChangeNetworksAction(xenConnection, xenModelObject, networks, new List<XenModelObject<XenAPI.Network>>()).RunAsync();
            base.FinishWizard();
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            base.WizardProgress_EnteringStep(sender, e);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            NICComboBox.Enabled = VLANUpDown.Enabled = NICRadioButton.Checked;
            buttonNext.Enabled = NameTextBox.Text.Trim().Length > 0 && !wizardProgress.IsLastStep;
        }

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void NewNetworkWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.HelpManager.Launch("NewNetworkWizard");
            hlpevent.Handled = true;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            Help.HelpManager.Launch("NewNetworkWizard");
        }
    }
}
