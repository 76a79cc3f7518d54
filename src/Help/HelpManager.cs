using System;
using System.Resources;
using System.Windows.Forms;

namespace XenAdmin.Help
{
    /// <summary>
    /// Opens the help for a topic. The texts are in HelpTopics.resx, one entry per topic id. One
    /// help window is open at a time, held in the main window's ExternalHelp while it is open.
    /// </summary>
    public static class HelpManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly ResourceManager HelpTopics =
            new ResourceManager("XenAdmin.Help.HelpTopics", typeof(HelpManager).Assembly);

        /// <summary>
        /// Shows the help for topicId in a modeless window, reusing the help window that is
        /// already open. An unknown topic is reported in a message box.
        /// </summary>
        public static void Launch(string topicId)
        {
            string text = string.IsNullOrEmpty(topicId) ? null : HelpTopics.GetString(topicId);
            if (text == null)
            {
                log.WarnFormat("No help topic '{0}'", topicId);
                MessageBox.Show(Program.Globals.TheMainWindow,
                    string.Format(ConnectionErrorMessages.MESSAGEBOX_HELP_TOPIC_NOT_FOUND, topicId),
                    ConnectionErrorMessages.MESSAGEBOX_HELP_TOPIC_NOT_FOUND_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MainWindow mainWindow = Program.Globals.TheMainWindow;
            HelpWindow window = mainWindow == null ? null : mainWindow.ExternalHelp as HelpWindow;
            if (window == null || window.IsDisposed)
            {
                if (mainWindow != null && mainWindow.ExternalHelp != null && !mainWindow.ExternalHelp.IsDisposed)
                    mainWindow.ExternalHelp.Close();

                window = new HelpWindow();
                window.FormClosed += delegate
                {
                    if (mainWindow != null && mainWindow.ExternalHelp == window)
                        mainWindow.ExternalHelp = null;
                };
                if (mainWindow != null)
                    mainWindow.ExternalHelp = window;
            }

            window.ShowTopic(text);
            if (window.Visible)
                window.Activate();
            else
                window.Show();
        }
    }
}
