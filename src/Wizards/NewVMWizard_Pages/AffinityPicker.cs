/*
 * Control for choosing where a new VM runs: either a specific host picked from a list, or dynamic
 * placement. The list holds every host on the connection, or only the storage host when one is
 * set. Setting Affinity or StorageHost rebuilds the list and reselects, preferring the affinity
 * host, then the storage host, else dynamic placement. Dynamic placement is enabled only with
 * fully connected shared storage. Without it, a warning is appended to that option's text and an
 * unset affinity defaults to a host.
 */
using System.Windows.Forms;
using System;
using XenAdmin.Core;
using XenAdmin.Network;
using XenAdmin.Controls;
using XenAdmin.Model;
using XenAPI;
using System.Collections.Generic;


namespace XenAdmin.Wizards.NewVMWizard_Pages
{
    public partial class AffinityPicker : UserControl
    {
        XenConnection connection;
        private XenModelObject<Host> storageHost;
        private XenModelObject<Host> affinity;

        public AffinityPicker(XenConnection connection)
        {
            this.connection = connection;
            InitializeComponent();

            // Every list item uses image index 0, this host icon.
            this.affinityListBox.ImageList = new ImageList();
            this.affinityListBox.ImageList.Images.Add(Properties.Resources.host_16);

            refresh();
            selectItem();
        }

        /// <summary>
        /// The getter reads the list selection rather than the stored field, and gives null
        /// whenever dynamic placement is checked. So the value read back can differ from the value
        /// set.
        /// </summary>
        public XenModelObject<Host> Affinity
        {
            get
            {
                if (this.AvailableServersRadioButton.Checked)
                {
                    ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>> item
                        = (ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>>)this.affinityListBox.SelectedItem;
                    return item == null ? null : item.Tag;
                }
                return null;
            }
            set
            {
                affinity = value;
                refresh();
                selectItem();
            }
        }

        public XenModelObject<Host> StorageHost
        {
            set
            {
                storageHost = value;
                refresh();
                selectItem();
            }
        }

        /// <summary>
        /// Populate the list and restrict the available servers if storageHost is given.
        /// </summary>
        private void refresh()
        {
            affinityListBox.Items.Clear();
            // Hosts are sorted by name before being added. Setting Sorted afterwards also orders
            // the list by its display text.
            List<XenModelObject<Host>> hosts = new List<XenModelObject<Host>>(connection.XenModelObjectCollection.Host.Values);
            hosts.Sort(MainWindow.compareHostNames);

            foreach (XenModelObject<Host> host in hosts)
                if (storageHost == null || host.Server.uuid == storageHost.Server.uuid)
                    this.affinityListBox.Items.Add(new ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>>(host, 0, "Server.name_label"));

            this.affinityListBox.Sorted = true;

            if (Helpers.HasFullyConnectedSharedStorage(connection))
            {
                ChooseServerDynamicallyRadioButton.Enabled = true;
            }
            else
            {
                ChooseServerDynamicallyRadioButton.Enabled = false;

                // The default affinity is the first host in the collection's own value order, not
                // the sorted list. It makes selectItem pick a host instead of dynamic placement,
                // unless the storage-host filter has excluded it.
                if (affinity == null && connection.XenModelObjectCollection.Host.Count > 0)
                    this.affinity = new List<XenModelObject<Host>>(connection.XenModelObjectCollection.Host.Values)[0];

                // The EndsWith check stops repeated refreshes from appending the warning more than
                // once.
                if (!ChooseServerDynamicallyRadioButton.Text.EndsWith(ConnectionErrorMessages.NEW_VM_WIZARD_NO_SHARED_STORAGE_WARNING))
                    ChooseServerDynamicallyRadioButton.Text += ConnectionErrorMessages.NEW_VM_WIZARD_NO_SHARED_STORAGE_WARNING;
            }
        }

        /// <summary>
        /// Select the server according to (by order): Affinity, StorageHost, or Dynamically.
        /// </summary>
        private void selectItem()
        {
            bool ok = false;

            // First pass: select the list item whose host uuid matches the affinity host.
            if (!ok && this.affinity != null)
                foreach (object obj in this.affinityListBox.Items)
                {
                    ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>> item
                        = (ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>>)obj;

                    if (item.Tag.Server.uuid == this.affinity.Server.uuid)
                    {
                        affinityListBox.SelectedItem = item;
                        ok = true;
                        break;
                    }
                }

            // The storage host is tried only when there is no affinity or it is not in the list.
            if (!ok && this.storageHost != null)
                foreach (object obj in this.affinityListBox.Items)
                {
                    ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>> item
                        = (ListBoxWithIcons.ListBoxItemWithIcon<XenModelObject<Host>>)obj;

                    if (item.Tag.Server.uuid == this.storageHost.Server.uuid)
                    {
                        affinityListBox.SelectedItem = item;
                        ok = true;
                        break;
                    }
                }

            // When neither matches, dynamic placement is checked, which also makes Affinity return
            // null; when one does, the specific-server choice is checked.
            if (!ok)
            {
                this.AvailableServersRadioButton.Checked = false;
                this.ChooseServerDynamicallyRadioButton.Checked = true;
            }
            else
                this.AvailableServersRadioButton.Checked = true;
        }

        private void AvailableServersRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The list is enabled only for the specific-server choice. On enabling it with nothing
            // selected, the first item is chosen, so Affinity returns a host whenever any are
            // listed.
            affinityListBox.Enabled = AvailableServersRadioButton.Checked;
            if (affinityListBox.Enabled && affinityListBox.SelectedIndex < 0 && affinityListBox.Items.Count > 0)
                affinityListBox.SelectedIndex = 0;
        }
    }
}
