/*
 * Holds the model objects of one connection in one dictionary per record type and folds sync
 * results into them. XenModelObjectCollection keeps each dictionary in a public readonly field.
 * Its Merge and Clear walk those fields by reflection. Merge pairs each field's generic argument
 * with that type's set in a XenObjectCollection, and the dictionary's own Merge then adds, updates
 * or removes entries, raising CollectionChanged once per entry it touches. Clear empties every
 * dictionary, and each one raises a single Refresh with a null element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using XenAdmin.Core;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Model
{
    using Console = XenAPI.Console;
    using Network = XenAPI.Network;

    /// <summary>
    /// The model objects of one type on one connection, keyed by reference. Merging a sync result
    /// keeps the same instance per reference and raises CollectionChanged for what was added,
    /// refreshed or removed.
    /// </summary>
    public class XenModelObjectDictionary<T> : Dictionary<XenRef<T>, XenModelObject<T>>, IXenModelObjectDictionary
        where T : XenObject<T>, new()
    {
        public event CollectionChangeEventHandler CollectionChanged;

        /// <summary>
        /// Each entry is a reference and a record, and a null record stands for a deleted object.
        /// Entries are applied in the order the updates dictionary enumerates them.
        /// </summary>
        public void Merge(XenConnection connection, IDictionary updates)
        {
            foreach (DictionaryEntry entry in updates)
            {
                XenRef<T> key = (XenRef<T>)entry.Key;
                T record = (T)entry.Value;
                XenModelObject<T> existing;
                // When the deleted reference is not held, nothing is removed and no event is
                // raised.
                if (record == null)
                {
                    if (TryGetValue(key, out existing))
                    {
                        Remove(key);
                        OnCollectionChanged(CollectionChangeAction.Remove, existing);
                    }
                }
                else if (TryGetValue(key, out existing))
                {
                    // The existing instance is updated in place, so anyone already holding it sees
                    // the new server state without looking it up again.
                    existing.UpdateServer(record);
                    OnCollectionChanged(CollectionChangeAction.Refresh, existing);
                }
                else
                {
                    // The new model object takes the key's opaque reference as its server
                    // reference.
                    existing = new XenModelObject<T>(connection, key.ServerOpaqueRef, record);
                    this[key] = existing;
                    OnCollectionChanged(CollectionChangeAction.Add, existing);
                }
            }
        }

        public void ClearAll()
        {
            Clear();
            // A null element with Refresh tells listeners that the whole dictionary changed, not
            // one object.
            OnCollectionChanged(CollectionChangeAction.Refresh, null);
        }

        private void OnCollectionChanged(CollectionChangeAction action, object element)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, new CollectionChangeEventArgs(action, element));
        }
    }

    public interface IXenModelObjectDictionary
    {
        void Merge(XenConnection connection, IDictionary updates);
        void ClearAll();
    }

    /// <summary>
    /// GetDictionary finds a field by the record type's name, and Merge and Clear cast every public
    /// field. So each public field must be a XenModelObjectDictionary named exactly after its
    /// record type.
    /// </summary>
    public class XenModelObjectCollection
    {
        public readonly XenModelObjectDictionary<Console> Console = new XenModelObjectDictionary<Console>();
        public readonly XenModelObjectDictionary<Host> Host = new XenModelObjectDictionary<Host>();
        public readonly XenModelObjectDictionary<Host_cpu> Host_cpu = new XenModelObjectDictionary<Host_cpu>();
        public readonly XenModelObjectDictionary<Host_metrics> Host_metrics = new XenModelObjectDictionary<Host_metrics>();
        public readonly XenModelObjectDictionary<Network> Network = new XenModelObjectDictionary<Network>();
        public readonly XenModelObjectDictionary<PBD> PBD = new XenModelObjectDictionary<PBD>();
        public readonly XenModelObjectDictionary<PIF> PIF = new XenModelObjectDictionary<PIF>();
        public readonly XenModelObjectDictionary<PIF_metrics> PIF_metrics = new XenModelObjectDictionary<PIF_metrics>();
        public readonly XenModelObjectDictionary<Pool> Pool = new XenModelObjectDictionary<Pool>();
        public readonly XenModelObjectDictionary<SR> SR = new XenModelObjectDictionary<SR>();
        public readonly XenModelObjectDictionary<Task> Task = new XenModelObjectDictionary<Task>();
        public readonly XenModelObjectDictionary<VBD> VBD = new XenModelObjectDictionary<VBD>();
        public readonly XenModelObjectDictionary<VBD_metrics> VBD_metrics = new XenModelObjectDictionary<VBD_metrics>();
        public readonly XenModelObjectDictionary<VDI> VDI = new XenModelObjectDictionary<VDI>();
        public readonly XenModelObjectDictionary<VIF> VIF = new XenModelObjectDictionary<VIF>();
        public readonly XenModelObjectDictionary<VIF_metrics> VIF_metrics = new XenModelObjectDictionary<VIF_metrics>();
        public readonly XenModelObjectDictionary<VM> VM = new XenModelObjectDictionary<VM>();
        public readonly XenModelObjectDictionary<VM_guest_metrics> VM_guest_metrics = new XenModelObjectDictionary<VM_guest_metrics>();
        public readonly XenModelObjectDictionary<VM_metrics> VM_metrics = new XenModelObjectDictionary<VM_metrics>();

        /// <summary>
        /// The dictionary holding records of type t, or null.
        /// </summary>
        public IXenModelObjectDictionary GetDictionary(Type t)
        {
            // For example, typeof(VM).Name is "VM", which selects the VM field. A type with no
            // field of its name gives null.
            var field = GetType().GetField(t.Name);
            return field == null ? null : (IXenModelObjectDictionary)field.GetValue(this);
        }

        public void Merge(XenConnection connection, XenObjectCollection objects)
        {
            foreach (var field in GetType().GetFields())
            {
                // For a field of type XenModelObjectDictionary<VM>, this gives VM, the record type
                // whose updates are looked up.
                Type recordType = field.FieldType.GetGenericArguments()[0];
                IDictionary updates = objects.GetCollectionForType(recordType);
                // A null or empty set skips that dictionary entirely, so it raises no events for
                // this sync.
                if (updates != null && updates.Count > 0)
                    ((IXenModelObjectDictionary)field.GetValue(this)).Merge(connection, updates);
            }
        }

        public void Clear()
        {
            // Each dictionary is cleared in turn, and each raises its own Refresh event.
            foreach (var field in GetType().GetFields())
                ((IXenModelObjectDictionary)field.GetValue(this)).ClearAll();
        }
    }
}
