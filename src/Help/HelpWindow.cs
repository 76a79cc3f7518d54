using System;
using System.Windows.Forms;

namespace XenAdmin.Help
{
    /// <summary>
    /// The modeless window HelpManager shows a help topic in.
    /// </summary>
    public partial class HelpWindow : Form
    {
        public HelpWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a topic's text, scrolled to its start.
        /// </summary>
        public void ShowTopic(string text)
        {
            textBoxTopic.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            textBoxTopic.Select(0, 0);
            textBoxTopic.ScrollToCaret();
        }
    }
}
