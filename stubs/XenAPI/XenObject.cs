// A small stand-in for the host's API bindings: record base classes, XenRef<T>, Failure and the enums.
// Only the members the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace XenAPI
{
    /// <summary>
    /// Record base classes, opaque references, API failures and enums that the program uses:
    /// records fill and compare their fields by reflection, report changes through PropertyChanged,
    /// and load and save through the StandInServer found for the session.
    /// </summary>
    public enum vm_power_state { Halted, Paused, Running, Suspended, unknown }
    public enum vbd_type { CD, Disk }
    public enum vbd_mode { RO, RW }
    public enum vdi_type { system, user, ephemeral, suspend, crashdump }
    public enum vdi_operations { clone, copy, resize, destroy }
    public enum vbd_operations { attach, eject, insert, plug, unplug, unplug_force, pause, unpause }

    public class Failure : Exception
    {
        public List<string> ErrorDescription { get; private set; }

        public Failure(params string[] errorDescription)
            : base(string.Join(" ", errorDescription ?? new string[0]))
        {
            ErrorDescription = new List<string>(errorDescription ?? new string[0]);
        }
    }

    public abstract class XenObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool Changed { get; set; }

        protected void NotifyPropertyChanged(string name)
        {
            Changed = true;
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>The body of every record setter: a changed value is stored and announced.</summary>
        protected void Set<V>(ref V field, V value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
                return;
            field = value;
            NotifyPropertyChanged(name);
            if (name == "mode")
                NotifyPropertyChanged("read_only"); // VBD.read_only is computed from mode
        }

        protected XenObject()
        {
            // Lists and dictionaries start empty and references start as "OpaqueRef:NULL", never null.
            foreach (PropertyInfo p in Props(GetType()))
            {
                Type t = p.PropertyType;
                if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
                    p.SetValue(this, Activator.CreateInstance(t), null);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(XenRef<>))
                    p.SetValue(this, Activator.CreateInstance(t, NullRef), null);
                else if (t == typeof(string))
                    p.SetValue(this, "", null);
            }
            Changed = false;
        }

        internal const string NullRef = "OpaqueRef:NULL";

        private static readonly Dictionary<Type, PropertyInfo[]> props = new Dictionary<Type, PropertyInfo[]>();

        /// <summary>The record's API fields: its own public read/write properties.</summary>
        internal static PropertyInfo[] Props(Type t)
        {
            lock (props)
            {
                PropertyInfo[] r;
                if (!props.TryGetValue(t, out r))
                    props[t] = r = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();
                return r;
            }
        }

        /// <summary>Copies lists and dictionaries so that two records never share one.</summary>
        internal static object CopyValue(object v)
        {
            if (v is IDictionary)
            {
                IDictionary d = (IDictionary)Activator.CreateInstance(v.GetType());
                foreach (DictionaryEntry e in (IDictionary)v)
                    d[e.Key] = e.Value;
                return d;
            }
            if (v is IList)
                return Activator.CreateInstance(v.GetType(), v);
            return v;
        }

        internal static bool SameValue(object a, object b)
        {
            if (a is IDictionary && b is IDictionary)
            {
                IDictionary x = (IDictionary)a, y = (IDictionary)b;
                if (x.Count != y.Count)
                    return false;
                foreach (DictionaryEntry e in x)
                    if (!y.Contains(e.Key) || !Equals(e.Value, y[e.Key]))
                        return false;
                return true;
            }
            if (a is IList && b is IList)
                return ((IList)a).Cast<object>().SequenceEqual(((IList)b).Cast<object>());
            return Equals(a, b);
        }

        /// <summary>A detached copy of any record (lists and dictionaries copied too), Changed false.</summary>
        internal XenObject Copy()
        {
            XenObject c = (XenObject)Activator.CreateInstance(GetType());
            foreach (PropertyInfo p in Props(GetType()))
                p.SetValue(c, CopyValue(p.GetValue(this, null)), null);
            c.Changed = false;
            return c;
        }
    }

    public abstract class XenObject<S> : XenObject where S : XenObject<S>, new()
    {
        /// <summary>Takes every field of update; raises PropertyChanged only for those that differ.</summary>
        public void UpdateFrom(S update)
        {
            bool changed = Changed;
            foreach (PropertyInfo p in Props(typeof(S)))
            {
                object v = p.GetValue(update, null);
                if (!SameValue(p.GetValue(this, null), v))
                    p.SetValue(this, CopyValue(v), null);
            }
            Changed = changed;
        }

        public S ToProxy()
        {
            return (S)Copy();
        }

        /// <summary>
        /// serverOpaqueRef null: creates the object from this record and returns its ref. Otherwise
        /// sends the fields that differ from serverObject (all if it is null) and returns serverOpaqueRef.
        /// </summary>
        public string SaveChanges(Session session, string serverOpaqueRef, S serverObject)
        {
            string r;
            // The real bindings send creates and field changes to the host over the management
            // API; this stub instead passes them to StandInServer.Of(session), so no host is
            // contacted.
            if (serverOpaqueRef == null)
                r = StandInServer.Of(session).Create(session, this);
            else
            {
                Dictionary<string, object> diff = new Dictionary<string, object>();
                foreach (PropertyInfo p in Props(typeof(S)))
                {
                    object v = p.GetValue(this, null);
                    if (serverObject == null || !SameValue(v, p.GetValue(serverObject, null)))
                        diff[p.Name] = CopyValue(v);
                }
                StandInServer.Of(session).Update(session, typeof(S), serverOpaqueRef, diff);
                r = serverOpaqueRef;
            }
            Changed = false;
            return r;
        }

        public static Dictionary<XenRef<S>, S> get_all_records(Session session)
        {
            // Unlike the real bindings, which fetch records from the host, this stub reads them
            // from StandInServer for the session.
            return StandInServer.Of(session).GetAll<S>(session);
        }

        public static S get_record(Session session, string opaqueRef)
        {
            return StandInServer.Of(session).Get<S>(session, opaqueRef);
        }
    }

    public class XenRef<T> where T : XenObject<T>, new()
    {
        private readonly string _ref;

        public XenRef(string opaqueRef)
        {
            _ref = opaqueRef;
        }

        public XenRef(XenAdmin.Model.XenModelObject<T> obj)
            : this(obj.ServerOpaqueRef)
        {
        }

        public string ServerOpaqueRef { get { return _ref; } }

        public static implicit operator string(XenRef<T> r)
        {
            return (object)r == null ? null : r._ref;
        }

        public override bool Equals(object obj)
        {
            XenRef<T> o = obj as XenRef<T>;
            return (object)o != null && o._ref == _ref;
        }

        public override int GetHashCode()
        {
            return _ref == null ? 0 : _ref.GetHashCode();
        }

        public static bool operator ==(XenRef<T> a, XenRef<T> b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(XenRef<T> a, XenRef<T> b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return _ref;
        }
    }
}
