using System;
using System.Collections.Generic;
using XenAdmin.Core;
using XenAPI;

namespace XenAdmin.Network
{
    /// <summary>
    /// Turns the server's event stream into XenObjectCollections of changed objects.
    /// </summary>
    class XenEventListener
    {
        /// <summary>
        /// Registers the session for events on every class, from now on.
        /// </summary>
        public void Register(Session session)
        {
            Event.register(session, new List<string> { "*" });
        }

        /// <summary>
        /// Returns what changed since the last call (waiting briefly for changes): each added or
        /// modified object under its reference, each deleted one as a null value.
        /// </summary>
        public XenObjectCollection GetUpdates(Session session)
        {
            XenObjectCollection updates = new XenObjectCollection(false);
            foreach (Event e in Event.next(session))
            {
                Type t = typeof(Session).Assembly.GetType("XenAPI." + e.class_, false, true);
                if (t == null)
                    continue;
                updates.SetValue(t, e.opaqueRef, e.operation == "del" ? null : e.snapshot);
            }
            return updates;
        }
    }
}
