/*
 * Shows the executing assembly's version, and TheAboutWindow holds the open window from its load
 * until it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace XenAdmin.Dialogs
{
    public partial class AboutWindow : Form
    {
        public static AboutWindow TheAboutWindow;

        public AboutWindow()
        {
            InitializeComponent();
            VersionLabel.Text = string.Format(ConnectionErrorMessages.ABOUT_VERSION, Assembly.GetExecutingAssembly().GetName().Version);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set on load rather than in the constructor, so a window that is never shown is not
            // published.
            TheAboutWindow = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            TheAboutWindow = null;
            base.OnFormClosed(e);
        }
    }
}
