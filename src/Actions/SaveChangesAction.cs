using System.Collections.Generic;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Actions
{
    /// <summary>
    /// Writes each object's local changes to the server.
    /// </summary>
    public class SaveChangesAction : AsyncAction
    {
        private readonly List<IXenModelObject> _objects;

        public SaveChangesAction(XenConnection connection, IXenModelObject[] objects)
            : base(connection, ConnectionErrorMessages.SAVECCHANGES_TITLE, ConnectionErrorMessages.SAVECCHANGES_TITLE)
        {
            _objects = new List<IXenModelObject>(objects);
        }

        /// <summary>
        /// Replaces the objects to save with this one.
        /// </summary>
        public void SetObject(IXenModelObject o)
        {
            _objects.Clear();
            _objects.Add(o);
        }

        protected override void Run(Session session)
        {
            foreach (IXenModelObject o in _objects)
                o.SaveChanges(session);
        }
    }
}
