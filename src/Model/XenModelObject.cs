/*
 * Holds one API object as two copies: the last state seen on the server and a copy that panels
 * edit. UpdateServer refreshes the server copy and carries the update into the local copy only
 * while that copy has no unsaved edits. CancelChanges copies the server state back over the edits.
 * SaveChanges sends the edits to the server.
 */
using System;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Model
{
    public class XenModelObject<T> : IXenModelObject where T : XenObject<T>, new()
    {
        private readonly T _server;
        private readonly T _local;

        /// <summary>
        /// A new object that exists only locally until an action creates it on the server.
        /// </summary>
        public XenModelObject(XenConnection connection)
        {
            Connection = connection;
            // The prefix and a new GUID give a reference unique to this object, under which the
            // connection resolves it until it is created.
            ServerOpaqueRef = "Local:" + Guid.NewGuid();
            _server = new T();
            _local = new T();
            if (connection != null)
                connection.AddLocalObject(this);
        }

        internal XenModelObject(XenConnection connection, string opaqueRef, T server)
        {
            Connection = connection;
            ServerOpaqueRef = opaqueRef;
            ExistsOnServer = true;
            _server = server;
            _local = server.ToProxy();
        }

        public XenConnection Connection { get; private set; }
        public string ServerOpaqueRef { get; private set; }
        public bool ExistsOnServer { get; private set; }
        public bool Locked { get; set; }

        public T Server { get { return _server; } }
        public T Local { get { return _local; } }
        public XenObject ServerXenObject { get { return _server; } }
        public XenObject LocalXenObject { get { return _local; } }

        public void CancelChanges()
        {
            _local.UpdateFrom(_server);
            // Clearing Changed after the copy lets UpdateServer keep the local copy in step with
            // later server updates.
            _local.Changed = false;
        }

        public string SaveChanges(Session session)
        {
            if (!ExistsOnServer)
                return _local.SaveChanges(session, null, null);
            if (_local.Changed)
                _local.SaveChanges(session, ServerOpaqueRef, _server);
            return ServerOpaqueRef;
        }

        /// <summary>
        /// Takes a new server state: the server copy raises PropertyChanged for what differs, and
        /// the local copy follows unless it holds unsaved edits.
        /// </summary>
        internal void UpdateServer(T update)
        {
            _server.UpdateFrom(update);
            _server.Changed = false;
            if (!_local.Changed)
            {
                _local.UpdateFrom(update);
                _local.Changed = false;
            }
        }
    }
}
