/*
 * Unplugs every PBD the server lists for the SR, one after another.
 */
using System;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Detaches an SR from its hosts by unplugging each of its PBDs.
    /// </summary>
    public class DetachSrAction : AsyncAction
    {
        private readonly XenModelObject<SR> _sr;

        public DetachSrAction(XenConnection connection, XenModelObject<SR> sr)
            : base(connection, String.Format(ConnectionErrorMessages.DETACHSR_TITLE, sr.Local.name_label),
                String.Format(ConnectionErrorMessages.DETACHSR_TITLE, sr.Local.name_label))
        {
            _sr = sr;
        }

        protected override void Run(Session session)
        {
            // This uses the server's copy of the SR, not local edits. If one unplug throws, the
            // later PBDs stay plugged and the action fails.
            foreach (XenRef<PBD> pbd in _sr.Server.PBDs)
                PBD.unplug(session, pbd);
        }
    }
}
