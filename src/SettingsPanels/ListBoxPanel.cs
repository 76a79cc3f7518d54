using System.Windows.Forms;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// A captioned list of text lines.
    /// </summary>
    public partial class ListBoxPanel : UserControl
    {
        public ListBoxPanel()
        {
            InitializeComponent();
        }

        public string Title
        {
            set { TitleLabel.Text = value; }
        }

        public void ClearList()
        {
            TheListBox.Items.Clear();
        }

        public void AddItem(string item)
        {
            TheListBox.Items.Add(item);
        }
    }
}
