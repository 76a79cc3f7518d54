/*
 * Runs one power operation, chosen by kind, against the server's reference to the VM, or copies
 * the VM to an SR under a derived name. The title, the running description and the final
 * description come from one message table, built at construction from the VM's local name. The
 * final description is set only after the server call returns, so on failure the base class shows
 * the error message instead.
 */
using System;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Copy is the only kind that uses the SR.
    /// </summary>
    public enum VmActionKind { Start, CleanShutdown, Suspend, Resume, Copy }

    /// <summary>
    /// Changes a VM's power state, or copies it with its disks to an SR. The title is shown while
    /// it runs, the description once it has succeeded.
    /// </summary>
    public class VmAction : AsyncAction
    {
        private readonly VmActionKind _kind;
        private readonly XenModelObject<SR> _sr;
        private readonly string _endDescription;

        /// <param name="host">The host the VM is meant for; the server places it itself.</param>
        /// <param name="sr">Where Copy puts the copy's disks; unused by the other kinds.</param>
        public VmAction(XenConnection connection, VmActionKind kind, XenModelObject<VM> vm, XenModelObject<Host> host, XenModelObject<SR> sr)
            : base(connection, Message(kind, true, vm), Message(kind, true, vm))
        {
            _kind = kind;
            _sr = sr;
            _endDescription = Message(kind, false, vm);
            VM = vm;
        }

        /// <summary>
        /// Picks the running or finished message for the kind. For example, Suspend gives the
        /// suspending text while it runs and the suspended text afterwards. The default case covers
        /// Copy.
        /// </summary>
        private static string Message(VmActionKind kind, bool running, XenModelObject<VM> vm)
        {
            string format;
            switch (kind)
            {
                case VmActionKind.Start:
                    format = running ? ConnectionErrorMessages.ACTION_VM_STARTING : ConnectionErrorMessages.ACTION_VM_STARTED;
                    break;
                case VmActionKind.CleanShutdown:
                    format = running ? ConnectionErrorMessages.ACTION_VM_SHUTTING_DOWN : ConnectionErrorMessages.ACTION_VM_SHUT_DOWN;
                    break;
                case VmActionKind.Suspend:
                    format = running ? ConnectionErrorMessages.ACTION_VM_SUSPENDING : ConnectionErrorMessages.ACTION_VM_SUSPENDED;
                    break;
                case VmActionKind.Resume:
                    format = running ? ConnectionErrorMessages.ACTION_VM_RESUMING : ConnectionErrorMessages.ACTION_VM_RESUMED;
                    break;
                default:
                    format = running ? ConnectionErrorMessages.ACTION_VM_COPYING : ConnectionErrorMessages.ACTION_VM_COPIED;
                    break;
            }
            return String.Format(format, vm.Local.name_label);
        }

        protected override void Run(Session session)
        {
            // The false, false arguments to start and resume ask for the VM not to be paused and
            // the call not to be forced.
            string vm = VM.ServerOpaqueRef;
            switch (_kind)
            {
                case VmActionKind.Start:
                    XenAPI.VM.start(session, vm, false, false);
                    break;
                case VmActionKind.CleanShutdown:
                    XenAPI.VM.clean_shutdown(session, vm);
                    break;
                case VmActionKind.Suspend:
                    XenAPI.VM.suspend(session, vm);
                    break;
                case VmActionKind.Resume:
                    XenAPI.VM.resume(session, vm, false, false);
                    break;
                case VmActionKind.Copy:
                    // The copy's name is formatted from the local name_label, and its disks go to
                    // the given SR.
                    XenAPI.VM.copy(session, vm, String.Format(ConnectionErrorMessages.ACTION_TEMPLATE_CLONE_NEW_NAME, VM.Local.name_label), _sr.ServerOpaqueRef);
                    break;
            }
            Description = _endDescription;
        }
    }
}
