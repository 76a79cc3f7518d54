using System.Collections.Generic;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Applies a VM's network interface changes: creates the VIFs that exist only locally (an
    /// empty MAC lets the server pick one), saves the local edits of the others and destroys the
    /// dead ones. The VM and every VIF handed over are unlocked when it is done.
    /// </summary>
    public class ChangeVIFsAction : AsyncAction
    {
        private readonly IXenModelObject _vm;
        private readonly List<XenModelObject<VIF>> _newOrEdited;
        private readonly List<XenModelObject<VIF>> _dead;

        public ChangeVIFsAction(XenConnection connection, IXenModelObject vm, List<XenModelObject<VIF>> newOrEdited, List<XenModelObject<VIF>> dead)
            : base(connection, ConnectionErrorMessages.CHANGEVIF_APPLYING, ConnectionErrorMessages.CHANGEVIF_APPLYING)
        {
            _vm = vm;
            _newOrEdited = new List<XenModelObject<VIF>>(newOrEdited);
            _dead = new List<XenModelObject<VIF>>(dead);
            VM = vm as XenModelObject<VM>;
        }

        protected override void Run(Session session)
        {
            try
            {
                foreach (XenModelObject<VIF> vif in _newOrEdited)
                    vif.SaveChanges(session);
                foreach (XenModelObject<VIF> vif in _dead)
                {
                    if (vif.ExistsOnServer)
                        VIF.destroy(session, vif.ServerOpaqueRef);
                }
                Description = ConnectionErrorMessages.CHANGEVIF_APPLIED;
            }
            finally
            {
                _vm.Locked = false;
                Core.Helpers.LockAll(_newOrEdited, false);
                Core.Helpers.LockAll(_dead, false);
            }
        }
    }
}
