/*
 * Drives the main window through its startup layout and the Add Server flow, calling private click
 * handlers by reflection through Click. The Add Server test registers the window as the global
 * main window and, in finally, clears the global connection list and that reference so later tests
 * start empty. It covers a refused password, a successful add, disconnecting and reconnecting the
 * same host, a repeated add and exit.
 */
using System.Linq;
using System.Windows.Forms;
using XenAdmin.Dialogs;
using XenAdmin.DotNetVnc;
using Xunit;

namespace XenAdmin.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithTheRootNodeAndTheHomeTabAlone()
        {
            using (var window = new MainWindow())
            {
                // A new window holds only the root node and only the Home tab.
                Assert.Single(window.treeView.Nodes);
                Assert.Equal(new[] { "Home" },
                    window.TheTabControl.Controls.Cast<TabPage>().Select(t => t.Text).ToArray());
            }
        }

        [Fact]
        public void AddServerConnectsOnTheRightPasswordOnly()
        {
            using (var window = new MainWindow())
            {
                window.Show();
                Program.Globals.TheMainWindow = window;
                try
                {
                    // The focus in a tab page while the tabs are rebuilt.
                    window.TabPageHome.Controls[0].Select();
                    var dialog = AddHost("wrong");
                    // The login runs in the background, so the test waits for error text to appear
                    // before checking it.
                    TestServer.WaitUntil(() => dialog.ErrorLabel.Text.Length > 0);
                    Assert.Contains(ConnectionErrorMessages.ERROR_AUTHENTICATION, dialog.ErrorLabel.Text);
                    // A refused login adds no node under the root.
                    Assert.Empty(window.treeView.Nodes[0].Nodes);

                    dialog.PasswordTextBox.Text = "password";
                    // The same dialog is reused with the right password.
                    Click(dialog, "AddButton_Click");
                    TestServer.WaitUntil(() => window.treeView.Nodes[0].Nodes.Count > 0);
                    TreeNode host = window.treeView.Nodes[0].Nodes[0];
                    // A Logs tab is added once a connection exists.
                    Assert.Equal(new[] { "Home", "Logs" },
                        window.TheTabControl.Controls.Cast<TabPage>().Select(t => t.Text).ToArray());
                    Assert.Equal(TestServer.Host, host.Text);
                    Assert.Contains(host.Nodes.Cast<TreeNode>(), n => n.Text == "Debian Web");
                    // A node whose name starts with this prefix must not be listed under the host.
                    Assert.DoesNotContain(host.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("Debian Etch"));
                    // On success the dialog closes itself and clears its static instance.
                    Assert.Null(AddServerDialog.TheAddServerDialog);

                    // Disconnect acts on the selected host node, with focus placed in the overview
                    // tab page first.
                    window.treeView.SelectedNode = host;
                    window.TabPageOverview.Controls[0].Select();
                    Click(window, "DisconnectMenuItem_Click");
                    // After disconnecting, the host node's Tag is the XenConnection itself rather
                    // than a host object.
                    TestServer.WaitUntil(() => window.treeView.Nodes[0].Nodes[0].Tag is Network.XenConnection);

                    dialog = AddHost("password");
                    TestServer.WaitUntil(() => window.treeView.Nodes[0].Nodes[0].Nodes.Count > 0);
                    // Reconnecting reuses the existing node instead of adding a second one.
                    Assert.Single(window.treeView.Nodes[0].Nodes);

                    dialog = AddHost("password");
                    // Adding a host that is already connected reports ERROR_EXISTS at once, with
                    // no wait needed.
                    Assert.Equal(ConnectionErrorMessages.ERROR_EXISTS, dialog.ErrorLabel.Text);
                    dialog.Close();
                    Assert.Single(Program.Globals.XenConnections);
                    // Exiting is expected to leave every connection disconnected.
                    Click(window, "exitToolStripMenuItem_Click");
                    Assert.DoesNotContain(Program.Globals.XenConnections, c => c.IsConnected);
                }
                finally
                {
                    Program.Globals.XenConnections.Clear();
                    Program.Globals.TheMainWindow = null;
                }
            }
        }

        /// <summary>
        /// An Add Server dialog, shown, that has been asked to add the test host.
        /// </summary>
        private static AddServerDialog AddHost(string password)
        {
            // Returns without waiting; the result of the add shows up later in the dialog or the
            // tree.
            var dialog = new AddServerDialog();
            dialog.Show();
            dialog.ServerNameComboBox.Text = TestServer.Host;
            dialog.PasswordTextBox.Text = password;
            Click(dialog, "AddButton_Click");
            return dialog;
        }

        /// <summary>
        /// Looks up the named instance method, public or not, and invokes it with null sender and
        /// event args; if no such method exists, GetMethod returns null and the Invoke call throws.
        /// </summary>
        internal static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Invoke(target, new object[] { null, null });
        }

        [Fact]
        public void KeyMapReturnsItsValues()
        {
            Assert.Equal("0d1c", KeyMap.Enter);
            Assert.Equal("$back", KeyMap.Back);
        }
    }
}
