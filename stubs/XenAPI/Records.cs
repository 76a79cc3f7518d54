// A small stand-in for the host's API bindings: the record classes, one per server object type,
// with the fields the program uses and the server calls (static, session first). The calls are
// answered by the in-process stand-in for the host (StandInServer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using XenAdmin.Core;

namespace XenAPI
{
    public class Console : XenObject<Console>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string protocol { get { return _protocol; } set { Set(ref _protocol, value); } }
        private string _protocol;
        public string location { get { return _location; } set { Set(ref _location, value); } }
        private string _location;
        public XenRef<VM> VM { get { return _VM; } set { Set(ref _VM, value); } }
        private XenRef<VM> _VM;
    }

    public class Host : XenObject<Host>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        [XenProperty("host.name_label", null)]
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        [XenProperty("host.name_description", null)]
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public string address { get { return _address; } set { Set(ref _address, value); } }
        private string _address;
        public string hostname { get { return _hostname; } set { Set(ref _hostname, value); } }
        private string _hostname;
        [XenProperty("host.host_CPUs", "CPU & Memory")]
        public List<XenRef<Host_cpu>> host_CPUs { get { return _host_CPUs; } set { Set(ref _host_CPUs, value); } }
        private List<XenRef<Host_cpu>> _host_CPUs;
        public XenRef<Host_metrics> metrics { get { return _metrics; } set { Set(ref _metrics, value); } }
        private XenRef<Host_metrics> _metrics;
        [XenProperty("host.software_version", null)]
        public Dictionary<string, string> software_version { get { return _software_version; } set { Set(ref _software_version, value); } }
        private Dictionary<string, string> _software_version;
        [XenProperty("host.license_params", null)]
        public Dictionary<string, string> license_params { get { return _license_params; } set { Set(ref _license_params, value); } }
        private Dictionary<string, string> _license_params;
        public List<XenRef<VM>> resident_VMs { get { return _resident_VMs; } set { Set(ref _resident_VMs, value); } }
        private List<XenRef<VM>> _resident_VMs;
        public List<XenRef<PBD>> PBDs { get { return _PBDs; } set { Set(ref _PBDs, value); } }
        private List<XenRef<PBD>> _PBDs;
        public List<XenRef<PIF>> PIFs { get { return _PIFs; } set { Set(ref _PIFs, value); } }
        private List<XenRef<PIF>> _PIFs;
        public bool enabled { get { return _enabled; } set { Set(ref _enabled, value); } }
        private bool _enabled;

        /// <summary>Licence expiry, from license_params["expiry"] (yyyyMMddTHH:mm:ssZ); DateTime.MaxValue if there is none.</summary>
        public DateTime ExpiryDate
        {
            get
            {
                string s;
                DateTime d;
                return license_params.TryGetValue("expiry", out s) && DateTime.TryParseExact(s, "yyyyMMddTHH:mm:ssZ", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d) ? d : DateTime.MaxValue;
            }
        }

        /// <summary>True when the licence forbids quality-of-service settings (license_params["restrict_qos"]).</summary>
        public bool RestrictQoS
        {
            get { string s; return license_params.TryGetValue("restrict_qos", out s) && s == "true"; }
        }
    }

    public class Host_cpu : XenObject<Host_cpu>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public long number { get { return _number; } set { Set(ref _number, value); } }
        private long _number;
        public string vendor { get { return _vendor; } set { Set(ref _vendor, value); } }
        private string _vendor;
        public string modelname { get { return _modelname; } set { Set(ref _modelname, value); } }
        private string _modelname;
        public long speed { get { return _speed; } set { Set(ref _speed, value); } }
        private long _speed;
        public double utilisation { get { return _utilisation; } set { Set(ref _utilisation, value); } }
        private double _utilisation;
        public XenRef<Host> host { get { return _host; } set { Set(ref _host, value); } }
        private XenRef<Host> _host;
    }

    public class Host_metrics : XenObject<Host_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public long memory_total { get { return _memory_total; } set { Set(ref _memory_total, value); } }
        private long _memory_total;
        public long memory_free { get { return _memory_free; } set { Set(ref _memory_free, value); } }
        private long _memory_free;
        public bool live { get { return _live; } set { Set(ref _live, value); } }
        private bool _live;
    }

    public class Network : XenObject<Network>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public string bridge { get { return _bridge; } set { Set(ref _bridge, value); } }
        private string _bridge;
        public List<XenRef<PIF>> PIFs { get { return _PIFs; } set { Set(ref _PIFs, value); } }
        private List<XenRef<PIF>> _PIFs;
        public List<XenRef<VIF>> VIFs { get { return _VIFs; } set { Set(ref _VIFs, value); } }
        private List<XenRef<VIF>> _VIFs;
        public Dictionary<string, string> other_config { get { return _other_config; } set { Set(ref _other_config, value); } }
        private Dictionary<string, string> _other_config;
        public bool AutoPlug { get { return _AutoPlug; } set { Set(ref _AutoPlug, value); } }
        private bool _AutoPlug;

        public static void destroy(Session session, string network) { StandInServer.Of(session).Destroy(session, typeof(Network), network); }
    }

    public class PBD : XenObject<PBD>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public XenRef<Host> host { get { return _host; } set { Set(ref _host, value); } }
        private XenRef<Host> _host;
        public XenRef<SR> SR { get { return _SR; } set { Set(ref _SR, value); } }
        private XenRef<SR> _SR;
        public Dictionary<string, string> device_config { get { return _device_config; } set { Set(ref _device_config, value); } }
        private Dictionary<string, string> _device_config;
        public bool currently_attached { get { return _currently_attached; } set { Set(ref _currently_attached, value); } }
        private bool _currently_attached;

        public static void plug(Session session, string pbd) { StandInServer.Of(session).PbdPlug(session, pbd, true); }
        public static void unplug(Session session, string pbd) { StandInServer.Of(session).PbdPlug(session, pbd, false); }
        public static void destroy(Session session, string pbd) { StandInServer.Of(session).Destroy(session, typeof(PBD), pbd); }
    }

    public class PIF : XenObject<PIF>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string device { get { return _device; } set { Set(ref _device, value); } }
        private string _device;
        public XenRef<Host> host { get { return _host; } set { Set(ref _host, value); } }
        private XenRef<Host> _host;
        public XenRef<Network> network { get { return _network; } set { Set(ref _network, value); } }
        private XenRef<Network> _network;
        public string MAC { get { return _MAC; } set { Set(ref _MAC, value); } }
        private string _MAC;
        public long VLAN { get { return _VLAN; } set { Set(ref _VLAN, value); } }
        private long _VLAN;
        public bool physical { get { return _physical; } set { Set(ref _physical, value); } }
        private bool _physical;
        public XenRef<PIF_metrics> metrics { get { return _metrics; } set { Set(ref _metrics, value); } }
        private XenRef<PIF_metrics> _metrics;

        /// <summary>"NIC " followed by the digits of device ("eth1" gives "NIC 1").</summary>
        public string NICName
        {
            get { return "NIC " + new string((device ?? "").Where(char.IsDigit).ToArray()); }
        }

        public static void destroy(Session session, string pif) { StandInServer.Of(session).Destroy(session, typeof(PIF), pif); }
    }

    public class PIF_metrics : XenObject<PIF_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public double io_read_kbs { get { return _io_read_kbs; } set { Set(ref _io_read_kbs, value); } }
        private double _io_read_kbs;
        public double io_write_kbs { get { return _io_write_kbs; } set { Set(ref _io_write_kbs, value); } }
        private double _io_write_kbs;
        public bool carrier { get { return _carrier; } set { Set(ref _carrier, value); } }
        private bool _carrier;
    }

    public class Pool : XenObject<Pool>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public XenRef<Host> master { get { return _master; } set { Set(ref _master, value); } }
        private XenRef<Host> _master;
        public XenRef<SR> default_SR { get { return _default_SR; } set { Set(ref _default_SR, value); } }
        private XenRef<SR> _default_SR;
    }

    public class SR : XenObject<SR>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public string type { get { return _type; } set { Set(ref _type, value); } }
        private string _type;
        public string content_type { get { return _content_type; } set { Set(ref _content_type, value); } }
        private string _content_type;
        public bool shared { get { return _shared; } set { Set(ref _shared, value); } }
        private bool _shared;
        public long physical_size { get { return _physical_size; } set { Set(ref _physical_size, value); } }
        private long _physical_size;
        public long physical_utilisation { get { return _physical_utilisation; } set { Set(ref _physical_utilisation, value); } }
        private long _physical_utilisation;
        public List<XenRef<VDI>> VDIs { get { return _VDIs; } set { Set(ref _VDIs, value); } }
        private List<XenRef<VDI>> _VDIs;
        public List<XenRef<PBD>> PBDs { get { return _PBDs; } set { Set(ref _PBDs, value); } }
        private List<XenRef<PBD>> _PBDs;
        public Dictionary<string, string> other_config { get { return _other_config; } set { Set(ref _other_config, value); } }
        private Dictionary<string, string> _other_config;

        public static void destroy(Session session, string sr) { StandInServer.Of(session).Destroy(session, typeof(SR), sr); }
        public static XenRef<SR> create(Session session, string host, Dictionary<string, string> device_config, long physical_size, string name_label,
            string name_description, string type, string content_type, bool shared)
        {
            return StandInServer.Of(session).SrCreate(session, host, device_config, physical_size, name_label, name_description, type, content_type, shared);
        }
    }

    public class Task : XenObject<Task>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string status { get { return _status; } set { Set(ref _status, value); } }
        private string _status;
        public double progress { get { return _progress; } set { Set(ref _progress, value); } }
        private double _progress;
    }

    public class VBD : XenObject<VBD>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public XenRef<VM> VM { get { return _VM; } set { Set(ref _VM, value); } }
        private XenRef<VM> _VM;
        public XenRef<VDI> VDI { get { return _VDI; } set { Set(ref _VDI, value); } }
        private XenRef<VDI> _VDI;
        public string userdevice { get { return _userdevice; } set { Set(ref _userdevice, value); } }
        private string _userdevice;
        public string device { get { return _device; } set { Set(ref _device, value); } }
        private string _device;
        public bool bootable { get { return _bootable; } set { Set(ref _bootable, value); } }
        private bool _bootable;
        public vbd_mode mode { get { return _mode; } set { Set(ref _mode, value); } }
        private vbd_mode _mode;
        public vbd_type type { get { return _type; } set { Set(ref _type, value); } }
        private vbd_type _type;
        public bool empty { get { return _empty; } set { Set(ref _empty, value); } }
        private bool _empty;
        public bool currently_attached { get { return _currently_attached; } set { Set(ref _currently_attached, value); } }
        private bool _currently_attached;
        public int IONice { get { return _IONice; } set { Set(ref _IONice, value); } }
        private int _IONice;
        public bool IsOwner { get { return _IsOwner; } set { Set(ref _IsOwner, value); } }
        private bool _IsOwner;
        public List<vbd_operations> allowed_operations { get { return _allowed_operations; } set { Set(ref _allowed_operations, value); } }
        private List<vbd_operations> _allowed_operations;
        public XenRef<VBD_metrics> metrics { get { return _metrics; } set { Set(ref _metrics, value); } }
        private XenRef<VBD_metrics> _metrics;

        /// <summary>Read-only access: the same as mode == RO.</summary>
        public bool read_only
        {
            get { return mode == vbd_mode.RO; }
            set { mode = value ? vbd_mode.RO : vbd_mode.RW; }
        }

        public static void plug(Session session, string vbd) { StandInServer.Of(session).VbdPlug(session, vbd, true); }
        public static void unplug(Session session, string vbd) { StandInServer.Of(session).VbdPlug(session, vbd, false); }
        public static void destroy(Session session, string vbd) { StandInServer.Of(session).Destroy(session, typeof(VBD), vbd); }
        public static List<vbd_operations> get_allowed_operations(Session session, string vbd) { return get_record(session, vbd).allowed_operations; }
        public static void insert(Session session, string vbd, string vdi) { StandInServer.Of(session).VbdInsert(session, vbd, vdi); }
        public static void eject(Session session, string vbd) { StandInServer.Of(session).VbdInsert(session, vbd, null); }
    }

    public class VBD_metrics : XenObject<VBD_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public double io_read_kbs { get { return _io_read_kbs; } set { Set(ref _io_read_kbs, value); } }
        private double _io_read_kbs;
        public double io_write_kbs { get { return _io_write_kbs; } set { Set(ref _io_write_kbs, value); } }
        private double _io_write_kbs;
    }

    public class VDI : XenObject<VDI>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public XenRef<SR> SR { get { return _SR; } set { Set(ref _SR, value); } }
        private XenRef<SR> _SR;
        public List<XenRef<VBD>> VBDs { get { return _VBDs; } set { Set(ref _VBDs, value); } }
        private List<XenRef<VBD>> _VBDs;
        public long virtual_size { get { return _virtual_size; } set { Set(ref _virtual_size, value); } }
        private long _virtual_size;
        public long physical_utilisation { get { return _physical_utilisation; } set { Set(ref _physical_utilisation, value); } }
        private long _physical_utilisation;
        public vdi_type type { get { return _type; } set { Set(ref _type, value); } }
        private vdi_type _type;
        public bool sharable { get { return _sharable; } set { Set(ref _sharable, value); } }
        private bool _sharable;
        public bool read_only { get { return _read_only; } set { Set(ref _read_only, value); } }
        private bool _read_only;
        public bool missing { get { return _missing; } set { Set(ref _missing, value); } }
        private bool _missing;
        public bool managed { get { return _managed; } set { Set(ref _managed, value); } }
        private bool _managed;
        public List<vdi_operations> allowed_operations { get { return _allowed_operations; } set { Set(ref _allowed_operations, value); } }
        private List<vdi_operations> _allowed_operations;

        public bool CanDestroy
        {
            get { return allowed_operations.Contains(vdi_operations.destroy); }
        }

        public static void destroy(Session session, string vdi) { StandInServer.Of(session).Destroy(session, typeof(VDI), vdi); }
    }

    public class VIF : XenObject<VIF>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string device { get { return _device; } set { Set(ref _device, value); } }
        private string _device;
        public string MAC { get { return _MAC; } set { Set(ref _MAC, value); } }
        private string _MAC;
        public XenRef<Network> network { get { return _network; } set { Set(ref _network, value); } }
        private XenRef<Network> _network;
        public XenRef<VM> VM { get { return _VM; } set { Set(ref _VM, value); } }
        private XenRef<VM> _VM;
        public XenRef<VIF_metrics> metrics { get { return _metrics; } set { Set(ref _metrics, value); } }
        private XenRef<VIF_metrics> _metrics;
        public string qos_algorithm_type { get { return _qos_algorithm_type; } set { Set(ref _qos_algorithm_type, value); } }
        private string _qos_algorithm_type;
        public Dictionary<string, string> qos_algorithm_params { get { return _qos_algorithm_params; } set { Set(ref _qos_algorithm_params, value); } }
        private Dictionary<string, string> _qos_algorithm_params;
        public bool currently_attached { get { return _currently_attached; } set { Set(ref _currently_attached, value); } }
        private bool _currently_attached;

        public static void destroy(Session session, string vif) { StandInServer.Of(session).Destroy(session, typeof(VIF), vif); }
    }

    public class VIF_metrics : XenObject<VIF_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public double io_read_kbs { get { return _io_read_kbs; } set { Set(ref _io_read_kbs, value); } }
        private double _io_read_kbs;
        public double io_write_kbs { get { return _io_write_kbs; } set { Set(ref _io_write_kbs, value); } }
        private double _io_write_kbs;
    }

    public class VM : XenObject<VM>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public string name_label { get { return _name_label; } set { Set(ref _name_label, value); } }
        private string _name_label;
        public string name_description { get { return _name_description; } set { Set(ref _name_description, value); } }
        private string _name_description;
        public vm_power_state power_state { get { return _power_state; } set { Set(ref _power_state, value); } }
        private vm_power_state _power_state;
        public bool is_a_template { get { return _is_a_template; } set { Set(ref _is_a_template, value); } }
        private bool _is_a_template;
        public bool is_control_domain { get { return _is_control_domain; } set { Set(ref _is_control_domain, value); } }
        private bool _is_control_domain;
        public XenRef<Host> resident_on { get { return _resident_on; } set { Set(ref _resident_on, value); } }
        private XenRef<Host> _resident_on;
        public XenRef<Host> affinity { get { return _affinity; } set { Set(ref _affinity, value); } }
        private XenRef<Host> _affinity;
        public long VCPUs_max { get { return _VCPUs_max; } set { Set(ref _VCPUs_max, value); } }
        private long _VCPUs_max;
        [XenProperty("vm.VCPUs_at_startup", "CPU & Memory")]
        public long VCPUs_at_startup { get { return _VCPUs_at_startup; } set { Set(ref _VCPUs_at_startup, value); } }
        private long _VCPUs_at_startup;
        [XenProperty("vm.memory_static_max", "CPU & Memory", Suffix = "MB")]
        public long memory_static_max { get { return _memory_static_max; } set { Set(ref _memory_static_max, value); } }
        private long _memory_static_max;
        public long memory_dynamic_max { get { return _memory_dynamic_max; } set { Set(ref _memory_dynamic_max, value); } }
        private long _memory_dynamic_max;
        public long memory_static_min { get { return _memory_static_min; } set { Set(ref _memory_static_min, value); } }
        private long _memory_static_min;
        public long memory_dynamic_min { get { return _memory_dynamic_min; } set { Set(ref _memory_dynamic_min, value); } }
        private long _memory_dynamic_min;
        public string HVM_boot_policy { get { return _HVM_boot_policy; } set { Set(ref _HVM_boot_policy, value); } }
        private string _HVM_boot_policy;
        public Dictionary<string, string> HVM_boot_params { get { return _HVM_boot_params; } set { Set(ref _HVM_boot_params, value); } }
        private Dictionary<string, string> _HVM_boot_params;
        public string PV_bootloader { get { return _PV_bootloader; } set { Set(ref _PV_bootloader, value); } }
        private string _PV_bootloader;
        public string PV_kernel { get { return _PV_kernel; } set { Set(ref _PV_kernel, value); } }
        private string _PV_kernel;
        public string PV_args { get { return _PV_args; } set { Set(ref _PV_args, value); } }
        private string _PV_args;
        public Dictionary<string, string> other_config { get { return _other_config; } set { Set(ref _other_config, value); } }
        private Dictionary<string, string> _other_config;
        public List<XenRef<VBD>> VBDs { get { return _VBDs; } set { Set(ref _VBDs, value); } }
        private List<XenRef<VBD>> _VBDs;
        public List<XenRef<VIF>> VIFs { get { return _VIFs; } set { Set(ref _VIFs, value); } }
        private List<XenRef<VIF>> _VIFs;
        public XenRef<VM_metrics> metrics { get { return _metrics; } set { Set(ref _metrics, value); } }
        private XenRef<VM_metrics> _metrics;
        public XenRef<VM_guest_metrics> guest_metrics { get { return _guest_metrics; } set { Set(ref _guest_metrics, value); } }
        private XenRef<VM_guest_metrics> _guest_metrics;

        public bool IsHVM
        {
            get { return !string.IsNullOrEmpty(HVM_boot_policy); }
        }

        public int MaxVBDsAllowed
        {
            get { return 7; }
        }

        public int MaxVIFsAllowed
        {
            get { return 7; }
        }

        public static void start(Session session, string vm, bool start_paused, bool force) { StandInServer.Of(session).VmStart(session, vm, start_paused); }
        public static void clean_shutdown(Session session, string vm) { StandInServer.Of(session).VmShutdown(session, vm, false); }
        public static void hard_shutdown(Session session, string vm) { StandInServer.Of(session).VmShutdown(session, vm, true); }
        public static void suspend(Session session, string vm) { StandInServer.Of(session).VmSuspend(session, vm); }
        /// <summary>
        /// As with start, force is dropped here while start_paused is passed on, unlike the XenAPI
        /// binding, which sends both arguments to the server.
        /// </summary>
        public static void resume(Session session, string vm, bool start_paused, bool force) { StandInServer.Of(session).VmResume(session, vm, start_paused); }
        public static void destroy(Session session, string vm) { StandInServer.Of(session).Destroy(session, typeof(VM), vm); }
        public static XenRef<VM> copy(Session session, string vm, string new_name, string sr) { return StandInServer.Of(session).VmCopy(session, vm, new_name, sr); }
        public static XenRef<VM> clone(Session session, string vm, string new_name) { return StandInServer.Of(session).VmCopy(session, vm, new_name, null); }
        public static void provision(Session session, string vm) { StandInServer.Of(session).VmProvision(session, vm); }
        public static void export(Session session, string vm, string path) { StandInServer.Of(session).VmExport(session, vm, path); }
        public static List<XenRef<VM>> import(Session session, string path, string sr) { return StandInServer.Of(session).VmImport(session, path, sr); }
    }

    public class VM_guest_metrics : XenObject<VM_guest_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public Dictionary<string, string> memory { get { return _memory; } set { Set(ref _memory, value); } }
        private Dictionary<string, string> _memory;
        public bool PV_drivers_installed { get { return _PV_drivers_installed; } set { Set(ref _PV_drivers_installed, value); } }
        private bool _PV_drivers_installed;
        public bool PV_drivers_up_to_date { get { return _PV_drivers_up_to_date; } set { Set(ref _PV_drivers_up_to_date, value); } }
        private bool _PV_drivers_up_to_date;
        public Dictionary<string, string> PV_drivers_version { get { return _PV_drivers_version; } set { Set(ref _PV_drivers_version, value); } }
        private Dictionary<string, string> _PV_drivers_version;
        public Dictionary<string, string> networks { get { return _networks; } set { Set(ref _networks, value); } }
        private Dictionary<string, string> _networks;
    }

    public class VM_metrics : XenObject<VM_metrics>
    {
        public string uuid { get { return _uuid; } set { Set(ref _uuid, value); } }
        private string _uuid;
        public long memory_actual { get { return _memory_actual; } set { Set(ref _memory_actual, value); } }
        private long _memory_actual;
        public long VCPUs_number { get { return _VCPUs_number; } set { Set(ref _VCPUs_number, value); } }
        private long _VCPUs_number;
        public Dictionary<string, double> VCPUs_utilisation { get { return _VCPUs_utilisation; } set { Set(ref _VCPUs_utilisation, value); } }
        private Dictionary<string, double> _VCPUs_utilisation;
        public DateTime start_time { get { return _start_time; } set { Set(ref _start_time, value); } }
        private DateTime _start_time;
    }

    /// <summary>One change on the server: class_ is the record class name, operation "add", "mod" or "del",
    /// snapshot a copy of the record (null for "del").</summary>
    public class Event
    {
        public string class_ { get; set; }
        public string operation { get; set; }
        public string opaqueRef { get; set; }
        public object snapshot { get; set; }

        /// <summary>From now on queues every change of the given classes ("*" = all) for this session.</summary>
        public static void register(Session session, List<string> classes) { StandInServer.Of(session).Register(session, classes); }

        /// <summary>Waits at most about a second for changes and returns them (maybe none).</summary>
        public static List<Event> next(Session session) { return StandInServer.Of(session).Next(session); }
    }
}
