using System.Collections.Generic;
using System.Windows.Forms;
using XenAdmin.Controls;
using XenAdmin.Core;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAPI;

namespace XenAdmin.Wizards.ImportVMWizard_Pages
{
    /// <summary>
    /// The import wizard's storage page: the SRs that can hold the imported disks. With a home
    /// server only the SRs that host sees are listed; without one (the server is chosen when the
    /// VM starts) only shared SRs that every host sees.
    /// </summary>
    public partial class SrPicker : UserControl
    {
        private readonly XenConnection connection;
        private XenModelObject<Host> affinity;

        public SrPicker(XenConnection connection, bool importTemplate)
        {
            this.connection = connection;
            InitializeComponent();
            hintLabel.Text = importTemplate ? ConnectionErrorMessages.IMPORT_WIZARD_TEMPLATE_SR_HINT_TEXT : ConnectionErrorMessages.IMPORT_WIZARD_VM_SR_HINT_TEXT;
            srListBox.ImageList = new ImageList();
            srListBox.ImageList.Images.Add(Properties.Resources.storage_16);
            refresh();
        }

        /// <summary>
        /// The home server the SRs must be seen from; null for any host. Setting it rebuilds the list.
        /// </summary>
        public XenModelObject<Host> Affinity
        {
            set
            {
                affinity = value;
                refresh();
            }
        }

        /// <summary>
        /// The selected SR, or null.
        /// </summary>
        public XenModelObject<SR> SR
        {
            get
            {
                ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<SR>> item
                    = (ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<SR>>)srListBox.SelectedItem;
                return item == null ? null : item.Tag;
            }
        }

        private void refresh()
        {
            srListBox.Items.Clear();
            List<XenModelObject<SR>> srs = new List<XenModelObject<SR>>(connection.XenModelObjectCollection.SR.Values);
            srs.Sort(MainWindow.compareSRNames);
            foreach (XenModelObject<SR> sr in srs)
            {
                if (sr.Server.content_type == "iso")
                    continue;
                if (affinity != null ? sr.Server.CanBeSeenFrom(affinity) : sr.Server.shared && sr.Server.isFullyConnected(connection))
                    srListBox.Items.Add(new ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<SR>>(sr, 0, "Server.name_label"));
            }
            if (srListBox.Items.Count > 0)
                srListBox.SelectedIndex = 0;
        }
    }
}
