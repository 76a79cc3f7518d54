/*
 * Keeps one dictionary of API objects for each of nineteen XenAPI types, each keyed by the XenRef
 * of that type. The constructor registers every dictionary in a shared list. GetCollectionForType,
 * IsEmpty and SetValue all work through that list. SetValue takes a runtime Type and an opaque-ref
 * string, builds a matching XenRef key by reflection, and stores the object in the dictionary
 * whose value type equals that Type. The typed properties hand out the same live dictionaries for
 * direct use.
 */
using System;
using System.Collections.Generic;
using XenAPI;
using System.Collections;
using XenAdmin.Model;

namespace XenAdmin.Core
{
    using Console = XenAPI.Console;
    using Network = XenAPI.Network;

    public class XenObjectCollection
    {
        /// <summary>
        /// Set from the constructor argument and never changed; nothing in this class reads it.
        /// </summary>
        public readonly bool IsFirstSync;

        /// <summary>
        /// Each dictionary has a different value type, which is what lets GetCollectionForType find
        /// at most one match.
        /// </summary>
        private readonly Dictionary<XenRef<Console>, Console> _console = new Dictionary<XenRef<Console>, Console>();
        private readonly Dictionary<XenRef<Host>, Host> _host = new Dictionary<XenRef<Host>, Host>();
        private readonly Dictionary<XenRef<Host_cpu>, Host_cpu> _host_cpu = new Dictionary<XenRef<Host_cpu>, Host_cpu>();
        private readonly Dictionary<XenRef<Host_metrics>, Host_metrics> _host_metrics = new Dictionary<XenRef<Host_metrics>, Host_metrics>();
        private readonly Dictionary<XenRef<Network>, Network> _network = new Dictionary<XenRef<Network>, Network>();
        private readonly Dictionary<XenRef<PBD>, PBD> _pbd = new Dictionary<XenRef<PBD>, PBD>();
        private readonly Dictionary<XenRef<PIF>, PIF> _pif = new Dictionary<XenRef<PIF>, PIF>();
        private readonly Dictionary<XenRef<PIF_metrics>, PIF_metrics> _pif_metrics = new Dictionary<XenRef<PIF_metrics>, PIF_metrics>();
        private readonly Dictionary<XenRef<Pool>, Pool> _pool = new Dictionary<XenRef<Pool>, Pool>();
        private readonly Dictionary<XenRef<SR>, SR> _sr = new Dictionary<XenRef<SR>, SR>();
        private readonly Dictionary<XenRef<Task>, Task> _task = new Dictionary<XenRef<Task>, Task>();
        private readonly Dictionary<XenRef<VBD>, VBD> _vbd = new Dictionary<XenRef<VBD>, VBD>();
        private readonly Dictionary<XenRef<VBD_metrics>, VBD_metrics> _vbd_metrics = new Dictionary<XenRef<VBD_metrics>, VBD_metrics>();
        private readonly Dictionary<XenRef<VDI>, VDI> _vdi = new Dictionary<XenRef<VDI>, VDI>();
        private readonly Dictionary<XenRef<VIF>, VIF> _vif = new Dictionary<XenRef<VIF>, VIF>();
        private readonly Dictionary<XenRef<VIF_metrics>, VIF_metrics> _vif_metrics = new Dictionary<XenRef<VIF_metrics>, VIF_metrics>();
        private readonly Dictionary<XenRef<VM>, VM> _vm = new Dictionary<XenRef<VM>, VM>();
        private readonly Dictionary<XenRef<VM_guest_metrics>, VM_guest_metrics> _vm_guest_metrics = new Dictionary<XenRef<VM_guest_metrics>, VM_guest_metrics>();
        private readonly Dictionary<XenRef<VM_metrics>, VM_metrics> _vm_metrics = new Dictionary<XenRef<VM_metrics>, VM_metrics>();

		/// <summary>
		/// Holds the same dictionary instances, not copies, so lookups and IsEmpty see entries
		/// added through the typed properties.
		/// </summary>
		private readonly List<IDictionary> dictionaries = new List<IDictionary>();

        public XenObjectCollection(bool isFirstSync)
        {
            IsFirstSync = isFirstSync;

			// A dictionary left out of this list would stay reachable through its property but be
			// invisible to SetValue, GetCollectionForType and IsEmpty.
			dictionaries.Add(_console);
			dictionaries.Add(_host);
			dictionaries.Add(_host_cpu);
			dictionaries.Add(_host_metrics);
			dictionaries.Add(_network);
			dictionaries.Add(_pbd);
			dictionaries.Add(_pif);
			dictionaries.Add(_pif_metrics);
			dictionaries.Add(_pool);
			dictionaries.Add(_sr);
			dictionaries.Add(_task);
			dictionaries.Add(_vbd);
			dictionaries.Add(_vbd_metrics);
			dictionaries.Add(_vdi);
			dictionaries.Add(_vif);
			dictionaries.Add(_vif_metrics);
			dictionaries.Add(_vm);
			dictionaries.Add(_vm_guest_metrics);
			dictionaries.Add(_vm_metrics);
        }

        /// <summary>
        /// Each property returns the live dictionary, so a caller that adds or removes entries
        /// changes this collection directly.
        /// </summary>
        public Dictionary<XenRef<Console>, Console> Console { get { return _console; } }
        public Dictionary<XenRef<Host>, Host> Host { get { return _host; } }
        public Dictionary<XenRef<Host_cpu>, Host_cpu> Host_cpu { get { return _host_cpu; } }
        public Dictionary<XenRef<Host_metrics>, Host_metrics> Host_metrics { get { return _host_metrics; } }
        public Dictionary<XenRef<Network>, Network> Network { get { return _network; } }
        public Dictionary<XenRef<PBD>, PBD> PBD { get { return _pbd; } }
        public Dictionary<XenRef<PIF>, PIF> PIF { get { return _pif; } }
        public Dictionary<XenRef<PIF_metrics>, PIF_metrics> PIF_metrics { get { return _pif_metrics; } }
        public Dictionary<XenRef<Pool>, Pool> Pool { get { return _pool; } }
        public Dictionary<XenRef<SR>, SR> SR { get { return _sr; } }
        public Dictionary<XenRef<Task>, Task> Task { get { return _task; } }
        public Dictionary<XenRef<VBD>, VBD> VBD { get { return _vbd; } }
        public Dictionary<XenRef<VBD_metrics>, VBD_metrics> VBD_metrics { get { return _vbd_metrics; } }
        public Dictionary<XenRef<VDI>, VDI> VDI { get { return _vdi; } }
        public Dictionary<XenRef<VIF>, VIF> VIF { get { return _vif; } }
        public Dictionary<XenRef<VIF_metrics>, VIF_metrics> VIF_metrics { get { return _vif_metrics; } }
        public Dictionary<XenRef<VM>, VM> VM { get { return _vm; } }
        public Dictionary<XenRef<VM_guest_metrics>, VM_guest_metrics> VM_guest_metrics { get { return _vm_guest_metrics; } }
        public Dictionary<XenRef<VM_metrics>, VM_metrics> VM_metrics { get { return _vm_metrics; } }

        /// <summary>
        /// The key is built by reflection so it has the dictionary's own key type: for t =
        /// typeof(VM) this creates new XenRef&lt;VM&gt;(opaqueRef) and stores the value in _vm. The
        /// indexer adds or replaces, so a repeated key overwrites. A value not assignable to t
        /// makes the dictionary throw ArgumentException.
        /// </summary>
        public void SetValue(Type t, string opaqueRef, object value)
        {
            IDictionary collection = GetCollectionForType(t);

            // A type with no dictionary here is dropped without error.
            if (collection == null)
                return;

            Type[] t1 = { typeof(string) };
            Object[] c1 = { opaqueRef };

            object key = typeof(XenRef<>).MakeGenericType(t).GetConstructor(t1).Invoke(c1);
            collection[key] = value;
        }

        /// <summary>
        /// Returns true only when every registered dictionary is empty, and stops at the first one
        /// that has entries.
        /// </summary>
        public bool IsEmpty()
        {
			foreach (IDictionary collection in dictionaries)
            {
                if (collection.Count > 0)
                    return false;
            }

            return true;
        }

		/// <summary>
		/// Matches on the exact value type, so t must be the API class itself; a derived or
		/// unrelated type returns null.
		/// </summary>
		public IDictionary GetCollectionForType(Type t)
		{
			foreach (IDictionary collection in dictionaries)
            {
                if (APIType(collection) == t)
                    return collection;
            }

			return null;

		}

		/// <summary>
		/// Dictionary&lt;TKey, TValue&gt; has TValue at generic index 1, so for _vm this returns
		/// typeof(VM).
		/// </summary>
		static Type APIType(IDictionary d)
		{
			return d.GetType().GetGenericArguments()[1];
		}
    }
}
