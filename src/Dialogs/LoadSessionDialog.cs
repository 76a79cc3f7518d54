/*
 * Lists remembered servers so the user can confirm a reconnect. The dialog only displays them and
 * leaves acting on OK or Cancel to its caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XenAdmin.Dialogs
{
    /// <summary>
    /// Shown at start when servers were remembered: OK reconnects them, Cancel does nothing.
    /// </summary>
    public partial class LoadSessionDialog : Form
    {
        public static LoadSessionDialog TheLoadSessionDialog;

        public LoadSessionDialog(List<string[]> servers)
        {
            InitializeComponent();
            // Each entry needs at least two items, shown as server then user; {"host1", "root"}
            // becomes "host1 (root)".
            foreach (string[] server in servers)
                ServersListBox.Items.Add(server[0] + " (" + server[1] + ")");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TheLoadSessionDialog = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheLoadSessionDialog = null;
            base.OnFormClosed(e);
        }
    }
}
