using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// Edits the order in which an HVM guest tries its boot devices (HVM_boot_params "order":
    /// c hard disk, d DVD drive, n network). Each move is written straight into the Local copy.
    /// </summary>
    public partial class BootOrderPanel : UserControl
    {
        private const string Devices = "cdn";
        private XenModelObject<VM> _vm;

        public BootOrderPanel()
        {
            InitializeComponent();
        }

        public IXenModelObject XenModelObject
        {
            set { _vm = value as XenModelObject<VM>; }
        }

        private static string DeviceName(char device)
        {
            return device == 'c' ? ConnectionErrorMessages.BOOT_HARD_DISK
                : device == 'd' ? ConnectionErrorMessages.BOOT_DVD_DRIVE : ConnectionErrorMessages.BOOT_NETWORK;
        }

        /// <summary>
        /// The devices in boot order: those the order names first, then the others.
        /// </summary>
        private string Order
        {
            get
            {
                string order;
                if (_vm.Local.HVM_boot_params == null || !_vm.Local.HVM_boot_params.TryGetValue("order", out order))
                    order = "";
                foreach (char c in Devices)
                {
                    if (order.IndexOf(c) < 0)
                        order += c;
                }
                return order;
            }
        }

        public void Repopulate()
        {
            BootListBox.Items.Clear();
            if (_vm == null || !_vm.Local.IsHVM)
                return;
            foreach (char c in Order)
                BootListBox.Items.Add(DeviceName(c));
            UpdateButtons();
        }

        public void RevertSettings()
        {
            if (_vm != null && _vm.Server.HVM_boot_params != null)
                _vm.Local.HVM_boot_params = new Dictionary<string, string>(_vm.Server.HVM_boot_params);
        }

        private void MoveSelected(int by)
        {
            int i = BootListBox.SelectedIndex;
            char[] order = Order.ToCharArray();
            char moved = order[i];
            order[i] = order[i + by];
            order[i + by] = moved;

            Dictionary<string, string> parameters = _vm.Local.HVM_boot_params == null
                ? new Dictionary<string, string>() : new Dictionary<string, string>(_vm.Local.HVM_boot_params);
            parameters["order"] = new string(order);
            _vm.Local.HVM_boot_params = parameters;

            Repopulate();
            BootListBox.SelectedIndex = i + by;
            GeneralPanel.EnableOwnerApply(this);
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void BootListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            UpButton.Enabled = BootListBox.SelectedIndex > 0;
            DownButton.Enabled = BootListBox.SelectedIndex >= 0 && BootListBox.SelectedIndex < BootListBox.Items.Count - 1;
        }
    }
}
