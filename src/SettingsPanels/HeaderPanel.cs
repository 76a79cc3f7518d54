using System.Windows.Forms;
using XenAdmin.Model;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// The heading of a tab: the name and description of the object it shows.
    /// </summary>
    public partial class HeaderPanel : UserControl
    {
        private IXenModelObject _xenModelObject;

        public HeaderPanel()
        {
            InitializeComponent();
        }

        public IXenModelObject XenModelObject
        {
            set
            {
                _xenModelObject = value;
                UpdateLabels();
            }
        }

        public void UpdateLabels()
        {
            NameLabel.Text = GeneralPanel.GetText(_xenModelObject, "name_label");
            DescriptionLabel.Text = GeneralPanel.GetText(_xenModelObject, "name_description");
        }
    }
}
