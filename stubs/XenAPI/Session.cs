// A small stand-in for the host's API bindings: Session. It reaches the in-process stand-in for
// the host (StandInServer) of the given server name instead of a network connection.
using System.Net;

namespace XenAPI
{
    public class Session
    {
        internal readonly StandInServer Server;
        internal bool LoggedIn;

        public Session(string serverName)
        {
            Server = StandInServer.Find(serverName);
            if (Server == null)
                throw new WebException("The remote name could not be resolved: '" + serverName + "'", WebExceptionStatus.NameResolutionFailure);
            ServerName = serverName;
        }

        public string ServerName { get; private set; }
        public string Username { get; private set; }
        public bool CacheWarming { get; set; }

        public void login_with_password(string user, string password)
        {
            Server.Login(this, user, password);
            Username = user;
            LoggedIn = true;
        }

        public void logout()
        {
            Server.Logout(this);
            LoggedIn = false;
        }
    }
}
