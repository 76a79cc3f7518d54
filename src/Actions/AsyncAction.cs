using System;
using System.Threading;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// A change to a server, run on a worker thread with its own session (none when it has no
    /// connection). Its title and
    /// description are shown in the Logs tab; Completed is raised (on the worker thread) when it
    /// has finished, whether it succeeded or not.
    /// </summary>
    public abstract class AsyncAction
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(AsyncAction));

        /// <summary>
        /// Raised for each action when it is started, so the history can list it.
        /// </summary>
        public static event EventHandler NewAction;

        public event EventHandler<EventArgs> Completed;

        /// <summary>
        /// Raised when the title, description or state changes.
        /// </summary>
        public event EventHandler Changed;

        public readonly XenConnection Connection;
        private string _title;
        private string _description;
        private volatile bool _cancelling;

        protected AsyncAction(XenConnection connection, string title, string description)
        {
            Connection = connection;
            _title = title;
            _description = description;
        }

        public XenModelObject<VM> VM { get; set; }
        public DateTime Started { get; private set; }
        public bool IsCompleted { get; private set; }
        public bool Succeeded { get; private set; }
        public Exception Exception { get; private set; }

        public string Title
        {
            get { return _title; }
            protected set { _title = value; OnChanged(); }
        }

        public string Description
        {
            get { return _description; }
            protected set { _description = value; OnChanged(); }
        }

        /// <summary>
        /// True while the action runs and can stop part way.
        /// </summary>
        public virtual bool CanCancel { get { return false; } }

        protected bool Cancelling { get { return _cancelling; } }

        public void Cancel()
        {
            _cancelling = true;
        }

        public void RunAsync()
        {
            Started = DateTime.Now;
            if (NewAction != null)
                NewAction(this, EventArgs.Empty);
            Thread thread = new Thread(RunWorker);
            thread.IsBackground = true;
            thread.Name = "Action: " + _title;
            thread.Start();
        }

        private void RunWorker()
        {
            Session session = null;
            try
            {
                if (Connection != null)
                    session = Connection.NewSession();
                Run(session);
                Succeeded = true;
            }
            catch (Exception e)
            {
                log.Error("Action failed: " + _title, e);
                Exception = e;
                _description = e.Message;
            }
            finally
            {
                if (session != null)
                {
                    try { session.logout(); }
                    catch (Exception e) { log.Debug("Logout failed", e); }
                }
            }
            IsCompleted = true;
            OnChanged();
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does the work. Throwing makes the action fail with that exception.
        /// </summary>
        protected abstract void Run(Session session);

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
