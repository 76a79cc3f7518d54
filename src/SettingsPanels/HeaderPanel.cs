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
                if (_xenModelObject != null)
                    _xenModelObject.LocalXenObject.PropertyChanged -= LocalXenObject_PropertyChanged;
                _xenModelObject = value;
                if (_xenModelObject != null)
                    _xenModelObject.LocalXenObject.PropertyChanged += LocalXenObject_PropertyChanged;
                UpdateLabels();
            }
        }

        private void LocalXenObject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateLabels();
        }

        public void UpdateLabels()
        {
            NameLabel.Text = GeneralPanel.GetText(_xenModelObject, "name_label");
            DescriptionLabel.Text = GeneralPanel.GetText(_xenModelObject, "name_description");
        }
    }
}
