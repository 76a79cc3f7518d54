using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    public delegate void ActionDelegate(Session session);

    /// <summary>
    /// Runs the given code as an action: the title is shown while it runs, the description once
    /// it has succeeded.
    /// </summary>
    public class DelegatedAsyncAction : AsyncAction
    {
        private readonly ActionDelegate _invoker;
        private readonly string _endDescription;

        public DelegatedAsyncAction(XenConnection connection, string title, string description, ActionDelegate invoker)
            : base(connection, title, title)
        {
            _invoker = invoker;
            _endDescription = description;
        }

        protected override void Run(Session session)
        {
            _invoker(session);
            Description = _endDescription;
        }
    }
}
