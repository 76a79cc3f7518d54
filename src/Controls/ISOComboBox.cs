/*
 * Shows and changes a VM's CD drive. Setting VM rebuilds the list: an empty entry first, then
 * every VDI of each ISO-type SR on the VM's connection, sorted by name, selecting the one whose
 * ref matches the disc now in the drive. When the user commits a choice, a background action
 * ejects any loaded disc and inserts the picked ISO, or only ejects for the empty entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.Controls
{
    /// <summary>
    /// The CD drive of a VM: lists the ISOs of the connection's ISO libraries, shows the one in the
    /// drive, and inserts the one the user picks (or ejects, for the empty entry).
    /// </summary>
    public class ISOComboBox : ComboBox
    {
        private class ISOItem
        {
            public readonly XenModelObject<VDI> VDI;

            public ISOItem(XenModelObject<VDI> vdi)
            {
                VDI = vdi;
            }

            public override string ToString()
            {
                // A null VDI stands for the empty-drive entry.
                return VDI == null ? ConnectionErrorMessages.ISO_EMPTY : VDI.Server.name_label;
            }
        }

        private XenModelObject<VM> _vm;

        public XenModelObject<VM> VM
        {
            get { return _vm; }
            set
            {
                _vm = value;
                Populate();
            }
        }

        /// <summary>
        /// The first CD-type VBD of the VM, or null when it has none; _vm must be set before this
        /// is read.
        /// </summary>
        private XenModelObject<VBD> CDDrive
        {
            get
            {
                foreach (XenModelObject<VBD> vbd in Helpers.FindVbdsOfVm(_vm))
                {
                    if (Helpers.IsCDROM(vbd))
                        return vbd;
                }
                return null;
            }
        }

        private void Populate()
        {
            Items.Clear();
            if (_vm == null)
                return;
            XenModelObject<VBD> cd = CDDrive;
            // The empty entry stays selected unless an ISO below matches the drive, including when
            // the VM has no CD drive.
            Items.Add(new ISOItem(null));
            SelectedIndex = 0;

            List<XenModelObject<VDI>> isos = new List<XenModelObject<VDI>>();
            foreach (XenModelObject<SR> sr in _vm.Connection.XenModelObjectCollection.SR.Values)
            {
                if (sr.Server.content_type == "iso")
                    isos.AddRange(_vm.Connection.ResolveAll(sr.Server.VDIs));
            }
            isos.Sort(delegate(XenModelObject<VDI> a, XenModelObject<VDI> b) { return string.Compare(a.Server.name_label, b.Server.name_label); });
            foreach (XenModelObject<VDI> iso in isos)
            {
                int i = Items.Add(new ISOItem(iso));
                // Matches on the server's opaque ref rather than on object identity.
                if (cd != null && !cd.Server.empty && cd.Server.VDI.ServerOpaqueRef == iso.ServerOpaqueRef)
                    SelectedIndex = i;
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            XenModelObject<VBD> cd = _vm == null ? null : CDDrive;
            ISOItem item = SelectedItem as ISOItem;
            if (cd == null || item == null)
                return;

            // These values are read now on the UI thread, so the worker-thread delegate below
            // works from this snapshot.
            string cdRef = cd.ServerOpaqueRef;
            bool full = !cd.Server.empty;
            XenModelObject<VDI> iso = item.VDI;
            string title = iso == null ? ConnectionErrorMessages.ISO_UNLOADING : string.Format(ConnectionErrorMessages.ISO_LOADING, iso.Server.name_label);
            new DelegatedAsyncAction(_vm.Connection, title, title, delegate(Session session)
            {
                // An empty drive is not ejected first; choosing the empty entry on an empty drive
                // still runs the action but makes no server call.
                if (full)
                    XenAPI.VBD.eject(session, cdRef);
                if (iso != null)
                    XenAPI.VBD.insert(session, cdRef, iso.ServerOpaqueRef);
            }) { VM = _vm }.RunAsync();
        }
    }
}
