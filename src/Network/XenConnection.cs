using System;
using System.Collections.Generic;
using System.Threading;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAPI;

namespace XenAdmin.Network
{
    /// <summary>
    /// One server the program is connected to. Logging in and keeping the model up to date
    /// (SyncAgent) run on a background thread; each result is merged into
    /// XenModelObjectCollection on the main window's thread.
    /// </summary>
    public class XenConnection
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(XenConnection));

        public readonly string Hostname;
        public readonly string Username;
        public readonly string Password;

        private readonly XenModelObjectCollection _collection = new XenModelObjectCollection();

        /// <summary>
        /// Objects that exist only locally so far (new XenModelObject(connection)), by their
        /// local reference, so that refs to them resolve until an action creates them.
        /// </summary>
        private readonly Dictionary<string, IXenModelObject> _localObjects = new Dictionary<string, IXenModelObject>();
        private volatile bool _disconnecting;
        private Session _session;

        /// <summary>
        /// Raised once the login and the first download have completed (e null), or failed.
        /// </summary>
        public event EventHandler<ConnectionResultEventArgs> ConnectionResult;

        /// <summary>
        /// Raised when the connection is made, dropped or closed.
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        public XenConnection(string hostname, string username, string password)
        {
            Hostname = hostname;
            Username = username;
            Password = password;
        }

        public XenModelObjectCollection XenModelObjectCollection { get { return _collection; } }

        public bool IsConnected { get; private set; }

        public void BeginConnect()
        {
            _disconnecting = false;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "Connection to " + Hostname;
            thread.Start();
        }

        /// <summary>
        /// A new logged-in session on this server, for an action of its own.
        /// </summary>
        public Session NewSession()
        {
            Session session = new Session(Hostname);
            session.login_with_password(Username, Password);
            return session;
        }

        public void Disconnect()
        {
            _disconnecting = true;
            Session session = _session;
            if (session != null)
            {
                try { session.logout(); }
                catch (Exception e) { log.Debug("Logout failed", e); }
            }
            SetConnected(false);
        }

        private void Run()
        {
            try
            {
                _session = NewSession();
                SyncAgent agent = new SyncAgent(_session);
                Merge(agent.Sync());
                SetConnected(true);
                Raise(ConnectionResult, new ConnectionResultEventArgs(null));
                while (!_disconnecting)
                {
                    XenObjectCollection updates = agent.Sync();
                    if (!updates.IsEmpty() && !_disconnecting)
                        Merge(updates);
                }
            }
            catch (Exception e)
            {
                if (_disconnecting)
                    return;
                log.Error("Connection to " + Hostname + " failed", e);
                if (IsConnected)
                    SetConnected(false);
                else
                    Raise(ConnectionResult, new ConnectionResultEventArgs(e));
            }
        }

        private void SetConnected(bool connected)
        {
            OnMainThread(delegate
            {
                IsConnected = connected;
                if (!connected)
                    _collection.Clear();
            });
            Raise(ConnectionStateChanged, EventArgs.Empty);
        }

        private void Merge(XenObjectCollection objects)
        {
            OnMainThread(delegate { _collection.Merge(this, objects); });
        }

        private void Raise<E>(EventHandler<E> handler, E args) where E : EventArgs
        {
            if (handler != null)
                OnMainThread(delegate { handler(this, args); });
        }

        private void Raise(EventHandler handler, EventArgs args)
        {
            if (handler != null)
                OnMainThread(delegate { handler(this, args); });
        }

        /// <summary>
        /// Runs d on the main window's thread when there is a main window, else here.
        /// </summary>
        private static void OnMainThread(Action d)
        {
            MainWindow window = Program.Globals.TheMainWindow;
            if (window != null && window.IsHandleCreated && !window.IsDisposed)
                Program.Invoke(window, d);
            else
                lock (typeof(XenConnection))
                    d();
        }

        public XenModelObject<T> Resolve<T>(XenRef<T> r) where T : XenObject<T>, new()
        {
            if (r == null)
                return null;
            XenModelObject<T> result;
            var dictionary = (XenModelObjectDictionary<T>)_collection.GetDictionary(typeof(T));
            if (dictionary != null && dictionary.TryGetValue(r, out result))
                return result;
            IXenModelObject local;
            lock (_localObjects)
                return _localObjects.TryGetValue(r.ServerOpaqueRef, out local) ? local as XenModelObject<T> : null;
        }

        internal void AddLocalObject(IXenModelObject o)
        {
            lock (_localObjects)
                _localObjects[o.ServerOpaqueRef] = o;
        }

        /// <summary>
        /// The model objects of the refs that resolve; the others are skipped.
        /// </summary>
        public List<XenModelObject<T>> ResolveAll<T>(List<XenRef<T>> refs) where T : XenObject<T>, new()
        {
            List<XenModelObject<T>> result = new List<XenModelObject<T>>();
            if (refs == null)
                return result;
            foreach (XenRef<T> r in refs)
            {
                XenModelObject<T> o = Resolve(r);
                if (o != null)
                    result.Add(o);
            }
            return result;
        }
    }

    public class ConnectionResultEventArgs : EventArgs
    {
        public readonly Exception Error;

        public ConnectionResultEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
