using System;
using System.Reflection;
using System.Windows.Forms;
using XenAdmin.Model;

namespace XenAdmin.SettingsPanels
{
    /// <summary>
    /// Edits the name and description of a pool, host, VM or SR. The edits stay in the boxes
    /// until SaveSettings writes them into the Local copy.
    /// </summary>
    public partial class GeneralPanel : UserControl
    {
        private IXenModelObject _xenModelObject;

        public GeneralPanel()
        {
            InitializeComponent();
        }

        public string ServerName
        {
            set { NameTextBox.Text = value; }
        }

        public string ServerDescription
        {
            set { DescriptionTextBox.Text = value; }
        }

        /// <summary>
        /// The server's iSCSI name; the designer clears it and nothing shows it.
        /// </summary>
        public string ServeriSCSI { private get; set; }

        public IXenModelObject XenModelObject
        {
            set { _xenModelObject = value; }
        }

        public void Repopulate()
        {
            NameTextBox.Text = GetText(_xenModelObject, "name_label");
            DescriptionTextBox.Text = GetText(_xenModelObject, "name_description");
        }

        public void SaveSettings()
        {
            SetText(_xenModelObject, "name_label", NameTextBox.Text);
            SetText(_xenModelObject, "name_description", DescriptionTextBox.Text);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOwnerApply(this);
        }

        /// <summary>
        /// A string field of the object's Local copy, "" when there is no object or no such field.
        /// </summary>
        internal static string GetText(IXenModelObject o, string field)
        {
            PropertyInfo p = o == null ? null : o.LocalXenObject.GetType().GetProperty(field);
            return p == null ? "" : (string)p.GetValue(o.LocalXenObject, null) ?? "";
        }

        private static void SetText(IXenModelObject o, string field, string value)
        {
            PropertyInfo p = o == null ? null : o.LocalXenObject.GetType().GetProperty(field);
            if (p != null)
                p.SetValue(o.LocalXenObject, value, null);
        }

        /// <summary>
        /// After an edit in a panel of the General tab: turns on its Apply and Revert buttons.
        /// </summary>
        internal static void EnableOwnerApply(Control panel)
        {
            for (Control c = panel.Parent; c != null; c = c.Parent)
            {
                if (c is GeneralTabPanel)
                {
                    ((GeneralTabPanel)c).EnableRevertApply(true);
                    return;
                }
            }
        }
    }
}
