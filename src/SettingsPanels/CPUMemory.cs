using System;
using System.Windows.Forms;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// Edits a VM's number of virtual CPUs and its memory. The edits stay in the boxes until
    /// SaveSettings writes them into the Local copy.
    /// </summary>
    public partial class CPUMemory : UserControl
    {
        private const long MB = 1048576;
        private XenModelObject<VM> _vm;

        public CPUMemory()
        {
            InitializeComponent();
        }

        public IXenModelObject XenModelObject
        {
            set { _vm = value as XenModelObject<VM>; }
        }

        public void Repopulate()
        {
            if (_vm == null)
                return;
            VCPUsUpDown.Value = Math.Max(VCPUsUpDown.Minimum, Math.Min(VCPUsUpDown.Maximum, _vm.Local.VCPUs_at_startup));
            MemoryUpDown.Value = Math.Max(MemoryUpDown.Minimum, Math.Min(MemoryUpDown.Maximum, _vm.Local.memory_static_max / MB));
        }

        /// <summary>
        /// The VM gets exactly the CPUs and the memory shown.
        /// </summary>
        public void SaveSettings()
        {
            if (_vm == null)
                return;
            VM vm = _vm.Local;
            long vcpus = (long)VCPUsUpDown.Value;
            long memory = (long)MemoryUpDown.Value * MB;
            vm.VCPUs_max = vcpus;
            vm.VCPUs_at_startup = vcpus;
            vm.memory_static_min = Math.Min(vm.memory_static_min, memory);
            vm.memory_static_max = memory;
            vm.memory_dynamic_max = memory;
            vm.memory_dynamic_min = memory;
        }

        private void UpDown_ValueChanged(object sender, EventArgs e)
        {
            GeneralPanel.EnableOwnerApply(this);
        }
    }
}
