/*
 * Imports the file into VMs on the server. For each VM it produced, the action then sets the home
 * server and starts the VM when the constructor asked for it, and the description tracks importing
 * and completion. A failure at any step fails the action, and VMs already handled keep their
 * changes.
 */
using System;
using System.Collections.Generic;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Imports an exported VM (or template) file onto an SR, makes the given host its home
    /// server when one is given, and starts it when asked.
    /// </summary>
    public class ImportVmAction : AsyncAction
    {
        private readonly XenModelObject<Host> affinity;
        private readonly string path;
        private readonly XenModelObject<SR> sr;
        private readonly bool startVm;

        public ImportVmAction(XenConnection connection, XenModelObject<Host> affinity, string path, XenModelObject<SR> sr, bool startVm)
            : base(connection, string.Format(ConnectionErrorMessages.IMPORTVM_DESCRIP, path), ConnectionErrorMessages.IMPORTVM_PREP)
        {
            this.affinity = affinity;
            this.path = path;
            this.sr = sr;
            this.startVm = startVm;
        }

        protected override void Run(Session session)
        {
            Description = ConnectionErrorMessages.IMPORTVM_IMPORTING;
            List<XenRef<VM>> vms;
            try
            {
                vms = XenAPI.VM.import(session, path, sr == null ? "" : sr.ServerOpaqueRef);
            }
            catch (Failure f)
            {
                // A server failure whose first code is IMPORT_ERROR is rewrapped with a message
                // naming the file. Any other failure is rethrown with its stack intact.
                if (f.ErrorDescription.Count > 0 && f.ErrorDescription[0] == "IMPORT_ERROR")
                    throw new Exception(string.Format(ConnectionErrorMessages.IMPORTVM_NOT_AN_EXPORT, path), f);
                throw;
            }

            foreach (XenRef<VM> vm in vms)
            {
                if (affinity != null)
                {
                    // Affinity is set on a copy of the freshly read record and saved against that
                    // record, before any start.
                    XenAPI.VM server = XenAPI.VM.get_record(session, vm);
                    XenAPI.VM changed = server.ToProxy();
                    changed.affinity = new XenRef<Host>(affinity);
                    changed.SaveChanges(session, vm, server);
                }
                if (startVm)
                    XenAPI.VM.start(session, vm, false, false);
            }
            Description = ConnectionErrorMessages.IMPORTVM_IMPORTCOMPLETE;
        }
    }
}
