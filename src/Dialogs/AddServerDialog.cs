/*
 * Collects a server name and credentials, starts an asynchronous connection and waits for its
 * result event. Only one attempt runs at a time, because the connection field is non-null while an
 * attempt is pending. A success hands the connection to the main window and closes the dialog with
 * OK. A failure shows text from ErrorText and enables Add again.
 */
using System;
using System.Net;
using System.Windows.Forms;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Dialogs
{
    /// <summary>
    /// Asks for a server and credentials and connects to it. A failed login or an unreachable
    /// server is reported in the dialog, which stays open.
    /// </summary>
    public partial class AddServerDialog : Form
    {
        /// <summary>
        /// Set when an instance loads and cleared when one closes.
        /// </summary>
        public static AddServerDialog TheAddServerDialog;

        /// <summary>
        /// The attempt in progress, or null when idle; a null value is what lets Add start another
        /// attempt.
        /// </summary>
        private XenConnection connection;

        public AddServerDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TheAddServerDialog = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheAddServerDialog = null;
            base.OnFormClosed(e);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Blank names are ignored, and so are clicks while an attempt is still pending.
            if (ServerNameComboBox.Text.Trim().Length == 0 || connection != null)
                return;
            ErrorLabel.Text = "";
            // A server already connected under the same trimmed name is refused before any
            // connection is made.
            if (Program.Globals.XenConnections.Exists(c => c.IsConnected && c.Hostname == ServerNameComboBox.Text.Trim()))
            {
                ErrorLabel.Text = ConnectionErrorMessages.ERROR_EXISTS;
                return;
            }
            AddButton.Enabled = false;
            connection = new XenConnection(ServerNameComboBox.Text.Trim(), UsernameTextBox.Text, PasswordTextBox.Text);
            connection.ConnectionResult += connection_ConnectionResult;
            connection.BeginConnect();
        }

        /// <summary>
        /// The body runs through Program.Invoke with this form. The handler is detached and the
        /// field cleared before anything else, so a failed attempt can be retried.
        /// </summary>
        private void connection_ConnectionResult(object sender, ConnectionResultEventArgs e)
        {
            Program.Invoke(this, new MethodInvoker(delegate
            {
                XenConnection c = connection;
                c.ConnectionResult -= connection_ConnectionResult;
                connection = null;
                if (e.Error == null)
                {
                    Program.Globals.TheMainWindow.AddConnection(c);
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                ErrorLabel.Text = ErrorText(e.Error);
                AddButton.Enabled = true;
            }));
        }

        /// <summary>
        /// What went wrong and what the user can do about it.
        /// </summary>
        internal static string ErrorText(Exception error)
        {
            // A bad login is only a Failure whose first error description is
            // SESSION_AUTHENTICATION_FAILED. A Failure with an empty description list gets the
            // unknown text with its message, as does any error that is not a WebException.
            Failure failure = error as Failure;
            if (failure != null && failure.ErrorDescription.Count > 0 && failure.ErrorDescription[0] == "SESSION_AUTHENTICATION_FAILED")
                return ConnectionErrorMessages.ERROR_AUTHENTICATION + "\n" + ConnectionErrorMessages.SOLUTION_AUTHENTICATION;
            if (error is WebException)
                return ConnectionErrorMessages.ERROR_NOT_FOUND + "\n" + ConnectionErrorMessages.SOLUTION_NOT_FOUND;
            return string.Format(ConnectionErrorMessages.ERROR_UNKNOWN, error.Message) + "\n" + ConnectionErrorMessages.SOLUTION_UNKNOWN;
        }

        private void CancelButton2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
