using System.Collections.Generic;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    using Network = XenAPI.Network;

    /// <summary>
    /// Creates a VM from a template and starts it: clones the template, sets the name,
    /// description, home server, VCPUs and memory, gives each disk its size and SR and each
    /// interface its network, puts an ISO in the CD drive, then starts the VM.
    /// </summary>
    public class CreateVMAction : AsyncAction
    {
        private const string NullRef = "OpaqueRef:NULL";

        private readonly XenModelObject<VM> _template;
        private readonly string _name;
        private readonly string _description;
        private readonly XenModelObject<Host> _affinity;
        private readonly long _vcpus;
        private readonly long _memory;
        private readonly Dictionary<string, XenModelObject<VDI>> _disks;
        private readonly Dictionary<string, XenModelObject<Network>> _networks;
        private readonly XenModelObject<VDI> _iso;

        /// <param name="affinity">The home server; null to let the server choose.</param>
        /// <param name="memory">Bytes.</param>
        /// <param name="disks">By the template VBD's userdevice: a new local VDI holding the disk's
        /// size and SR.</param>
        /// <param name="networks">By the template VIF's device: its network.</param>
        /// <param name="iso">The ISO to put in the CD drive, or null.</param>
        public CreateVMAction(XenConnection connection, XenModelObject<VM> template, string name, string description,
            XenModelObject<Host> affinity, long vcpus, long memory, Dictionary<string, XenModelObject<VDI>> disks,
            Dictionary<string, XenModelObject<Network>> networks, XenModelObject<VDI> iso)
            : base(connection, string.Format(ConnectionErrorMessages.CREATEVM_CLONE, name, template.Server.name_label),
                string.Format(ConnectionErrorMessages.CREATEVM_CLONE, name, template.Server.name_label))
        {
            _template = template;
            _name = name;
            _description = description;
            _affinity = affinity;
            _vcpus = vcpus;
            _memory = memory;
            _disks = disks;
            _networks = networks;
            _iso = iso;
        }

        protected override void Run(Session session)
        {
            XenRef<VM> vm = XenAPI.VM.clone(session, _template.ServerOpaqueRef, _name);

            Description = ConnectionErrorMessages.CREATEVM_PROVISIONING;
            XenAPI.VM.provision(session, vm);
            VM record = XenAPI.VM.get_record(session, vm);
            VM changed = record.ToProxy();
            changed.name_description = _description;
            if (_affinity != null)
                changed.affinity = new XenRef<Host>(_affinity);
            changed.VCPUs_max = changed.VCPUs_at_startup = _vcpus;
            changed.memory_static_max = changed.memory_dynamic_max = changed.memory_dynamic_min = _memory;
            if (changed.memory_static_min > _memory)
                changed.memory_static_min = _memory;
            changed.SaveChanges(session, vm, record);

            Description = ConnectionErrorMessages.CREATEVM_DISKS;
            XenRef<VBD> cd = null;
            foreach (XenRef<VBD> vbdRef in record.VBDs)
            {
                VBD vbd = VBD.get_record(session, vbdRef);
                if (vbd.type == vbd_type.CD)
                    cd = vbdRef;
                else if (_disks.ContainsKey(vbd.userdevice))
                    SetDisk(session, vbdRef, vbd, _disks[vbd.userdevice]);
            }

            Description = ConnectionErrorMessages.CREATEVM_NETWORK;
            foreach (XenRef<VIF> vifRef in record.VIFs)
            {
                VIF vif = VIF.get_record(session, vifRef);
                if (!_networks.ContainsKey(vif.device) || vif.network.ServerOpaqueRef == _networks[vif.device].ServerOpaqueRef)
                    continue;
                VIF moved = vif.ToProxy();
                moved.network = new XenRef<Network>(_networks[vif.device]);
                moved.SaveChanges(session, vifRef, vif);
            }

            if (_iso != null)
            {
                Description = ConnectionErrorMessages.CREATEVM_CD;
                if (cd == null)
                {
                    VBD drive = new VBD();
                    drive.VM = vm;
                    drive.VDI = new XenRef<VDI>(_iso);
                    drive.userdevice = "3";
                    drive.type = vbd_type.CD;
                    drive.mode = vbd_mode.RO;
                    drive.SaveChanges(session, null, null);
                }
                else
                {
                    if (!VBD.get_record(session, cd).empty)
                        VBD.eject(session, cd);
                    VBD.insert(session, cd, _iso.ServerOpaqueRef);
                }
            }

            Description = string.Format(ConnectionErrorMessages.ACTION_VM_STARTING, _name);
            XenAPI.VM.start(session, vm, false, false);
            Description = string.Format(ConnectionErrorMessages.ACTION_VM_STARTED, _name);
        }

        /// <summary>
        /// The cloned disk stays where it is when the SR is unchanged, grown to the size asked
        /// for; on another SR a new disk of that size takes its place.
        /// </summary>
        private static void SetDisk(Session session, XenRef<VBD> vbdRef, VBD vbd, XenModelObject<VDI> disk)
        {
            if (vbd.VDI.ServerOpaqueRef == NullRef)
                return;
            VDI vdi = VDI.get_record(session, vbd.VDI);
            if (vdi.SR.ServerOpaqueRef == disk.Local.SR.ServerOpaqueRef)
            {
                if (disk.Local.virtual_size <= vdi.virtual_size)
                    return;
                VDI grown = vdi.ToProxy();
                grown.virtual_size = disk.Local.virtual_size;
                grown.SaveChanges(session, vbd.VDI, vdi);
                return;
            }

            disk.Local.name_label = vdi.name_label;
            disk.Local.type = vdi.type;
            string newVdi = disk.SaveChanges(session);
            VBD moved = vbd.ToProxy();
            moved.VDI = new XenRef<VDI>(newVdi);
            moved.SaveChanges(session, vbdRef, vbd);
            VDI.destroy(session, vbd.VDI);
        }
    }
}
