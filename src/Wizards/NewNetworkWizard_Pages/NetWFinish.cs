using System.Windows.Forms;

namespace XenAdmin.Wizards.NewNetworkWizard_Pages
{
    /// <summary>
    /// The last page of the network wizards: a message saying what Finish will do.
    /// </summary>
    public partial class NetWFinish : UserControl
    {
        public NetWFinish()
        {
            InitializeComponent();
        }

        public string FinishMessage
        {
            get { return labelFinish.Text; }
            set { labelFinish.Text = value; }
        }
    }
}
