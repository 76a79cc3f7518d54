/*
 * Applies edited networks on the worker thread: each new or edited network is saved with its PIFs,
 * each dead network loses its server PIFs and is destroyed, and then the owner and every network
 * in both lists are unlocked. A network is saved before its new PIFs, because they need the
 * reference that save returns. A failure stops the remaining steps, but the unlocking still
 * happens.
 */
using System.Collections.Generic;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    using Network = XenAPI.Network;

    /// <summary>
    /// Applies the Network tab of a host or pool: creates the networks that exist only locally,
    /// saves the edited ones and their PIFs (creating new PIFs, destroying those taken off the
    /// network), destroys the dead networks, then unlocks the owner and every network.
    /// </summary>
    public class ChangeNetworksAction : AsyncAction
    {
        private readonly IXenModelObject _owner;
        private readonly List<XenModelObject<Network>> _networks;
        private readonly List<XenModelObject<Network>> _dead;

        public ChangeNetworksAction(XenConnection connection, IXenModelObject owner,
            List<XenModelObject<Network>> newOrEdited, List<XenModelObject<Network>> dead)
            : base(connection, ConnectionErrorMessages.CHANGENET_APPLYING, ConnectionErrorMessages.CHANGENET_WAITING)
        {
            _owner = owner;
            _networks = newOrEdited;
            _dead = dead;
        }

        protected override void Run(Session session)
        {
            try
            {
                Description = ConnectionErrorMessages.CHANGENET_APPLYING;
                foreach (XenModelObject<Network> network in _networks)
                    Save(session, network);
                foreach (XenModelObject<Network> network in _dead)
                {
                    // The server's PIFs are destroyed before their network, so the network has
                    // none left when it is destroyed.
                    foreach (XenRef<PIF> pif in network.Server.PIFs)
                        PIF.destroy(session, pif);
                    Network.destroy(session, network.ServerOpaqueRef);
                }
                Description = ConnectionErrorMessages.CHANGENET_APPLIED;
            }
            finally
            {
                // This is in finally, so a failed apply still clears every lock.
                _owner.Locked = false;
                Helpers.LockAll(_networks, false);
                Helpers.LockAll(_dead, false);
            }
        }

        private void Save(Session session, XenModelObject<Network> network)
        {
            // A network that exists only locally is created here, and the returned reference is
            // the one new PIFs are pointed at.
            string networkRef = network.SaveChanges(session);

            List<XenRef<PIF>> pifs = network.Local.PIFs;
            foreach (XenRef<PIF> r in pifs)
            {
                XenModelObject<PIF> pif = Connection.Resolve(r);
                if (pif == null)
                    continue;
                if (!pif.ExistsOnServer)
                    pif.Local.network = new XenRef<Network>(networkRef);
                pif.SaveChanges(session);
            }
            if (network.ExistsOnServer)
            {
                foreach (XenRef<PIF> r in network.Server.PIFs)
                {
                    // A PIF the server still lists for this network but the local list dropped is
                    // destroyed.
                    if (!pifs.Contains(r))
                        PIF.destroy(session, r);
                }
            }
        }
    }
}
