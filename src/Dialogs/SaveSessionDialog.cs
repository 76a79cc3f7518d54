using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using XenAdmin.Network;

namespace XenAdmin.Dialogs
{
    /// <summary>
    /// Offers to remember the connected servers (name and user, never the password) so the next
    /// start can reconnect them.
    /// </summary>
    public partial class SaveSessionDialog : Form
    {
        public static SaveSessionDialog TheSaveSessionDialog;

        /// <summary>
        /// Where the remembered servers are kept: one "server TAB user" line each.
        /// </summary>
        public static string SessionFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RennoLio Admin", "session.txt");

        public SaveSessionDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TheSaveSessionDialog = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheSaveSessionDialog = null;
            base.OnFormClosed(e);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Save(Program.Globals.XenConnections);
            DialogResult = DialogResult.OK;
            Close();
        }

        internal static void Save(List<XenConnection> connections)
        {
            List<string> lines = new List<string>();
            foreach (XenConnection connection in connections)
            {
                if (connection.IsConnected)
                    lines.Add(connection.Hostname + "\t" + connection.Username);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllLines(SessionFile, lines.ToArray());
        }

        /// <summary>
        /// The remembered servers as {server, user} pairs; empty when none were saved.
        /// </summary>
        internal static List<string[]> ReadSession()
        {
            List<string[]> servers = new List<string[]>();
            if (!File.Exists(SessionFile))
                return servers;
            foreach (string line in File.ReadAllLines(SessionFile))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2)
                    servers.Add(parts);
            }
            return servers;
        }
    }
}
