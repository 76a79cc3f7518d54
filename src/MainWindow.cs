using System.Windows.Forms;

namespace XenAdmin
{
    public partial class MainWindow : Form
    {
        public MainWindow()
        {
            InitializeComponent();
            treeView.Nodes.Add(new TreeNode("RennoLio Admin"));
            treeView.SelectedNode = treeView.Nodes[0];
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
