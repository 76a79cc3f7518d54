using System;
using System.Windows.Forms;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// Edits the boot parameters a paravirtualised guest's kernel is started with (PV_args).
    /// Each edit is written straight into the Local copy.
    /// </summary>
    public partial class BootInfoPanel : UserControl
    {
        private XenModelObject<VM> _vm;
        private bool _populating;

        public BootInfoPanel()
        {
            InitializeComponent();
        }

        public IXenModelObject XenModelObject
        {
            set { _vm = value as XenModelObject<VM>; }
        }

        public void Populate()
        {
            _populating = true;
            ArgsTextBox.Text = _vm == null ? "" : _vm.Local.PV_args ?? "";
            _populating = false;
        }

        public void RevertSettings()
        {
            if (_vm != null)
                _vm.Local.PV_args = _vm.Server.PV_args;
        }

        private void ArgsTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_populating || _vm == null)
                return;
            _vm.Local.PV_args = ArgsTextBox.Text;
            GeneralPanel.EnableOwnerApply(this);
        }
    }
}
