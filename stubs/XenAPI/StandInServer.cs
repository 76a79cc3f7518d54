// The in-process stand-in for the host: it answers the API calls of the stand-in bindings.
// Its servers are read at first use from StandInServers.xml (next to the program,
// AppDomain.CurrentDomain.BaseDirectory). Each server keeps its objects in memory for the life of
// the process, shared by every session of that server name, carries out each call on them and
// queues an event for every change to each session registered for events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace XenAPI
{
    internal class StandInServer
    {
        #region Servers and the data file

        private const string DataFile = "StandInServers.xml";
        private const string ExportRoot = "standin-export";
        private const string DateFormat = "yyyyMMddTHH:mm:ssZ";
        private const string NullRef = XenObject.NullRef;

        private static Dictionary<string, StandInServer> servers;

        internal static StandInServer Find(string name)
        {
            lock (typeof(StandInServer))
            {
                if (servers == null)
                    servers = LoadAll(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFile));
            }
            StandInServer s;
            return name != null && servers.TryGetValue(name.Trim(), out s) ? s : null;
        }

        internal static StandInServer Of(Session session)
        {
            return session.Server;
        }

        private static Dictionary<string, StandInServer> LoadAll(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Dictionary<string, StandInServer> r = new Dictionary<string, StandInServer>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                r[e.GetAttribute("name")] = new StandInServer(e);
            return r;
        }

        private readonly string user, password;
        private readonly object sync = new object();
        private readonly Dictionary<string, XenObject> objs = new Dictionary<string, XenObject>();
        private readonly List<Dictionary<string, string>> reach = new List<Dictionary<string, string>>();

        private StandInServer(XmlElement server)
        {
            user = server.GetAttribute("user");
            password = server.GetAttribute("password");
            List<XmlElement> records = new List<XmlElement>();
            foreach (XmlElement e in server.ChildNodes.OfType<XmlElement>())
            {
                if (e.Name == "reach")
                    reach.Add(e.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value));
                else
                    records.Add(e);
            }
            // Ids of the file become opaque refs; back-reference lists are built from the links.
            Dictionary<string, string> ids = records.ToDictionary(e => e.GetAttribute("id"), e => NewRef());
            foreach (XmlElement e in records)
            {
                XenObject o = Read(e, (t, id) =>
                {
                    if (!ids.ContainsKey(id))
                        throw new XmlException(DataFile + ": unknown id " + id);
                    return ids[id];
                });
                if (o.GetType().GetProperty("uuid").GetValue(o, null) as string == "")
                    SetProp(o, "uuid", Guid.NewGuid().ToString());
                Store(ids[e.GetAttribute("id")], o);
            }
            foreach (KeyValuePair<string, XenObject> kv in objs)
                foreach (Link l in links.Where(l => l.Child == kv.Value.GetType()))
                    AddToParent(l, kv.Key, RefOf(GetProp(kv.Value, l.Field)));
            Derive();
            pending.Clear();
            pendingOrder.Clear();
        }

        #endregion

        #region Records in XML (data file and export format)

        private static XenObject Read(XmlElement e, Func<Type, string, string> mapRef)
        {
            Type t = typeof(VM).Assembly.GetType("XenAPI." + e.Name);
            if (t == null || !t.IsSubclassOf(typeof(XenObject)))
                throw new XmlException("unknown record " + e.Name);
            XenObject o = (XenObject)Activator.CreateInstance(t);
            foreach (XmlAttribute a in e.Attributes)
            {
                if (a.Name == "id")
                    continue;
                PropertyInfo p = t.GetProperty(a.Name);
                if (p == null || !p.CanWrite)
                    throw new XmlException("unknown field " + e.Name + "." + a.Name);
                p.SetValue(o, Parse(p.PropertyType, a.Value, mapRef), null);
            }
            o.Changed = false;
            return o;
        }

        private static object Parse(Type t, string s, Func<Type, string, string> mapRef)
        {
            if (t == typeof(string))
                return s;
            if (t.IsEnum)
                return Enum.Parse(t, s);
            if (t == typeof(DateTime))
                return DateTime.ParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(XenRef<>))
                return MakeRef(t.GetGenericArguments()[0], s == "" ? NullRef : mapRef(t.GetGenericArguments()[0], s));
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary d = (IDictionary)Activator.CreateInstance(t);
                foreach (string kv in s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int i = kv.IndexOf('=');
                    d[kv.Substring(0, i)] = Parse(t.GetGenericArguments()[1], kv.Substring(i + 1), mapRef);
                }
                return d;
            }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        private static string Format(object v)
        {
            if (v is DateTime)
                return ((DateTime)v).ToUniversalTime().ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is bool)
                return (bool)v ? "true" : "false";
            if (v is IDictionary)
                return string.Join(";", ((IDictionary)v).Keys.Cast<object>().Select(k => k + "=" + Format(((IDictionary)v)[k])));
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes a record with its refs as they are; lists are left out (they are rebuilt from the links).</summary>
        private static void Write(XmlElement parent, string id, XenObject o)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(o.GetType().Name);
            e.SetAttribute("id", id);
            foreach (PropertyInfo p in XenObject.Props(o.GetType()))
            {
                object v = p.GetValue(o, null);
                if (!(v is IList) && !(p.Name == "read_only" && o is VBD))
                    e.SetAttribute(p.Name, RefOf(v) == NullRef ? "" : Format(v));
            }
            parent.AppendChild(e);
        }

        #endregion

        #region Objects, links and events

        /// <summary>A reference field of Child whose target keeps Child's ref in its List field.</summary>
        private class Link
        {
            public Type Child, Parent;
            public string Field, List;
            public bool Required;
        }

        private static Link L(Type child, string field, Type parent, string list, bool required)
        {
            return new Link { Child = child, Field = field, Parent = parent, List = list, Required = required };
        }

        private static readonly Link[] links =
        {
            L(typeof(VBD), "VM", typeof(VM), "VBDs", true), L(typeof(VBD), "VDI", typeof(VDI), "VBDs", false),
            L(typeof(VIF), "VM", typeof(VM), "VIFs", true), L(typeof(VIF), "network", typeof(Network), "VIFs", true),
            L(typeof(VDI), "SR", typeof(SR), "VDIs", true), L(typeof(PBD), "SR", typeof(SR), "PBDs", true),
            L(typeof(PBD), "host", typeof(Host), "PBDs", true), L(typeof(PIF), "host", typeof(Host), "PIFs", true),
            L(typeof(PIF), "network", typeof(Network), "PIFs", true), L(typeof(Host_cpu), "host", typeof(Host), "host_CPUs", true),
            L(typeof(VM), "resident_on", typeof(Host), "resident_VMs", false),
        };

        /// <summary>Fields that only the server sets: a record sent by SaveChanges cannot change them.</summary>
        private static readonly string[] serverFields =
            { "uuid", "allowed_operations", "power_state", "resident_on", "currently_attached", "physical_utilisation", "metrics", "guest_metrics" };

        private class Pending
        {
            public string Op;
            public XenObject Obj;
        }

        private class Listener
        {
            public HashSet<string> Classes; // null = all
            public List<Event> Queue = new List<Event>();
        }

        private readonly List<string> pendingOrder = new List<string>();
        private readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>();
        private readonly Dictionary<Session, Listener> listeners = new Dictionary<Session, Listener>();

        private static string NewRef()
        {
            return "OpaqueRef:" + Guid.NewGuid();
        }

        private static object MakeRef(Type t, string r)
        {
            return Activator.CreateInstance(typeof(XenRef<>).MakeGenericType(t), r);
        }

        private static string RefOf(object xenRef)
        {
            return xenRef == null ? NullRef : xenRef.ToString();
        }

        private static object GetProp(XenObject o, string name)
        {
            return o.GetType().GetProperty(name).GetValue(o, null);
        }

        private static void SetProp(XenObject o, string name, object v)
        {
            o.GetType().GetProperty(name).SetValue(o, v, null);
        }

        private void Store(string r, XenObject o)
        {
            objs[r] = o;
            o.PropertyChanged += delegate { Touch(r, o); };
            Note(r, "add", o);
        }

        private void Touch(string r, XenObject o)
        {
            XenObject cur;
            if (objs.TryGetValue(r, out cur) && cur == o && !pending.ContainsKey(r))
                Note(r, "mod", o);
        }

        private void Note(string r, string op, XenObject o)
        {
            Pending p;
            if (pending.TryGetValue(r, out p))
            {
                if (op == "del" && p.Op == "add")
                {
                    pending.Remove(r);
                    pendingOrder.Remove(r);
                }
                else if (op != "mod")
                    pending[r] = new Pending { Op = op, Obj = o };
                return;
            }
            pending[r] = new Pending { Op = op, Obj = o };
            pendingOrder.Add(r);
        }

        private T Obj<T>(string r) where T : XenObject
        {
            XenObject o;
            if (r == null || !objs.TryGetValue(r, out o) || !(o is T))
                throw new Failure("HANDLE_INVALID", typeof(T).Name, r ?? "");
            return (T)o;
        }

        private T Find<T>(object xenRef) where T : XenObject
        {
            XenObject o;
            objs.TryGetValue(RefOf(xenRef), out o);
            return o as T;
        }

        private IEnumerable<KeyValuePair<string, T>> All<T>() where T : XenObject
        {
            return objs.Where(kv => kv.Value is T).Select(kv => new KeyValuePair<string, T>(kv.Key, (T)kv.Value)).ToList();
        }

        private void AddToParent(Link l, string child, string parent)
        {
            XenObject p;
            if (parent != NullRef && objs.TryGetValue(parent, out p) && p.GetType() == l.Parent)
            {
                ((IList)GetProp(p, l.List)).Add(MakeRef(l.Child, child));
                Touch(parent, p);
            }
        }

        private void RemoveFromParent(Link l, string child, string parent)
        {
            XenObject p;
            if (parent != NullRef && objs.TryGetValue(parent, out p) && p.GetType() == l.Parent)
            {
                IList list = (IList)GetProp(p, l.List);
                foreach (object x in list.Cast<object>().Where(x => RefOf(x) == child).ToList())
                    list.Remove(x);
                Touch(parent, p);
            }
        }

        /// <summary>Sets a field; a linked one also moves the ref between the targets' lists.</summary>
        private void SetField(string r, XenObject o, string field, object v)
        {
            Link l = links.FirstOrDefault(x => x.Child == o.GetType() && x.Field == field);
            if (l != null)
            {
                string old = RefOf(GetProp(o, field)), now = RefOf(v);
                if (old == now)
                    return;
                if (now != NullRef)
                    Obj<XenObject>(now);
                RemoveFromParent(l, r, old);
                AddToParent(l, r, now);
            }
            SetProp(o, field, v);
        }

        /// <summary>Stores a new record: checks and links its refs, makes missing metrics; returns its ref.</summary>
        private string Add(XenObject o)
        {
            Type t = o.GetType();
            foreach (Link l in links.Where(l => l.Child == t))
            {
                string target = RefOf(GetProp(o, l.Field));
                if (target != NullRef || l.Required)
                {
                    XenObject p;
                    if (!objs.TryGetValue(target, out p) || p.GetType() != l.Parent)
                        throw new Failure("HANDLE_INVALID", l.Parent.Name, target);
                }
            }
            foreach (Link l in links.Where(l => l.Parent == t))
                SetProp(o, l.List, Activator.CreateInstance(typeof(List<>).MakeGenericType(MakeRef(l.Child, NullRef).GetType())));
            if ((string)GetProp(o, "uuid") == "")
                SetProp(o, "uuid", Guid.NewGuid().ToString());
            PropertyInfo m = t.GetProperty("metrics");
            if (m != null && t != typeof(Host) && RefOf(m.GetValue(o, null)) == NullRef)
                m.SetValue(o, MakeRef(m.PropertyType.GetGenericArguments()[0], Add((XenObject)Activator.CreateInstance(m.PropertyType.GetGenericArguments()[0]))), null);
            o.Changed = false;
            string r = NewRef();
            Store(r, o);
            foreach (Link l in links.Where(l => l.Child == t))
                AddToParent(l, r, RefOf(GetProp(o, l.Field)));
            return r;
        }

        /// <summary>Removes a record (and its metrics) and unlinks it from its targets.</summary>
        private void Remove(string r)
        {
            XenObject o;
            if (!objs.TryGetValue(r, out o))
                return;
            foreach (Link l in links.Where(l => l.Child == o.GetType()))
                RemoveFromParent(l, r, RefOf(GetProp(o, l.Field)));
            objs.Remove(r);
            Note(r, "del", o);
            PropertyInfo m = o.GetType().GetProperty("metrics");
            if (m != null)
                Remove(RefOf(m.GetValue(o, null)));
            if (o is VM)
                Remove(RefOf(((VM)o).guest_metrics));
        }

        /// <summary>Recomputes the fields that follow from others: allowed operations, space used, free memory.</summary>
        private void Derive()
        {
            foreach (VBD b in All<VBD>().Select(kv => kv.Value))
            {
                VM vm = Find<VM>(b.VM);
                bool live = vm != null && (vm.power_state == vm_power_state.Running || vm.power_state == vm_power_state.Paused);
                List<vbd_operations> ops = new List<vbd_operations>();
                if (live)
                    ops.AddRange(b.currently_attached ? new[] { vbd_operations.unplug, vbd_operations.unplug_force } : new[] { vbd_operations.plug });
                if (b.type == vbd_type.CD)
                    ops.Add(b.empty ? vbd_operations.insert : vbd_operations.eject);
                if (!XenObject.SameValue(ops, b.allowed_operations))
                    b.allowed_operations = ops;
            }
            foreach (KeyValuePair<string, SR> sr in All<SR>())
            {
                if (sr.Value.content_type == "iso")
                    continue;
                long used = 0;
                foreach (VDI d in sr.Value.VDIs.Select(x => Find<VDI>(x)).Where(x => x != null))
                {
                    bool inUse = d.VBDs.Select(x => Find<VBD>(x)).Any(x => x != null && x.currently_attached);
                    List<vdi_operations> ops = new List<vdi_operations> { vdi_operations.clone, vdi_operations.copy };
                    if (!inUse)
                        ops.AddRange(new[] { vdi_operations.resize, vdi_operations.destroy });
                    if (!XenObject.SameValue(ops, d.allowed_operations))
                        d.allowed_operations = ops;
                    // Each disk's physical_utilisation is set to its full virtual_size, so every
                    // VDI counts as fully allocated against its SR's free space. A real
                    // thin-provisioned SR reports only the space a disk actually uses.
                    d.physical_utilisation = d.virtual_size;
                    used += d.virtual_size;
                }
                sr.Value.physical_utilisation = used;
            }
            foreach (Host h in All<Host>().Select(kv => kv.Value))
            {
                Host_metrics hm = Find<Host_metrics>(h.metrics);
                if (hm != null)
                    hm.memory_free = Math.Max(0, hm.memory_total - XenOverhead - h.resident_VMs
                        .Select(v => Find<VM>(v)).Where(v => v != null).Select(v => Find<VM_metrics>(v.metrics))
                        .Where(m => m != null).Sum(m => m.memory_actual));
            }
        }

        /// <summary>
        /// Every host is charged a fixed 512 MiB (512 &lt;&lt; 20 bytes) for the hypervisor, and
        /// its free memory is worked out from that figure and the resident VMs' memory_actual. A
        /// real host reads its free memory from the hypervisor instead. For example, a host with 8
        /// GiB total and two resident VMs of 1 GiB each shows 8192 − 512 − 2048 = 5632 MiB free
        /// here.
        /// </summary>
        private const long XenOverhead = 512L << 20;

        /// <summary>Runs one call under the lock for a logged-in session, then publishes what changed.</summary>
        private T Run<T>(Session s, Func<T> call)
        {
            lock (sync)
            {
                if (!s.LoggedIn)
                    throw new Failure("SESSION_INVALID", "");
                try
                {
                    return call();
                }
                finally
                {
                    Flush();
                }
            }
        }

        private void Run(Session s, Action call)
        {
            Run<object>(s, () => { call(); return null; });
        }

        private void Flush()
        {
            Derive();
            foreach (string r in pendingOrder)
            {
                Pending p = pending[r];
                string cls = p.Obj.GetType().Name;
                foreach (Listener l in listeners.Values.Where(l => l.Classes == null || l.Classes.Contains(cls)))
                    l.Queue.Add(new Event { class_ = cls, operation = p.Op, opaqueRef = r, snapshot = p.Op == "del" ? null : p.Obj.Copy() });
            }
            pending.Clear();
            pendingOrder.Clear();
            Monitor.PulseAll(sync);
        }

        #endregion

        #region Sessions and events

        internal void Login(Session s, string user, string password)
        {
            lock (sync)
            {
                // The credentials are compared only with the single user and password pair read
                // from the data file for this server. A real host authenticates against its own
                // accounts and returns a session reference; here nothing is recorded, and the
                // Session object's LoggedIn flag alone marks the login.
                if (user != this.user || password != this.password)
                    throw new Failure("SESSION_AUTHENTICATION_FAILED", user ?? "", "Authentication failure");
            }
        }

        internal void Logout(Session s)
        {
            lock (sync)
            {
                listeners.Remove(s);
                Monitor.PulseAll(sync);
            }
        }

        internal void Register(Session s, List<string> classes)
        {
            Run(s, () =>
            {
                listeners[s] = new Listener
                {
                    Classes = classes == null || classes.Contains("*") ? null
                        : new HashSet<string>(classes.Select(c => typeof(VM).Assembly.GetType("XenAPI." + c, false, true)).Where(t => t != null).Select(t => t.Name))
                };
            });
        }

        internal List<Event> Next(Session s)
        {
            lock (sync)
            {
                if (!s.LoggedIn)
                    throw new Failure("SESSION_INVALID", "");
                Listener l;
                if (!listeners.TryGetValue(s, out l))
                    throw new Failure("SESSION_NOT_REGISTERED", "");
                DateTime end = DateTime.UtcNow.AddSeconds(1);
                while (l.Queue.Count == 0 && DateTime.UtcNow < end && listeners.ContainsKey(s))
                    Monitor.Wait(sync, Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds));
                List<Event> r = new List<Event>(l.Queue);
                l.Queue.Clear();
                return r;
            }
        }

        #endregion

        #region Generic record calls

        internal Dictionary<XenRef<T>, T> GetAll<T>(Session s) where T : XenObject<T>, new()
        {
            return Run(s, () => All<T>().ToDictionary(kv => new XenRef<T>(kv.Key), kv => (T)kv.Value.Copy()));
        }

        internal T Get<T>(Session s, string r) where T : XenObject<T>, new()
        {
            return Run(s, () => (T)Obj<T>(r).Copy());
        }

        internal string Create(Session s, XenObject record)
        {
            return Run(s, () =>
            {
                XenObject o = record.Copy();
                foreach (string f in serverFields.Where(f => o.GetType().GetProperty(f) != null && f != "metrics"))
                    SetProp(o, f, CopyDefault(o.GetType(), f));
                if (o is VDI)
                {
                    VDI d = (VDI)o;
                    SR sr = Obj<SR>(d.SR);
                    if (sr.content_type == "iso")
                        throw new Failure("SR_OPERATION_NOT_SUPPORTED", d.SR);
                    CheckSpace(d.SR, d.virtual_size);
                    d.managed = true;
                }
                else if (o is VBD)
                {
                    VBD b = (VBD)o;
                    if (Obj<VM>(b.VM).VBDs.Select(x => Find<VBD>(x)).Any(x => x != null && x.userdevice == b.userdevice))
                        throw new Failure("DEVICE_ALREADY_EXISTS", b.userdevice);
                    b.empty = RefOf(b.VDI) == NullRef;
                }
                else if (o is VIF)
                {
                    VIF v = (VIF)o;
                    VM vm = Obj<VM>(v.VM);
                    if (vm.VIFs.Select(x => Find<VIF>(x)).Any(x => x != null && x.device == v.device))
                        throw new Failure("DEVICE_ALREADY_EXISTS", v.device);
                    if (v.MAC == "")
                        v.MAC = NewMac();
                    else if (!System.Text.RegularExpressions.Regex.IsMatch(v.MAC, "^[0-9a-fA-F]{2}(:[0-9a-fA-F]{2}){5}$"))
                        throw new Failure("MAC_INVALID", v.MAC);
                    v.currently_attached = vm.power_state == vm_power_state.Running || vm.power_state == vm_power_state.Paused;
                }
                else if (o is Network && ((Network)o).bridge == "")
                    ((Network)o).bridge = "xapi" + All<Network>().Count();
                return Add(o);
            });
        }

        private static object CopyDefault(Type t, string field)
        {
            return XenObject.CopyValue(t.GetProperty(field).GetValue(Activator.CreateInstance(t), null));
        }

        internal void Update(Session s, Type t, string r, Dictionary<string, object> fields)
        {
            Run(s, () =>
            {
                XenObject o = Obj<XenObject>(r);
                if (o.GetType() != t)
                    throw new Failure("HANDLE_INVALID", t.Name, r);
                foreach (KeyValuePair<string, object> f in fields)
                {
                    if (serverFields.Contains(f.Key) || links.Any(l => l.Parent == t && l.List == f.Key))
                        continue;
                    if (o is VDI && f.Key == "virtual_size" && (long)f.Value > ((VDI)o).virtual_size)
                        CheckSpace(((VDI)o).SR, (long)f.Value - ((VDI)o).virtual_size);
                    SetField(r, o, f.Key, f.Value);
                }
            });
        }

        internal void Destroy(Session s, Type t, string r)
        {
            Run(s, () =>
            {
                XenObject o = Obj<XenObject>(r);
                if (o.GetType() != t)
                    throw new Failure("HANDLE_INVALID", t.Name, r);
                if (o is VM)
                {
                    VM vm = (VM)o;
                    if (vm.is_control_domain)
                        throw new Failure("OPERATION_NOT_ALLOWED", "The control domain cannot be destroyed.");
                    if (vm.power_state == vm_power_state.Running || vm.power_state == vm_power_state.Paused)
                        throw BadPower(r, "Halted", vm);
                    foreach (string x in vm.VBDs.Concat<object>(vm.VIFs).Select(RefOf).ToList())
                        Remove(x);
                    foreach (string x in All<Console>().Where(c => c.Value.VM == r).Select(c => c.Key).ToList())
                        Remove(x);
                }
                else if (o is VBD)
                {
                    if (((VBD)o).currently_attached)
                        throw new Failure("OPERATION_NOT_ALLOWED", "The VBD is attached; unplug it first.");
                }
                else if (o is VDI)
                {
                    CheckNotInUse(new[] { r });
                    foreach (string x in ((VDI)o).VBDs.Select(RefOf).ToList())
                        Remove(x);
                }
                else if (o is SR)
                {
                    SR sr = (SR)o;
                    CheckNotInUse(sr.VDIs.Select(RefOf));
                    foreach (string x in sr.VDIs.SelectMany(v => Find<VDI>(v) == null ? new List<XenRef<VBD>>() : Find<VDI>(v).VBDs).Concat<object>(sr.VDIs).Concat(sr.PBDs).Select(RefOf).ToList())
                        Remove(x);
                    foreach (Pool p in All<Pool>().Select(kv => kv.Value).Where(p => p.default_SR == r))
                        p.default_SR = new XenRef<SR>(NullRef);
                }
                else if (o is PBD)
                {
                    if (((PBD)o).currently_attached)
                        throw new Failure("OPERATION_NOT_ALLOWED", "The PBD is plugged; unplug it first.");
                }
                else if (o is Network)
                {
                    if (((Network)o).VIFs.Count > 0)
                        throw new Failure("NETWORK_CONTAINS_VIF", string.Join(",", ((Network)o).VIFs));
                    if (((Network)o).PIFs.Count > 0)
                        throw new Failure("NETWORK_CONTAINS_PIF", string.Join(",", ((Network)o).PIFs));
                }
                else if (o is PIF && ((PIF)o).physical)
                    throw new Failure("PIF_IS_PHYSICAL", r);
                Remove(r);
            });
        }

        private void CheckNotInUse(IEnumerable<string> vdis)
        {
            foreach (string v in vdis)
            {
                VDI d = Find<VDI>(v);
                if (d != null && d.VBDs.Select(x => Find<VBD>(x)).Any(x => x != null && x.currently_attached))
                    throw new Failure("VDI_IN_USE", v, "destroy");
            }
        }

        private void CheckSpace(string sr, long bytes)
        {
            SR s = Obj<SR>(sr);
            Derive();
            long free = s.physical_size - s.physical_utilisation;
            if (bytes > free)
                throw new Failure("SR_FULL", bytes.ToString(), free.ToString());
        }

        private static string NewMac()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            return string.Format("ee:{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}", b[0], b[1], b[2], b[3], b[4]);
        }

        #endregion

        #region VM calls

        private static Failure BadPower(string vm, string expected, VM v)
        {
            return new Failure("VM_BAD_POWER_STATE", vm, expected.ToLowerInvariant(), v.power_state.ToString().ToLowerInvariant());
        }

        private void SetDevicesAttached(VM vm, bool attached)
        {
            foreach (VBD b in vm.VBDs.Select(x => Find<VBD>(x)).Where(x => x != null))
                b.currently_attached = attached;
            foreach (VIF v in vm.VIFs.Select(x => Find<VIF>(x)).Where(x => x != null))
                v.currently_attached = attached;
        }

        /// <summary>Puts a halted or suspended VM on a host: its affinity, else the pool master, else any host.</summary>
        private void PowerOn(string r, VM vm, bool paused)
        {
            string host = Find<Host>(vm.affinity) != null ? RefOf(vm.affinity)
                : All<Pool>().Select(p => RefOf(p.Value.master)).FirstOrDefault(h => Find<Host>(h) != null) ?? All<Host>().First().Key;
            Host_metrics hm = Find<Host_metrics>(Obj<Host>(host).metrics);
            if (hm != null && vm.memory_dynamic_max > hm.memory_free)
                throw new Failure("HOST_NOT_ENOUGH_FREE_MEMORY", vm.memory_dynamic_max.ToString(), hm.memory_free.ToString());
            VM_metrics m = Find<VM_metrics>(vm.metrics);
            if (m == null)
            {
                SetProp(vm, "metrics", new XenRef<VM_metrics>(Add(new VM_metrics())));
                m = Find<VM_metrics>(vm.metrics);
            }
            m.memory_actual = vm.memory_dynamic_max;
            m.VCPUs_number = vm.VCPUs_at_startup;
            Dictionary<string, double> use = new Dictionary<string, double>();
            // The vCPU load is a made-up ramp rather than a measurement: 4 vCPUs give 0.05, 0.10,
            // 0.15 and 0.20. A real host reports the measured utilisation of each vCPU.
            for (int i = 0; i < vm.VCPUs_at_startup; i++)
                use[i.ToString()] = 0.05 * (i + 1);
            m.VCPUs_utilisation = use;
            vm.power_state = paused ? vm_power_state.Paused : vm_power_state.Running;
            SetField(r, vm, "resident_on", new XenRef<Host>(host));
            SetDevicesAttached(vm, true);
        }

        private void PowerOff(string r, VM vm, vm_power_state state)
        {
            vm.power_state = state;
            SetField(r, vm, "resident_on", new XenRef<Host>(NullRef));
            SetDevicesAttached(vm, false);
        }

        internal void VmStart(Session s, string r, bool paused)
        {
            Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.is_a_template)
                    throw new Failure("VM_IS_TEMPLATE", r);
                if (vm.power_state != vm_power_state.Halted)
                    throw BadPower(r, "Halted", vm);
                PowerOn(r, vm, paused);
                Find<VM_metrics>(vm.metrics).start_time = DateTime.UtcNow;
            });
        }

        internal void VmShutdown(Session s, string r, bool hard)
        {
            Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.is_control_domain)
                    throw new Failure("OPERATION_NOT_ALLOWED", "The control domain cannot be shut down.");
                if (vm.power_state != vm_power_state.Running && !(hard && vm.power_state == vm_power_state.Paused))
                    throw BadPower(r, "Running", vm);
                PowerOff(r, vm, vm_power_state.Halted);
            });
        }

        internal void VmSuspend(Session s, string r)
        {
            Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.is_control_domain)
                    throw new Failure("OPERATION_NOT_ALLOWED", "The control domain cannot be suspended.");
                if (vm.power_state != vm_power_state.Running)
                    throw BadPower(r, "Running", vm);
                PowerOff(r, vm, vm_power_state.Suspended);
            });
        }

        internal void VmResume(Session s, string r, bool paused)
        {
            Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.power_state != vm_power_state.Suspended)
                    throw BadPower(r, "Suspended", vm);
                PowerOn(r, vm, paused);
            });
        }

        internal void VmProvision(Session s, string r)
        {
            Run(s, () =>
            {
                // Here provisioning only checks that the VM is halted and changes nothing. A real
                // VM.provision reads the disk configuration in the VM's other_config, creates the
                // VDIs and VBDs it describes and runs any post-install script.
                VM vm = Obj<VM>(r);
                if (vm.power_state != vm_power_state.Halted)
                    throw BadPower(r, "Halted", vm);
            });
        }

        /// <summary>
        /// clone (sr null) and copy: a new halted VM (never a template) with the same settings, its own
        /// copy of every disk (on sr, or the disk's own SR), the same CDs and new interfaces on the same networks.
        /// </summary>
        internal XenRef<VM> VmCopy(Session s, string r, string name, string sr)
        {
            return Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.power_state != vm_power_state.Halted)
                    throw BadPower(r, "Halted", vm);
                if (!string.IsNullOrEmpty(sr) && sr != NullRef)
                    Obj<SR>(sr);
                else
                    sr = null;
                List<VBD> vbds = vm.VBDs.Select(x => Find<VBD>(x)).Where(x => x != null).ToList();
                List<VDI> disks = vbds.Where(b => b.type == vbd_type.Disk).Select(b => Find<VDI>(b.VDI)).Where(d => d != null).ToList();
                // Both clone and copy need room for every disk in full on the target SR. A real
                // VM.clone uses the storage's copy-on-write where it can, so it may need far less
                // new space than this check demands.
                foreach (var need in disks.GroupBy(d => sr ?? RefOf(d.SR)))
                    CheckSpace(need.Key, need.Sum(d => d.virtual_size));

                VM c = (VM)vm.Copy();
                c.name_label = name ?? "";
                c.uuid = "";
                c.is_a_template = false;
                c.power_state = vm_power_state.Halted;
                c.resident_on = new XenRef<Host>(NullRef);
                c.metrics = new XenRef<VM_metrics>(NullRef);
                c.guest_metrics = new XenRef<VM_guest_metrics>(NullRef);
                string cr = Add(c);
                foreach (VBD b in vbds)
                {
                    VBD nb = (VBD)b.Copy();
                    VDI d = b.type == vbd_type.Disk ? Find<VDI>(b.VDI) : null;
                    if (d != null)
                    {
                        VDI nd = (VDI)d.Copy();
                        nd.uuid = "";
                        if (sr != null)
                            nd.SR = new XenRef<SR>(sr);
                        nb.VDI = new XenRef<VDI>(Add(nd));
                    }
                    nb.uuid = "";
                    nb.VM = new XenRef<VM>(cr);
                    nb.currently_attached = false;
                    nb.metrics = new XenRef<VBD_metrics>(NullRef);
                    Add(nb);
                }
                foreach (VIF v in vm.VIFs.Select(x => Find<VIF>(x)).Where(x => x != null))
                {
                    VIF nv = (VIF)v.Copy();
                    nv.uuid = "";
                    nv.MAC = NewMac();
                    nv.VM = new XenRef<VM>(cr);
                    nv.currently_attached = false;
                    nv.metrics = new XenRef<VIF_metrics>(NullRef);
                    Add(nv);
                }
                return new XenRef<VM>(cr);
            });
        }

        /// <summary>Writes the VM, its disks, drives and interfaces to path in this stand-in's XML format.</summary>
        internal void VmExport(Session s, string r, string path)
        {
            Run(s, () =>
            {
                VM vm = Obj<VM>(r);
                if (vm.power_state == vm_power_state.Running || vm.power_state == vm_power_state.Paused)
                    throw BadPower(r, "Halted", vm);
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(ExportRoot);
                doc.AppendChild(root);
                Write(root, r, vm);
                foreach (XenRef<VBD> x in vm.VBDs)
                {
                    VBD b = Find<VBD>(x);
                    VDI d = Find<VDI>(b.VDI);
                    if (b.type == vbd_type.Disk && d != null)
                        Write(root, b.VDI, d);
                    Write(root, x, b);
                }
                foreach (XenRef<VIF> x in vm.VIFs)
                    Write(root, x, Find<VIF>(x));
                try
                {
                    doc.Save(path);
                }
                catch (Exception e)
                {
                    throw new Failure("EXPORT_ERROR", path, e.Message);
                }
            });
        }

        /// <summary>Recreates a VM exported by VmExport, its disks on sr (or the pool's default SR).</summary>
        internal List<XenRef<VM>> VmImport(Session s, string path, string sr)
        {
            return Run(s, () =>
            {
                List<KeyValuePair<string, XenObject>> recs;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    using (FileStream file = File.OpenRead(path))
                        doc.Load(file);
                    if (doc.DocumentElement.Name != ExportRoot)
                        throw new XmlException("not an export file");
                    recs = doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                        .Select(e => new KeyValuePair<string, XenObject>(e.GetAttribute("id"), Read(e, (t, v) => v))).ToList();
                    if (recs.Count(kv => kv.Value is VM) != 1 || recs.Any(kv => !(kv.Value is VM || kv.Value is VBD || kv.Value is VDI || kv.Value is VIF)))
                        throw new XmlException("not an export file");
                }
                catch (Exception e)
                {
                    throw new Failure("IMPORT_ERROR", e.Message);
                }
                if (string.IsNullOrEmpty(sr) || sr == NullRef)
                    sr = All<Pool>().Select(p => RefOf(p.Value.default_SR)).FirstOrDefault() ?? NullRef;
                Obj<SR>(sr);
                CheckSpace(sr, recs.Select(kv => kv.Value).OfType<VDI>().Sum(d => d.virtual_size));

                VM vm = recs.Select(kv => kv.Value).OfType<VM>().Single();
                vm.uuid = "";
                vm.power_state = vm_power_state.Halted;
                vm.resident_on = new XenRef<Host>(NullRef);
                if (Find<Host>(vm.affinity) == null)
                    vm.affinity = new XenRef<Host>(NullRef);
                vm.metrics = new XenRef<VM_metrics>(NullRef);
                vm.guest_metrics = new XenRef<VM_guest_metrics>(NullRef);
                string vr = Add(vm);
                Dictionary<string, string> vdis = new Dictionary<string, string>();
                foreach (KeyValuePair<string, XenObject> kv in recs.Where(kv => kv.Value is VDI))
                {
                    kv.Value.GetType().GetProperty("uuid").SetValue(kv.Value, "", null);
                    ((VDI)kv.Value).SR = new XenRef<SR>(sr);
                    vdis[kv.Key] = Add(kv.Value);
                }
                foreach (VBD b in recs.Select(kv => kv.Value).OfType<VBD>())
                {
                    b.uuid = "";
                    b.VM = new XenRef<VM>(vr);
                    b.VDI = new XenRef<VDI>(vdis.ContainsKey(b.VDI) ? vdis[b.VDI] : Find<VDI>(b.VDI) != null ? RefOf(b.VDI) : NullRef);
                    b.empty = b.VDI == NullRef;
                    b.currently_attached = false;
                    b.metrics = new XenRef<VBD_metrics>(NullRef);
                    Add(b);
                }
                foreach (VIF v in recs.Select(kv => kv.Value).OfType<VIF>())
                {
                    v.uuid = "";
                    v.VM = new XenRef<VM>(vr);
                    if (Find<Network>(v.network) == null)
                        v.network = new XenRef<Network>(All<Network>().First().Key);
                    v.currently_attached = false;
                    v.metrics = new XenRef<VIF_metrics>(NullRef);
                    Add(v);
                }
                return new List<XenRef<VM>> { new XenRef<VM>(vr) };
            });
        }

        #endregion

        #region Device and storage calls

        internal void VbdPlug(Session s, string r, bool plug)
        {
            Run(s, () =>
            {
                VBD b = Obj<VBD>(r);
                VM vm = Obj<VM>(b.VM);
                if (vm.power_state != vm_power_state.Running)
                    throw BadPower(b.VM, "Running", vm);
                if (b.currently_attached == plug)
                    throw new Failure(plug ? "DEVICE_ALREADY_ATTACHED" : "DEVICE_ALREADY_DETACHED", r);
                // Plugging or unplugging a VBD only flips currently_attached here. Derive then
                // recomputes the VBD's allowed operations and the VDI's in-use state when Run
                // flushes the call.
                b.currently_attached = plug;
            });
        }

        /// <summary>insert (vdi given) or eject (vdi null) on a CD drive.</summary>
        internal void VbdInsert(Session s, string r, string vdi)
        {
            Run(s, () =>
            {
                VBD b = Obj<VBD>(r);
                if (b.type != vbd_type.CD)
                    throw new Failure("VBD_NOT_REMOVABLE_MEDIA", r);
                if (vdi != null && !b.empty)
                    throw new Failure("VBD_NOT_EMPTY", r);
                if (vdi == null && b.empty)
                    throw new Failure("VBD_IS_EMPTY", r);
                if (vdi != null)
                    Obj<VDI>(vdi);
                SetField(r, b, "VDI", new XenRef<VDI>(vdi ?? NullRef));
                b.empty = vdi == null;
            });
        }

        internal void PbdPlug(Session s, string r, bool plug)
        {
            Run(s, () =>
            {
                PBD p = Obj<PBD>(r);
                if (!plug)
                {
                    SR sr = Find<SR>(p.SR);
                    if (sr != null)
                        CheckNotInUse(sr.VDIs.Select(RefOf));
                }
                // Plugging here only sets currently_attached, with no check that the storage is
                // reachable. A real PBD.plug attaches the storage on its host and fails if it
                // cannot. Unplugging is refused only while a VDI of the SR is attached through a
                // VBD.
                p.currently_attached = plug;
            });
        }

        /// <summary>
        /// Makes an SR after checking that the host reaches the storage: the data file's reach entries
        /// (type nfs, iscsi or local) list what each server can reach.
        /// </summary>
        internal XenRef<SR> SrCreate(Session s, string host, Dictionary<string, string> dc, long size, string name, string description,
            string type, string content_type, bool shared)
        {
            return Run(s, () =>
            {
                Obj<Host>(host);
                dc = dc ?? new Dictionary<string, string>();
                // Only the nfs, lvmoiscsi, lvm, ext, iso and udev drivers are accepted here; any
                // other driver a real host supports, such as lvmohba, fails with
                // SR_UNKNOWN_DRIVER. iso and udev skip the reach check altogether and keep the
                // size they are given.
                string kind = type == "nfs" ? "nfs" : type == "lvmoiscsi" ? "iscsi" : type == "lvm" || type == "ext" ? "local" : null;
                if (kind == null && type != "iso" && type != "udev")
                    throw new Failure("SR_UNKNOWN_DRIVER", type ?? "");
                if (kind != null)
                {
                    Dictionary<string, string> hit = reach.FirstOrDefault(a => a["type"] == kind && Reaches(a, dc));
                    if (hit == null)
                        throw new Failure("SR_BACKEND_FAILURE", "", "The storage is not reachable from this server: "
                            + string.Join(", ", dc.Select(kv => kv.Key + "=" + kv.Value)));
                    // When no positive size is passed, the size comes from the matching reach
                    // entry; otherwise the caller's size is kept. A real host measures the size
                    // from the storage it attaches.
                    if (size <= 0 && hit.ContainsKey("size"))
                        size = long.Parse(hit["size"], CultureInfo.InvariantCulture);
                }
                SR sr = new SR
                {
                    name_label = name ?? "", name_description = description ?? "", type = type, content_type = content_type ?? "",
                    shared = shared, physical_size = size
                };
                string r = Add(sr);
                foreach (string h in shared ? All<Host>().Select(kv => kv.Key).ToList() : new List<string> { host })
                    Add(new PBD
                    {
                        host = new XenRef<Host>(h), SR = new XenRef<SR>(r),
                        device_config = new Dictionary<string, string>(dc), currently_attached = true
                    });
                return new XenRef<SR>(r);
            });
        }

        /// <summary>Every key of the reach entry must match device_config, except that for iSCSI a matching SCSIid or LUN is enough.</summary>
        private static bool Reaches(Dictionary<string, string> a, Dictionary<string, string> dc)
        {
            Func<string, bool> eq = k => dc.ContainsKey(k) && dc[k].TrimEnd('/') == a[k].TrimEnd('/');
            string[] either = { "SCSIid", "LUN" };
            return a.Keys.Where(k => k != "type" && k != "size" && !either.Contains(k)).All(eq)
                && (!either.Any(a.ContainsKey) || either.Any(k => a.ContainsKey(k) && eq(k)));
        }

        #endregion
    }
}
