using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Model
{
    /// <summary>
    /// One server object as the program holds it: the last server state and a locally edited copy.
    /// </summary>
    public interface IXenModelObject
    {
        XenConnection Connection { get; }
        XenObject ServerXenObject { get; }
        XenObject LocalXenObject { get; }
        string ServerOpaqueRef { get; }
        bool ExistsOnServer { get; }
        bool Locked { get; set; }
        void CancelChanges();

        /// <summary>
        /// Writes the local changes to the server (creating the object when it exists only
        /// locally; an unchanged server object is left as it is) and returns the server's
        /// reference to it.
        /// </summary>
        string SaveChanges(Session session);
    }
}
