/*
 * Edits the networking of one host, pool or VM in a settings panel. For a host or pool it lists
 * networks with their NIC, VLAN, auto-plug flag and description; for a VM it lists the VM's VIFs
 * with MAC, rate limit, network and IP. Setting XenModelObject picks the mode, rebuilds the
 * columns and subscribes to collection events. BuildList then fills the list from the connection's
 * model collections plus the pending NewNetworks/NewVIFs, leaving out DeadNetworks/DeadVIFs. Edits
 * go into each object's Local side or into those four lists; AnythingPending turns them into the
 * Apply/Revert button state, and Apply locks the objects and starts a ChangeNetworksAction or
 * ChangeVIFsAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using XenAPI;
using XenAdmin;
using XenAdmin.Model;
using System.Windows.Forms;
using log4net;


namespace XenAdmin.SettingsPanels
{
    using Network = XenAPI.Network;

    internal class NetworkPanel : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // fix for bug #1206  require 2 hex numbers delimited by :
        private const string re = "[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}:[0-9a-fA-F]{2}";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label MACLabel;
        private System.Windows.Forms.TextBox MACTextBox;
        private System.Windows.Forms.ComboBox NetworkComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button AddNetworkButton;
        private System.Windows.Forms.Button RemoveNetworkButton;
        private System.Windows.Forms.Button RevertSettingsButton;
        private System.Windows.Forms.Button ApplySettingsButton;
        public System.Windows.Forms.GroupBox VMGroupBox;
        private System.Windows.Forms.TextBox limitBox;
        private System.Windows.Forms.Label limitLabel;
        private HeaderPanel TheHeaderPanel;
        private System.Windows.Forms.Label BadMACLabel;
        private System.Windows.Forms.Label BadLimitLabel;
        private System.Windows.Forms.Label BadVLANLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label HostDescriptionLabel;
        private System.Windows.Forms.Label HostStatusLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox HostNameTextBox;
        private System.Windows.Forms.TextBox HostDescriptionTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox HostPNICList;
        private System.Windows.Forms.Label HostHardwareLabel;
        private System.Windows.Forms.Label HostVLanLabel;
        private System.Windows.Forms.Label HardwareLabel;
        private System.Windows.Forms.Label StatusLabel;
        public System.Windows.Forms.GroupBox HostGroupBox;
        private XenAdmin.Controls.HeaderListBox TheHeaderListBox;
        private System.Windows.Forms.CheckBox autoCheckBocks;
        private System.Windows.Forms.ToolTip licenseRestrictionTip;
        private System.Windows.Forms.NumericUpDown numUpDownVLAN;

        /// <summary>
        /// The panel's current subject, a host, pool or VM model object. Replace it only through
        /// the XenModelObject property so the PropertyChanged subscription moves with it.
        /// </summary>
        private XenAdmin.Model.IXenModelObject _xenModelObject;
        /// <summary>
        /// Read from the pool master's RestrictQoS when a VM is set. When true, the selection
        /// handler disables the rate-limit box, greys its label and activates the license tooltip.
        /// </summary>
        private bool QoSRestricted;
        /// <summary>
        /// Raised while HostNameTextBox's binding is rebuilt, so the TextChanged the new binding
        /// raises does not enable Apply and Revert.
        /// </summary>
        private bool programmaticChange;
        /// <summary>
        /// VLAN numbers already used on the device picked in HostPNICList, filled by GetVLANList.
        /// numUpDownVLAN_ValueChanged rejects any value found here.
        /// </summary>
        private List<int> vlans;
        /// <summary>
        /// Re-entrancy guard. BuildList returns at once while it is set, since BuildList is reached
        /// from property-change handlers that its own work and the revert path can trigger.
        /// </summary>
        private bool InBuildList;

        /// <summary>
        /// Wraps a VIF model object as a list row. Rows compare equal by the wrapped object and
        /// sort by the VIF's Local device string.
        /// </summary>
        private class VIFWrapper : IComparable
        {
            public XenModelObject<VIF> VIF;

            public VIFWrapper(XenModelObject<VIF> VIF)
            {
                this.VIF = VIF;
            }

            /// <summary>
            /// Equality and hash both defer to the wrapped model object, so the fresh wrapper built
            /// on each rebuild still matches the wrapper saved as the selection.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj is VIFWrapper) && VIF.Equals(((VIFWrapper)obj).VIF);
            }

            public override int GetHashCode()
            {
                return VIF.GetHashCode();
            }

            /// <summary>
            /// Uses string.CompareTo, which is culture-sensitive, so device "10" sorts before "2".
            /// Comparing against anything other than a wrapper trips a trace assertion and returns
            /// 1.
            /// </summary>
            public int CompareTo(object o)
            {
                if (o is VIFWrapper)
                    return VIF.Local.device.CompareTo(((VIFWrapper)o).VIF.Local.device);
                System.Diagnostics.Trace.Assert(false);
                return 1;
            }
        }


        /// <summary>
        /// A host subject gives a reference to itself. A pool or VM subject gives the master of the
        /// connection's single pool, or null when GetPoolOfOne finds none; in that case BuildList
        /// stops right after clearing the list.
        /// </summary>
        private XenRef<Host> SelectedHost
        {
            get
            {
                Program.AssertOnEventThread();
                XenModelObject<Host> h = _xenModelObject as XenModelObject<Host>;
                if (h == null)
                {
                    XenModelObject<Pool> p = XenAdmin.Core.Helpers.GetPoolOfOne(_xenModelObject.Connection);
                    return p == null ? null : p.Server.master;
                }
                return new XenRef<Host>(h.ServerOpaqueRef);
            }
        }

        /// <summary>
        /// Maps each network label shown in NetworkComboBox to its model object, rebuilt by
        /// BuildList in VM mode. Two networks with the same label keep only the last one, since the
        /// indexer overwrites.
        /// </summary>
        private readonly Dictionary<string, XenModelObject<Network>> networks =
               new Dictionary<string, XenModelObject<Network>>();

        /// <summary>
        /// Pending network additions, shown after the connection's own networks. Removing one of
        /// these drops it from here instead of adding it to DeadNetworks. The list is cleared on
        /// Apply, on Revert and whenever the subject changes.
        /// </summary>
        private readonly List<XenModelObject<Network>> NewNetworks =
            new List<XenModelObject<Network>>();
        /// <summary>
        /// Networks removed in the panel. BuildList hides them, and Apply passes a copy to
        /// ChangeNetworksAction as the ones to delete.
        /// </summary>
        private readonly List<XenModelObject<Network>> DeadNetworks =
            new List<XenModelObject<Network>>();
        /// <summary>
        /// Pending VIF additions, appended after the VM's own VIFs by BuildList and passed to
        /// ChangeVIFsAction on Apply.
        /// </summary>
        private readonly List<XenModelObject<VIF>> NewVIFs =
            new List<XenModelObject<VIF>>();
        /// <summary>
        /// VIFs removed in the panel. BuildList skips them, and Apply passes a copy to
        /// ChangeVIFsAction as the ones to delete.
        /// </summary>
        private readonly List<XenModelObject<VIF>> DeadVIFs =
            new List<XenModelObject<VIF>>();

        public NetworkPanel()
        {
            InitializeComponent();
            IntPtr h = Handle; // Force handle creation
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, taking layout and text from the resource file, and wires each
        /// editing control's change event to a handler below. numUpDownVLAN is bounded to 1..4095
        /// and starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkPanel));
            this.VMGroupBox = new System.Windows.Forms.GroupBox();
            this.limitBox = new System.Windows.Forms.TextBox();
            this.limitLabel = new System.Windows.Forms.Label();
            this.NetworkComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.MACLabel = new System.Windows.Forms.Label();
            this.AddNetworkButton = new System.Windows.Forms.Button();
            this.RemoveNetworkButton = new System.Windows.Forms.Button();
            this.RevertSettingsButton = new System.Windows.Forms.Button();
            this.ApplySettingsButton = new System.Windows.Forms.Button();
            this.BadMACLabel = new System.Windows.Forms.Label();
            this.BadLimitLabel = new System.Windows.Forms.Label();
            this.BadVLANLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.HostDescriptionLabel = new System.Windows.Forms.Label();
            this.HostStatusLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.HostNameTextBox = new System.Windows.Forms.TextBox();
            this.HostDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.HostPNICList = new System.Windows.Forms.ComboBox();
            this.HostHardwareLabel = new System.Windows.Forms.Label();
            this.HostVLanLabel = new System.Windows.Forms.Label();
            this.HardwareLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.HostGroupBox = new System.Windows.Forms.GroupBox();
            this.numUpDownVLAN = new System.Windows.Forms.NumericUpDown();
            this.autoCheckBocks = new System.Windows.Forms.CheckBox();
            this.licenseRestrictionTip = new System.Windows.Forms.ToolTip(this.components);
            this.TheHeaderListBox = new XenAdmin.Controls.HeaderListBox();
            this.TheHeaderPanel = new HeaderPanel();
            this.VMGroupBox.SuspendLayout();
            this.HostGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownVLAN)).BeginInit();
            this.SuspendLayout();
            // 
            // VMGroupBox
            // 
            resources.ApplyResources(this.VMGroupBox, "VMGroupBox");
            this.VMGroupBox.Controls.Add(this.limitBox);
            this.VMGroupBox.Controls.Add(this.limitLabel);
            this.VMGroupBox.Controls.Add(this.NetworkComboBox);
            this.VMGroupBox.Controls.Add(this.label4);
            this.VMGroupBox.Controls.Add(this.MACTextBox);
            this.VMGroupBox.Controls.Add(this.MACLabel);
            this.VMGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.VMGroupBox.Name = "VMGroupBox";
            this.VMGroupBox.TabStop = false;
            // 
            // limitBox
            // 
            resources.ApplyResources(this.limitBox, "limitBox");
            this.limitBox.Name = "limitBox";
            this.limitBox.Leave += new System.EventHandler(this.limitBox_Leave);
            this.limitBox.TextChanged += new System.EventHandler(this.limitBox_TextChanged);
            // 
            // limitLabel
            // 
            resources.ApplyResources(this.limitLabel, "limitLabel");
            this.limitLabel.Name = "limitLabel";
            this.licenseRestrictionTip.SetToolTip(this.limitLabel, resources.GetString("limitLabel.ToolTip"));
            // 
            // NetworkComboBox
            // 
            this.NetworkComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.NetworkComboBox, "NetworkComboBox");
            this.NetworkComboBox.Name = "NetworkComboBox";
            this.NetworkComboBox.Sorted = true;
            this.NetworkComboBox.SelectedIndexChanged += new System.EventHandler(this.NetworkComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MACTextBox
            // 
            resources.ApplyResources(this.MACTextBox, "MACTextBox");
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.TextChanged += new System.EventHandler(this.MACTextBox_TextChanged);
            // 
            // MACLabel
            // 
            resources.ApplyResources(this.MACLabel, "MACLabel");
            this.MACLabel.Name = "MACLabel";
            // 
            // AddNetworkButton
            // 
            resources.ApplyResources(this.AddNetworkButton, "AddNetworkButton");
            this.AddNetworkButton.Name = "AddNetworkButton";
            this.AddNetworkButton.UseVisualStyleBackColor = true;
            this.AddNetworkButton.Click += new System.EventHandler(this.AddNetworkButton_Click);
            // 
            // RemoveNetworkButton
            // 
            resources.ApplyResources(this.RemoveNetworkButton, "RemoveNetworkButton");
            this.RemoveNetworkButton.Name = "RemoveNetworkButton";
            this.RemoveNetworkButton.UseVisualStyleBackColor = true;
            this.RemoveNetworkButton.Click += new System.EventHandler(this.RemoveNetworkButton_Click);
            // 
            // RevertSettingsButton
            // 
            resources.ApplyResources(this.RevertSettingsButton, "RevertSettingsButton");
            this.RevertSettingsButton.Name = "RevertSettingsButton";
            this.RevertSettingsButton.UseVisualStyleBackColor = true;
            this.RevertSettingsButton.Click += new System.EventHandler(this.RevertSettingsButton_Click);
            // 
            // ApplySettingsButton
            // 
            resources.ApplyResources(this.ApplySettingsButton, "ApplySettingsButton");
            this.ApplySettingsButton.Name = "ApplySettingsButton";
            this.ApplySettingsButton.UseVisualStyleBackColor = true;
            this.ApplySettingsButton.Click += new System.EventHandler(this.ApplySettingsButton_Click);
            // 
            // BadMACLabel
            // 
            resources.ApplyResources(this.BadMACLabel, "BadMACLabel");
            this.BadMACLabel.ForeColor = System.Drawing.Color.Red;
            this.BadMACLabel.Name = "BadMACLabel";
            // 
            // BadLimitLabel
            // 
            resources.ApplyResources(this.BadLimitLabel, "BadLimitLabel");
            this.BadLimitLabel.ForeColor = System.Drawing.Color.Red;
            this.BadLimitLabel.Name = "BadLimitLabel";
            // 
            // BadVLANLabel
            // 
            resources.ApplyResources(this.BadVLANLabel, "BadVLANLabel");
            this.BadVLANLabel.ForeColor = System.Drawing.Color.Red;
            this.BadVLANLabel.Name = "BadVLANLabel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // HostDescriptionLabel
            // 
            resources.ApplyResources(this.HostDescriptionLabel, "HostDescriptionLabel");
            this.HostDescriptionLabel.Name = "HostDescriptionLabel";
            // 
            // HostStatusLabel
            // 
            resources.ApplyResources(this.HostStatusLabel, "HostStatusLabel");
            this.HostStatusLabel.Name = "HostStatusLabel";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // HostNameTextBox
            // 
            resources.ApplyResources(this.HostNameTextBox, "HostNameTextBox");
            this.HostNameTextBox.Name = "HostNameTextBox";
            this.HostNameTextBox.TextChanged += new System.EventHandler(this.HostNameTextBox_TextChanged);
            // 
            // HostDescriptionTextBox
            // 
            resources.ApplyResources(this.HostDescriptionTextBox, "HostDescriptionTextBox");
            this.HostDescriptionTextBox.Name = "HostDescriptionTextBox";
            this.HostDescriptionTextBox.TextChanged += new System.EventHandler(this.HostDescriptionTextBox_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // HostPNICList
            // 
            this.HostPNICList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HostPNICList.FormattingEnabled = true;
            resources.ApplyResources(this.HostPNICList, "HostPNICList");
            this.HostPNICList.Name = "HostPNICList";
            this.HostPNICList.Sorted = true;
            this.HostPNICList.SelectedIndexChanged += new System.EventHandler(this.HostPNICList_SelectedIndexChanged);
            // 
            // HostHardwareLabel
            // 
            resources.ApplyResources(this.HostHardwareLabel, "HostHardwareLabel");
            this.HostHardwareLabel.Name = "HostHardwareLabel";
            // 
            // HostVLanLabel
            // 
            resources.ApplyResources(this.HostVLanLabel, "HostVLanLabel");
            this.HostVLanLabel.Name = "HostVLanLabel";
            // 
            // HardwareLabel
            // 
            resources.ApplyResources(this.HardwareLabel, "HardwareLabel");
            this.HardwareLabel.Name = "HardwareLabel";
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Name = "StatusLabel";
            // 
            // HostGroupBox
            // 
            resources.ApplyResources(this.HostGroupBox, "HostGroupBox");
            this.HostGroupBox.Controls.Add(this.numUpDownVLAN);
            this.HostGroupBox.Controls.Add(this.autoCheckBocks);
            this.HostGroupBox.Controls.Add(this.StatusLabel);
            this.HostGroupBox.Controls.Add(this.HardwareLabel);
            this.HostGroupBox.Controls.Add(this.HostVLanLabel);
            this.HostGroupBox.Controls.Add(this.HostHardwareLabel);
            this.HostGroupBox.Controls.Add(this.HostPNICList);
            this.HostGroupBox.Controls.Add(this.label8);
            this.HostGroupBox.Controls.Add(this.HostDescriptionTextBox);
            this.HostGroupBox.Controls.Add(this.HostNameTextBox);
            this.HostGroupBox.Controls.Add(this.label9);
            this.HostGroupBox.Controls.Add(this.HostStatusLabel);
            this.HostGroupBox.Controls.Add(this.HostDescriptionLabel);
            this.HostGroupBox.Controls.Add(this.label12);
            this.HostGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.HostGroupBox.Name = "HostGroupBox";
            this.HostGroupBox.TabStop = false;
            // 
            // numUpDownVLAN
            // 
            resources.ApplyResources(this.numUpDownVLAN, "numUpDownVLAN");
            this.numUpDownVLAN.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numUpDownVLAN.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownVLAN.Name = "numUpDownVLAN";
            this.numUpDownVLAN.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownVLAN.ValueChanged += new System.EventHandler(this.numUpDownVLAN_ValueChanged);
            // 
            // autoCheckBocks
            // 
            resources.ApplyResources(this.autoCheckBocks, "autoCheckBocks");
            this.autoCheckBocks.Name = "autoCheckBocks";
            this.autoCheckBocks.UseVisualStyleBackColor = true;
            this.autoCheckBocks.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // TheHeaderListBox
            // 
            resources.ApplyResources(this.TheHeaderListBox, "TheHeaderListBox");
            this.TheHeaderListBox.DragRowEnabled = false;
            this.TheHeaderListBox.Name = "TheHeaderListBox";
            this.TheHeaderListBox.SelectedIndex = -1;
            this.TheHeaderListBox.SelectedItem = null;
            this.TheHeaderListBox.VirtualMode = false;
            this.TheHeaderListBox.SelectedIndexChanged += new System.EventHandler(this.TheHeaderListBox_SelectedIndexChanged);
            // 
            // TheHeaderPanel
            // 
            resources.ApplyResources(this.TheHeaderPanel, "TheHeaderPanel");
            this.TheHeaderPanel.Name = "TheHeaderPanel";
            this.TheHeaderPanel.XenModelObject = null;
            // 
            // NetworkPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.TheHeaderListBox);
            this.Controls.Add(this.BadVLANLabel);
            this.Controls.Add(this.HostGroupBox);
            this.Controls.Add(this.TheHeaderPanel);
            this.Controls.Add(this.RevertSettingsButton);
            this.Controls.Add(this.ApplySettingsButton);
            this.Controls.Add(this.RemoveNetworkButton);
            this.Controls.Add(this.AddNetworkButton);
            this.Controls.Add(this.VMGroupBox);
            this.Controls.Add(this.BadMACLabel);
            this.Controls.Add(this.BadLimitLabel);
            resources.ApplyResources(this, "$this");
            this.Name = "NetworkPanel";
            this.VMGroupBox.ResumeLayout(false);
            this.VMGroupBox.PerformLayout();
            this.HostGroupBox.ResumeLayout(false);
            this.HostGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownVLAN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public XenAdmin.Model.IXenModelObject XenModelObject
        {
            get
            {
                Program.AssertOnEventThread();
                return _xenModelObject;
            }
            set
            {
                // The handler is detached for the whole switch and reattached at the end, so any
                // limit-box text change during setup does not enable Apply and Revert.
                limitBox.TextChanged -= limitBox_TextChanged;
                Program.AssertOnEventThread();
                // Pending additions and removals belong to the previous subject, so they are
                // discarded before anything else.
                NewNetworks.Clear();
                DeadNetworks.Clear();
                NewVIFs.Clear();
                DeadVIFs.Clear();
                if (_xenModelObject != null)
                {
                    // Unsubscribes from the old subject before replacing it, so the old subject no
                    // longer triggers rebuilds of this panel.
                    _xenModelObject.LocalXenObject.PropertyChanged -= Local_PropertyChanged;
                }

                TheHeaderPanel.XenModelObject = value;

                _xenModelObject = value;

                if (_xenModelObject != null)
                {
                    _xenModelObject.LocalXenObject.PropertyChanged += Local_PropertyChanged;
                }

                if (_xenModelObject is XenModelObject<Host> ||
                    _xenModelObject is XenModelObject<Pool>)
                {
                    // The model object is either a host or a pool

                    HostGroupBox.Visible = true;
                    VMGroupBox.Visible = false;

                    TheHeaderListBox.ClearColumns();
                    DataGridViewColumn TheColumn;
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_NAME, DataGridViewAutoSizeColumnMode.Fill);
                    // Fill weights are 200 for the name column and 300 for the description column,
                    // against the default of 100 for the other three. Out of a total of 800, the
                    // name column therefore gets a quarter of the width.
                    TheColumn.FillWeight = 200;
                    TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_NIC, DataGridViewAutoSizeColumnMode.Fill);
                    TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_VLAN, DataGridViewAutoSizeColumnMode.Fill);
                    TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_AUTO, DataGridViewAutoSizeColumnMode.Fill);
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_DESCRIPTION, DataGridViewAutoSizeColumnMode.Fill);
                    TheColumn.FillWeight = 300;

                    // Removing the handler before adding it keeps exactly one subscription when
                    // the same connection is set again. Changes to either the network or the PIF
                    // collection rebuild the list.
                    _xenModelObject.Connection.XenModelObjectCollection.Network.CollectionChanged -=
                        CollectionChanged;
                    _xenModelObject.Connection.XenModelObjectCollection.Network.CollectionChanged +=
                        CollectionChanged;
                    _xenModelObject.Connection.XenModelObjectCollection.PIF.CollectionChanged -=
                        CollectionChanged;
                    _xenModelObject.Connection.XenModelObjectCollection.PIF.CollectionChanged +=
                        CollectionChanged;
                }
                else
                {
                    // The model object is a VM

                    HostGroupBox.Visible = false;
                    VMGroupBox.Visible = true;

                    TheHeaderListBox.ClearColumns();
                    DataGridViewColumn TheColumn;
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_MAC, DataGridViewAutoSizeColumnMode.Fill);
                    TheColumn.FillWeight = 200;
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_LIMIT, DataGridViewAutoSizeColumnMode.Fill);

                    // Right-aligns the rate-limit column so the kbps numbers line up.
                    TheColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_NETWORK, DataGridViewAutoSizeColumnMode.Fill);
                    TheColumn.FillWeight = 300;
                    TheColumn = TheHeaderListBox.AddColumn(ConnectionErrorMessages.NETWORKPANEL_IP, DataGridViewAutoSizeColumnMode.Fill);
                    TheColumn.FillWeight = 300;

                    // VM mode listens only to the VIF collection. Changes to individual VIFs and
                    // their metrics are caught by the per-object subscriptions made in BuildList.
                    _xenModelObject.Connection.XenModelObjectCollection.VIF.CollectionChanged -=
                        CollectionChanged;
                    _xenModelObject.Connection.XenModelObjectCollection.VIF.CollectionChanged +=
                        CollectionChanged;

                    // QoSRestricted is updated only when both the VM's Local object and a pool
                    // master exist; otherwise it keeps the value it already had.
                    if (_xenModelObject is XenModelObject<VM>)
                    {
                        var vm = ((XenModelObject<VM>)_xenModelObject).Local;
                        if (vm != null)
                        {
                            var master = XenAdmin.Core.Helpers.GetMaster(_xenModelObject.Connection);
                            if (master != null)
                                QoSRestricted = master.Local.RestrictQoS;
                        }
                    }
                }
                limitBox.TextChanged += limitBox_TextChanged;
            }
        }

        /// <summary>
        /// Refills the list and both combo boxes, then restores the previous selection and
        /// refreshes the buttons. It must run on the event thread. It does nothing while
        /// InBuildList is set, or while the subject is null or Locked, such as after Apply has set
        /// Locked.
        /// </summary>
        public void BuildList()
        {
            Program.AssertOnEventThread();
            if (InBuildList)
                return;
            // The finally below resets the guard on every exit, including the early returns.
            InBuildList = true;
            try
            {
                if (_xenModelObject == null || _xenModelObject.Locked)
                {
                    return;
                }

                // Saved before clearing so the same row can be reselected after the rebuild;
                // VIFWrapper equality lets a new wrapper match the old one.
                object SavedSelect = TheHeaderListBox.SelectedItem;

                HostPNICList.Items.Clear();
                NetworkComboBox.Items.Clear();

                TheHeaderListBox.ClearItems();

                XenRef<Host> SelectedHost = this.SelectedHost;
                if (SelectedHost == null)
                    return;

                // The first entry is the internal choice, meaning no NIC. It is followed by one
                // entry per physical PIF (VLAN -1) on the selected host.
                HostPNICList.Items.Add(ConnectionErrorMessages.NETWORKPANEL_INTERNAL);
                foreach (XenModelObject<PIF> TheModelPIF in _xenModelObject.Connection.XenModelObjectCollection.PIF.Values)
                {
                    if (TheModelPIF.Local.host.ServerOpaqueRef == SelectedHost.ServerOpaqueRef && PIFIsPhysical(TheModelPIF))
                        HostPNICList.Items.Add(TheModelPIF.Local.NICName);
                }

                if (XenModelObject is XenModelObject<VM>)
                {
                    // VM mode has no sort column; host and pool mode sorts on the name column, 0.
                    TheHeaderListBox.SortColumn = -1;

                    networks.Clear();

                    foreach (XenModelObject<Network> TheModelNetwork in XenModelObject.Connection.XenModelObjectCollection.Network.Values)
                    {
                        // Guest-installer networks are left out of both the combo box and the
                        // label map, so a VIF cannot be moved onto one from here.
                        if (XenAdmin.Core.Helpers.IsGuestInstallerNetwork(TheModelNetwork))
                            continue;

                        string network_label = XenAdmin.Core.Helpers.NetworkName(TheModelNetwork);
                        NetworkComboBox.Items.Add(network_label);

                        networks[network_label] = TheModelNetwork;
                    }

                    XenModelObject<VM> VM = (XenModelObject<VM>)XenModelObject;
                    // Each VIF and its metrics get a single PropertyChanged subscription (removed,
                    // then added), so repeated rebuilds do not stack handlers. VIFs that cannot be
                    // resolved, or that are marked dead, get no row.
                    foreach (XenRef<VIF> VIFRef in VM.Local.VIFs)
                    {
                        XenModelObject<VIF> vif = VM.Connection.Resolve<VIF>(VIFRef);
                        if (vif == null ||
                            DeadVIFs.Contains(vif))
                            continue;

                        vif.Local.PropertyChanged -= Local_PropertyChanged;
                        vif.Local.PropertyChanged += Local_PropertyChanged;

                        XenModelObject<VIF_metrics> vif_metrics = vif.Connection.Resolve<VIF_metrics>(vif.Local.metrics);
                        if (vif_metrics != null)
                        {
                            vif_metrics.Local.PropertyChanged -= Local_PropertyChanged;
                            vif_metrics.Local.PropertyChanged += Local_PropertyChanged;
                        }

                        AddVIFRow(vif);
                    }
                    // Pending VIFs are appended after the VM's existing ones.
                    foreach (XenModelObject<VIF> NewVIF in NewVIFs)
                        AddVIFRow(NewVIF);
                }
                else if (XenModelObject is XenModelObject<Host> ||
                    XenModelObject is XenModelObject<Pool>)
                {
                    TheHeaderListBox.SortColumn = 0;

                    foreach (XenModelObject<Network> TheModelNetwork in XenModelObject.Connection.XenModelObjectCollection.Network.Values)
                    {
                        if (XenAdmin.Core.Helpers.IsGuestInstallerNetwork(TheModelNetwork))
                            continue;
                        // Networks marked dead stay hidden until Apply deletes them or Revert
                        // clears the mark.
                        if (DeadNetworks.Contains(TheModelNetwork))
                            continue;
                        AddNetworkRow(TheModelNetwork);
                    }
                    foreach (XenModelObject<Network> NewNetwork in NewNetworks)
                        AddNetworkRow(NewNetwork);
                }

                TheHeaderListBox.Sort();

                // Reselecting SavedSelect may leave the selection unchanged, and then no
                // SelectedIndexChanged fires. Calling the handler directly still reloads the edit
                // boxes for the rebuilt row.
                object x = TheHeaderListBox.SelectedItem;
                TheHeaderListBox.SelectedItem = SavedSelect;
                if (x == TheHeaderListBox.SelectedItem)
                    TheHeaderListBox_SelectedIndexChanged(TheHeaderListBox, null);

                // Buttons follow the real pending state after every rebuild, overriding any
                // earlier EnableRevertApply call.
                UpdateRevertApply();
            }
            finally
            {
                InBuildList = false;
            }
        }

        /// <summary>
        /// Adds one network row and gives the network, and its PIF if one is found, exactly one
        /// PropertyChanged subscription. With a PIF from FindPIF, the NIC column shows its NICName
        /// and the VLAN column shows a spaced hyphen for VLAN -1 or the number, e.g. 12. Without a
        /// PIF, both columns show a hyphen.
        /// </summary>
        private void AddNetworkRow(XenModelObject<Network> TheNetwork)
        {
            TheNetwork.Local.PropertyChanged -= Local_PropertyChanged;
            TheNetwork.Local.PropertyChanged += Local_PropertyChanged;

            XenModelObject<PIF> FoundPIF = FindPIF(TheNetwork);

            if (FoundPIF != null)
            {
                FoundPIF.Local.PropertyChanged -= Local_PropertyChanged;
                FoundPIF.Local.PropertyChanged += Local_PropertyChanged;
                PIF p = FoundPIF.Local;
                TheHeaderListBox.AddItem(TheNetwork, new String[] {
						XenAdmin.Core.Helpers.NetworkName(TheNetwork), 
						FoundPIF.Local.NICName, 
						p.VLAN == -1 ? ConnectionErrorMessages.SPACED_HYPHEN : p.VLAN.ToString(), 
						TheNetwork.Local.AutoPlug ? ConnectionErrorMessages.YES : ConnectionErrorMessages.NO,
						TheNetwork.Local.name_description});
            }
            else
                TheHeaderListBox.AddItem(TheNetwork, new String[] { 
						XenAdmin.Core.Helpers.NetworkName(TheNetwork), 
						ConnectionErrorMessages.HYPHEN, 
						ConnectionErrorMessages.HYPHEN, 
						TheNetwork.Local.AutoPlug ? ConnectionErrorMessages.YES : ConnectionErrorMessages.NO,
						TheNetwork.Local.name_description});
        }

        /// <summary>
        /// The four cells match the VM-mode columns. They are the MAC (or the auto-generate text
        /// when empty), the kbps string, the network name and the IP address.
        /// </summary>
        private void AddVIFRow(XenModelObject<VIF> TheVIF)
        {
            TheHeaderListBox.AddItem(new VIFWrapper(TheVIF), new String[] { 
					GetMACString(TheVIF.Local.MAC), 
					GetKbpsString(TheVIF.Local),
					TheVIF.Local.NetworkName(TheVIF.Connection), 
					TheVIF.Local.IPAddress(TheVIF.Connection) });
        }

        private string GetMACString(string mac)
        {
            if (mac == "")
                return ConnectionErrorMessages.MAC_AUTOGENERATE;
            return mac;
        }

        /// <summary>
        /// Returns the stored kbps entry unparsed. It returns empty text when the map is null,
        /// lacks the key or holds null for it.
        /// </summary>
        private string GetKbpsString(VIF vif)
        {
            string kbps = null;
            if (vif.qos_algorithm_params != null && vif.qos_algorithm_params.ContainsKey("kbps"))
                kbps = vif.qos_algorithm_params["kbps"];
            if (kbps == null)
                kbps = "";
            return kbps;
        }

        private void UpdateRevertApply()
        {
            EnableRevertApply(AnythingPending());
        }

        private void EnableRevertApply(bool enabled)
        {
            ApplySettingsButton.Enabled = enabled;
            RevertSettingsButton.Enabled = enabled;
        }

        /// <summary>
        /// In host/pool mode, pending means the subject has local changes, a network was added or
        /// removed, or any listed network or one of its PIFs has changes. VM mode checks the same
        /// for VIFs. Subjects of any other type give false.
        /// </summary>
        private bool AnythingPending()
        {
            if (_xenModelObject == null)
                return false;
            if (Pending(_xenModelObject))
                return true;

            if (_xenModelObject is XenModelObject<Host> ||
                _xenModelObject is XenModelObject<Pool>)
            {
                if (DeadNetworks.Count > 0 || NewNetworks.Count > 0)
                    return true;
                foreach (XenModelObject<Network> net in ListedNetworks())
                {
                    if (Pending(net))
                        return true;
                    // Every PIF of a listed network is checked, not only the one on the selected
                    // host.
                    foreach (XenModelObject<PIF> pif in net.Connection.ResolveAll(net.Local.PIFs))
                    {
                        if (Pending(pif))
                            return true;
                    }
                }
                return false;
            }
            else if (_xenModelObject is XenModelObject<VM>)
            {
                if (DeadVIFs.Count > 0 || NewVIFs.Count > 0)
                    return true;
                XenModelObject<VM> VM = (XenModelObject<VM>)_xenModelObject;
                foreach (XenModelObject<VIF> vif in VM.Connection.ResolveAll(VM.Local.VIFs))
                {
                    if (Pending(vif))
                        return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// An object counts only if it is unlocked and its Local object reports Changed, so
        /// everything locked by Apply reads as clean.
        /// </summary>
        private bool Pending(IXenModelObject m)
        {
            return !m.Locked && m.LocalXenObject.Changed;
        }

        /// <summary>
        /// Loads the selected row into the edit boxes, binding them to the selected object's Local
        /// properties so edits write straight into it. The edit boxes are enabled only when a row
        /// is selected and the subject is unlocked. The Add and Remove button states depend on the
        /// row type.
        /// </summary>
        private void TheHeaderListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool locked = _xenModelObject.Locked;
            EnableAllBoxes(!locked && TheHeaderListBox.SelectedIndex != -1);

            if (TheHeaderListBox.SelectedItem is XenModelObject<Network>)
            {
                XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
                HostNameTextBox.DataBindings.Clear();
                // Adding the binding pushes the Local name into the box and raises TextChanged,
                // and programmaticChange stops that from enabling Apply. The next line then shows
                // the NetworkName text, which the TextChanged handler treats as unchanged.
                programmaticChange = true;
                HostNameTextBox.DataBindings.Add(XenAdmin.Core.BindingUtility.CreateBinding("Text", TheModelNetwork.Local, "name_label", ""));
                programmaticChange = false;                
                HostNameTextBox.Text = XenAdmin.Core.Helpers.NetworkName(TheModelNetwork);
                
                HostDescriptionTextBox.DataBindings.Clear();
                HostDescriptionTextBox.DataBindings.Add(XenAdmin.Core.BindingUtility.CreateBinding("Text", TheModelNetwork.Local, "name_description", ""));

                autoCheckBocks.Checked = TheModelNetwork.Local.AutoPlug;
                XenModelObject<PIF> TheModelPIF = FindPIF(TheModelNetwork);
                if (TheModelPIF != null)
                {
                    XenModelObject<PIF_metrics> TheModelMetrics = XenAdmin.Core.Helpers.GetPIFMetrics(TheModelPIF);
                    // A physical PIF (VLAN -1) hides the NIC and VLAN editors and cannot be
                    // removed. Its MAC and carrier status are shown only for a host, never for a
                    // pool.
                    bool PIFIsPhys = PIFIsPhysical(TheModelPIF);
                    bool PoolCase = _xenModelObject is XenModelObject<Pool>;
                    bool HWWriteable = PIFIsPhys && !PoolCase;

                    HostVLanLabel.Visible = !PIFIsPhys;
                    label8.Visible = !PIFIsPhys;
                    numUpDownVLAN.Visible = !PIFIsPhys;
                    HostPNICList.Visible = !PIFIsPhys;
                    HostStatusLabel.Visible = HWWriteable;
                    HostHardwareLabel.Visible = HWWriteable;
                    StatusLabel.Visible = HWWriteable;
                    HardwareLabel.Visible = HWWriteable;
                    AddNetworkButton.Enabled = !locked;
                    RemoveNetworkButton.Enabled = !locked && !PIFIsPhys;
                    numUpDownVLAN.Enabled = true;

                    if (HWWriteable)
                    {
                        HardwareLabel.Text = TheModelPIF.Server.MAC;
                        // The status reads unknown when there are no metrics; otherwise it is
                        // connected or disconnected according to the metrics' Server carrier flag.
                        StatusLabel.Text = TheModelMetrics == null ? ConnectionErrorMessages.NETWORKPANEL_UNKNOWN :
                            TheModelMetrics.Server.carrier ? ConnectionErrorMessages.NETWORKPANEL_CONNECTED : ConnectionErrorMessages.NETWORKPANEL_DISCONNECTED;
                    }
                    else if (!PIFIsPhys)
                    {
                        numUpDownVLAN.DataBindings.Clear();
                        // For a VLAN PIF the spinner binds to Local.VLAN. Selecting its NIC may
                        // raise HostPNICList_SelectedIndexChanged, which also refreshes vlans for
                        // the duplicate check.
                        numUpDownVLAN.DataBindings.Add(XenAdmin.Core.BindingUtility.CreateBinding("Value", TheModelPIF.Local,
                                                                             "VLAN", ""));
                        HostPNICList.SelectedItem = TheModelPIF.Local.NICName;
                    }
                }
                else
                {
                    // With no PIF on this host the network is internal. The NIC editors are shown
                    // with the internal entry (index 0) selected, and the spinner is unbound and
                    // disabled.
                    HostVLanLabel.Visible = true;
                    label8.Visible = true;
                    numUpDownVLAN.Visible = true;
                    HostPNICList.Visible = true;
                    HostStatusLabel.Visible = false;
                    HostHardwareLabel.Visible = false;
                    StatusLabel.Visible = false;
                    HardwareLabel.Visible = false;
                    AddNetworkButton.Enabled = !locked;
                    RemoveNetworkButton.Enabled = !locked;
                    numUpDownVLAN.Enabled = false;

                    numUpDownVLAN.DataBindings.Clear();
                    HostPNICList.SelectedItem = HostPNICList.Items[0];
                }
            }
            else if (TheHeaderListBox.SelectedItem is VIFWrapper)
            {
                XenModelObject<VIF> TheModelVIF = ((VIFWrapper)TheHeaderListBox.SelectedItem).VIF;

                MACTextBox.DataBindings.Clear();
                // The MAC binds to Local.MAC. The limit box only gets text here; limitBox_Leave
                // validates it and writes it back.
                MACTextBox.DataBindings.Add(XenAdmin.Core.BindingUtility.CreateBinding("Text", TheModelVIF.Local, "MAC", ""));
                limitBox.Text = GetKbpsString(TheModelVIF.Local);
                limitBox.Enabled = !QoSRestricted;
                limitLabel.ForeColor = QoSRestricted ? SystemColors.GrayText : SystemColors.ControlText;
                licenseRestrictionTip.Active = QoSRestricted;
                
                XenModelObject<Network> Network = TheModelVIF.Connection.Resolve<Network>(TheModelVIF.Local.network);
                // Selecting the label may raise NetworkComboBox_SelectedIndexChanged, which leaves
                // the VIF alone because it already uses that network.
                if (Network != null)
                    NetworkComboBox.SelectedItem = XenAdmin.Core.Helpers.NetworkName(Network);

                // Adding a VIF needs at least one network in the combo box.
                AddNetworkButton.Enabled = !locked && NetworkComboBox.Items.Count > 0;
                RemoveNetworkButton.Enabled = !locked;
            }
            else // TheHeaderListBox.SelectedIndex == -1
            {
                AddNetworkButton.Enabled = !locked && NetworkComboBox.Items.Count > 0;
                RemoveNetworkButton.Enabled = false;
            }
        }

        /// <summary>
        /// For a VM, adding is refused when the row count equals MaxVIFsAllowed, e.g. 7 rows
        /// against a limit of 7. Rows include pending VIFs but not dead ones. Otherwise the VM
        /// network wizard opens; a host or pool opens the new-network wizard instead.
        /// </summary>
        private void AddNetworkButton_Click(object sender, EventArgs e)
        {
            if (XenModelObject is XenModelObject<VM>)
            {
                // check that we can add another vif
                if (TheHeaderListBox.Items.Count == ((XenModelObject<VM>)XenModelObject).Local.MaxVIFsAllowed)
                {
                    MessageBox.Show(FriendlyErrorNames.VIFS_MAX_ALLOWED, FriendlyErrorNames.VIFS_MAX_ALLOWED_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                var dialog = new XenAdmin.Wizards.NewVMNetworkWizard(_xenModelObject.Connection, _xenModelObject);
                dialog.Show(Program.Globals.TheMainWindow);
            } else
            {
                var wizard = new XenAdmin.Wizards.NewNetworkWizard(_xenModelObject.Connection, _xenModelObject);
                wizard.Show(Program.Globals.TheMainWindow);
            }
        }

        private bool nameInHeaderListBox(String name)
        {
            foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
            {
                XenModelObject<Network> available = (XenModelObject<Network>)item.TheObject;
                if (available.Local.name_label == name)
                    return true;
            }
            return false;
        }

        private bool notInHeaderListBox(XenRef<Network> available)
        {
            foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
            {
                VIFWrapper selected = (VIFWrapper)item.TheObject;
                XenRef<Network> selectedNetwork = selected.VIF.Local.network;
                if (selectedNetwork.ServerOpaqueRef.Equals(available.ServerOpaqueRef))
                    return false;
            }
            return true;
        }
        private void RemoveNetworkButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection.
            if (TheHeaderListBox.SelectedIndex == -1)
                return;
            if (TheHeaderListBox.SelectedItem is VIFWrapper)
            {
                XenModelObject<VIF> TheModelVIF = ((VIFWrapper)TheHeaderListBox.SelectedItem).VIF;
                // A VIF that was only pending is simply dropped. An existing VIF is marked dead so
                // that Apply deletes it.
                if (NewVIFs.Contains(TheModelVIF))
                    NewVIFs.Remove(TheModelVIF);
                else
                    DeadVIFs.Add(TheModelVIF);
                TheHeaderListBox.RemoveAt(TheHeaderListBox.SelectedIndex);
            }
            else
            {
                XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
                // The same rule applies to networks: pending ones are forgotten and existing ones
                // are marked dead.
                if (NewNetworks.Contains(TheModelNetwork))
                    NewNetworks.Remove(TheModelNetwork);
                else
                    DeadNetworks.Add(TheModelNetwork);
                // The row is removed directly, without a rebuild, and the buttons are refreshed
                // below.
                TheHeaderListBox.RemoveAt(TheHeaderListBox.SelectedIndex);
            }
            UpdateRevertApply();
        }

        /// <summary>
        /// Disables every control and locks the subject first, so BuildList and AnythingPending
        /// ignore it while the action runs. action_Completed rebuilds the list when the action
        /// finishes.
        /// </summary>
        private void ApplySettingsButton_Click(object sender, EventArgs e)
        {
            EnableAllBoxes(false);
            EnableRevertApply(false);
            AddNetworkButton.Enabled = false;
            RemoveNetworkButton.Enabled = false;

            _xenModelObject.Locked = true;
			Program.Globals.TheMainWindow.AllowHistorySwitch = true;

            if (_xenModelObject is XenModelObject<Host> ||
                _xenModelObject is XenModelObject<Pool>)
            {
                Focus();
                // This is the Host/Pool case
                List<XenModelObject<Network>> New = ListedNetworks();
                List<XenModelObject<Network>> Dead = new List<XenModelObject<Network>>(DeadNetworks);

                // Locks every listed and removed network, so Pending reports none of them as
                // changed while the action runs.
                XenAdmin.Core.Helpers.LockAll(New, true);
                XenAdmin.Core.Helpers.LockAll(Dead, true);

                XenAdmin.Actions.ChangeNetworksAction action =
                    new XenAdmin.Actions.ChangeNetworksAction(_xenModelObject.Connection, _xenModelObject, New, Dead);
                action.Completed += action_Completed;
					
                action.RunAsync();

                // The pending lists are cleared right after starting. Dead is a copy and New is a
                // fresh list, so the action keeps its own.
                NewNetworks.Clear();
                DeadNetworks.Clear();
            }
            else
            {
                // Runs the rate-limit check and write-back for the current text first, so a limit
                // typed without leaving the box is included.
                limitBox_Leave(null, null);
                // This is the VM case
                XenModelObject<VM> VM = (XenModelObject<VM>)_xenModelObject;

                List<XenModelObject<VIF>> New = new List<XenModelObject<VIF>>(NewVIFs);
                // New holds the pending VIFs followed by every resolvable existing VIF of the VM,
                // and Dead holds a copy of DeadVIFs; both are locked before the action starts.
                New.AddRange(VM.Connection.ResolveAll(VM.Local.VIFs));
                List<XenModelObject<VIF>> Dead = new List<XenModelObject<VIF>>(DeadVIFs);

                XenAdmin.Core.Helpers.LockAll(New, true);
                XenAdmin.Core.Helpers.LockAll(Dead, true);

                XenAdmin.Actions.ChangeVIFsAction action = new XenAdmin.Actions.ChangeVIFsAction(_xenModelObject.Connection,
																	_xenModelObject, New, Dead);
                action.Completed += action_Completed;

                action.RunAsync();

                NewVIFs.Clear();
                DeadVIFs.Clear();
            }
        }

        private void RevertSettingsButton_Click(object sender, EventArgs e)
        {
            // Buttons and pending lists are reset even when there is no subject.
            EnableRevertApply(false);
            NewNetworks.Clear();
            DeadNetworks.Clear();
            NewVIFs.Clear();
            DeadVIFs.Clear();

            if (_xenModelObject == null)
                return;

            // The guard is held during the cancels, so any BuildList reached from the
            // property-change events they raise returns at once; a single rebuild follows at the
            // end.
            InBuildList = true;

            // Discards the Local edits of the subject, then of every listed network and its PIFs,
            // or of the VM's VIFs.
            _xenModelObject.CancelChanges();

            if (_xenModelObject is XenModelObject<Host> ||
                _xenModelObject is XenModelObject<Pool>)
            {
                foreach (XenModelObject<Network> net in ListedNetworks())
                {
                    net.CancelChanges();
                    foreach (XenModelObject<PIF> pif in net.Connection.ResolveAll(net.Local.PIFs))
                    {
                        pif.CancelChanges();
                    }
                }
            }
            else
            {
                XenModelObject<VM> VM = (XenModelObject<VM>)_xenModelObject;
                foreach (XenModelObject<VIF> vif in VM.Connection.ResolveAll(VM.Local.VIFs))
                {
                    vif.CancelChanges();
                }
            }
            InBuildList = false;
            BuildList();
        }

        /// <summary>
        /// Collection events are marshalled to the event thread before rebuilding, since BuildList
        /// asserts that it runs there.
        /// </summary>
        private void CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            Program.Invoke(this, new MethodInvoker(BuildList));
        }

        private void action_Completed(object sender, EventArgs e)
        {
            // Rebuilds once a change action completes. The list then reflects whatever the
            // subject's Locked state is at that point.
            Program.Invoke(this, new MethodInvoker(BuildList));
        }

        private void Local_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on a watched object rebuilds the whole list.
            Program.Invoke(this, new MethodInvoker(BuildList));
        }

        /// <summary>
        /// Disabling also drops each box's data bindings (see EnableBox), so a disabled box can no
        /// longer write into a model object.
        /// </summary>
        private void EnableAllBoxes(bool enabled)
        {
            EnableBox(MACTextBox, enabled);
            EnableBox(NetworkComboBox, enabled);
            EnableBox(limitBox, enabled);
            EnableBox(HostNameTextBox, enabled);
            EnableBox(HostDescriptionTextBox, enabled);
            EnableBox(numUpDownVLAN, enabled);
            EnableBox(HostPNICList, enabled);
        }

        private void EnableBox(Control box, bool enabled)
        {
            box.Enabled = enabled;
            // Enabling leaves any bindings in place; the selection handler adds new ones.
            if (!enabled)
                box.DataBindings.Clear();
        }

        /// <summary>
        /// Casts every row to a network, so it is only valid in host or pool mode.
        /// </summary>
        private List<XenModelObject<Network>> ListedNetworks()
        {
            List<XenModelObject<Network>> TheList = new List<XenModelObject<Network>>();
            foreach (XenAdmin.Controls.HeaderListBox.Item ListItem in TheHeaderListBox.Items)
            {
                TheList.Add((XenModelObject<Network>)ListItem.TheObject);
            }
            return TheList;
        }

        /// <summary>
        /// Returns the first resolvable PIF of the network that belongs to the subject host. For a
        /// pool, any resolvable PIF qualifies. Null means the network has no PIF here.
        /// </summary>
        private XenModelObject<PIF> FindPIF(XenModelObject<Network> TheNetwork)
        {
            foreach (XenRef<PIF> TheRef in TheNetwork.Local.PIFs)
            {
                XenModelObject<PIF> ThePIF = XenModelObject.Connection.Resolve<PIF>(TheRef);
                if (ThePIF != null)
                {
                    if ((_xenModelObject is XenModelObject<Pool>) || (((string)ThePIF.Local.host) == XenModelObject.ServerOpaqueRef))
                        return ThePIF;
                }
            }
            return null;
        }

        private bool PIFIsPhysical(XenModelObject<PIF> pif)
        {
            // VLAN -1 marks a physical PIF; any other value is a VLAN on top of one.
            return pif.Local.VLAN == -1;
        }

        /// <summary>
        /// Returns the device of the first PIF on the connection, on any host, whose Server NICName
        /// matches. No match trips a trace assertion and returns null.
        /// </summary>
        private String NICNameToDevice(String p)
        {
            foreach (XenModelObject<PIF> PIF in _xenModelObject.Connection.XenModelObjectCollection.PIF.Values)
            {
                if (PIF.Server.NICName == p)
                    return PIF.Server.device;
            }
            System.Diagnostics.Trace.Assert(false);
            return null;
        }

        public static bool IsValidMAC(string macString, bool autoGenCheck)
        {
            // With autoGenCheck set, an empty string is accepted; otherwise the text must be
            // exactly 17 characters and match re.
            if (autoGenCheck && macString.Length == 0)
                return true;
            if (macString.Length != 17)
                return false;

            // re is itself 17 characters long, so after the length check any match spans the whole
            // string. For example, 00:16:3e:0a:1b:2c passes, while 00-16-3e-0a-1b-2c fails the
            // pattern.
            Match m = Regex.Match(macString, re, RegexOptions.Singleline);
            return m.Success;
        }

        private void NetworkComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // selected index changed but we are not yet in sync with the data model
            if (TheHeaderListBox.SelectedIndex == -1)
                return;

            // Don't really understand why this happens, so handle anyway
            if (NetworkComboBox.SelectedIndex == -1)
            {
                NetworkComboBox.SelectedItem = null;
                return;
            }

            XenModelObject<VIF> TheModelVIF = ((VIFWrapper)TheHeaderListBox.SelectedItem).VIF;
            // The combo box only holds labels that BuildList put into networks, so the lookup
            // finds the model object for the chosen label.
            XenModelObject<Network> SelectedNetwork = networks[(string)NetworkComboBox.SelectedItem];

            // The check is against the local network, so picking the network the VIF already has
            // does not rebuild the list.
            if (TheModelVIF.Local.network.ServerOpaqueRef != SelectedNetwork.ServerOpaqueRef)
            {
                // Rebuilding updates the network column and lets AnythingPending see the VIF's
                // Local change.
                TheModelVIF.Local.network = new XenRef<Network>(SelectedNetwork);
                BuildList();
            }
        }

        /// <summary>
        /// Collects the VLAN of every PIF with this device on the connection, across all hosts.
        /// Physical PIFs add -1, e.g. eth0 with VLANs 5 and 12 gives [-1, 5, 12].
        /// </summary>
        private List<int> GetVLANList(String deviceName, XenAdmin.Network.XenConnection connection)
        {
            List<int> vlans = new List<int>();
            foreach (XenModelObject<PIF> ThePIF in connection.XenModelObjectCollection.PIF.Values)
            {
                if (ThePIF.Local.device == deviceName)
                    vlans.Add((int)ThePIF.Local.VLAN);
            }
            return vlans;
        }

        /// <summary>
        /// Moves the selected network onto the chosen NIC by editing its Local PIFs list. A real
        /// NIC replaces each of the network's PIFs on the subject host (or every host for a pool)
        /// that has a different device. A network without PIFs instead gets a new VLAN 1 PIF on
        /// every host. The internal entry removes the PIFs on the subject host, or all of them for
        /// a pool.
        /// </summary>
        private void HostPNICList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TheHeaderListBox.SelectedItem == null) 
                return;
            XenModelObject<Host> TheModelObject = _xenModelObject as XenModelObject<Host>;

            XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;

            // NICchanged compares old and new display names, with the internal entry standing for
            // no PIF.
            bool NICchanged = false;
            if (TheModelNetwork != null)
            {
                XenModelObject<PIF> TheModelPIF = FindPIF(TheModelNetwork);

                String oldNIC = ConnectionErrorMessages.NETWORKPANEL_INTERNAL;
                if (TheModelPIF != null)
                    oldNIC = TheModelPIF.Local.NICName;

                String newNIC = (String)HostPNICList.SelectedItem;
                if (oldNIC != newNIC)
                    NICchanged = true;
            }

            List<XenRef<PIF>> toAdd = new List<XenRef<PIF>>();
            List<XenRef<PIF>> toRemove = new List<XenRef<PIF>>();

            if ((String)HostPNICList.SelectedItem != ConnectionErrorMessages.NETWORKPANEL_INTERNAL)
            {
                String newDeviceName = NICNameToDevice((String)HostPNICList.SelectedItem);
                // The VLAN list covers the whole connection, so a VLAN used on that device by any
                // host counts as taken.
                vlans = GetVLANList(newDeviceName, TheModelObject != null ? TheModelObject.Connection : TheModelNetwork.Connection);
                numUpDownVLAN.Enabled = true;
                if (TheModelNetwork.Local.PIFs.Count > 0)
                {
                    foreach (XenRef<PIF> PIFref in TheModelNetwork.Local.PIFs)
                    {
                        XenModelObject<PIF> oldPIF = TheModelNetwork.Connection.Resolve<PIF>(PIFref);
                        if (oldPIF == null ||
                            TheModelObject != null && oldPIF.Local.host.ServerOpaqueRef != TheModelObject.ServerOpaqueRef)
                            continue;
                        if (oldPIF.Local.device == newDeviceName)
                            continue; // The suspect is already correctly named
                        // Construct a new one with the same VLAN
                        XenModelObject<PIF> NewPIF = new XenModelObject<PIF>(TheModelNetwork.Connection);
                        // The copy keeps every field of the old PIF, VLAN included; only the
                        // device changes.
                        NewPIF.Local.UpdateFrom(oldPIF.Local.ToProxy());
                        NewPIF.Local.device = newDeviceName;
                        XenRef<PIF> NewRef = new XenRef<PIF>(NewPIF);
                        toAdd.Add(NewRef);

                        // Note that we want to remove the old one later
                        toRemove.Add(PIFref);
                    }
                }
                else
                {
                    foreach (XenModelObject<Host> MidLoopHost in TheModelNetwork.Connection.XenModelObjectCollection.Host.Values)
                    {
                        XenModelObject<PIF> NewPIF = new XenModelObject<PIF>(TheModelNetwork.Connection);
                        NewPIF.Local.device = newDeviceName;
                        NewPIF.Local.host = new XenRef<Host>(MidLoopHost.ServerOpaqueRef);
                        NewPIF.Local.network = new XenRef<Network>(TheModelNetwork.ServerOpaqueRef);
                        // VLAN 1 matches the spinner's minimum and starting value.
                        NewPIF.Local.VLAN = 1;
                        XenRef<PIF> NewRef = new XenRef<PIF>(NewPIF);
                        toAdd.Add(NewRef);
                    }
                }
            }
            else
            {
                numUpDownVLAN.Enabled = false;
                // Remove all PIFs that are on our selected host
                foreach (XenRef<PIF> PIFRef in TheModelNetwork.Local.PIFs)
                {
                    XenModelObject<PIF> ThePIF = TheModelNetwork.Connection.Resolve<PIF>(PIFRef);
                    if (ThePIF != null &&
						(TheModelObject == null || (ThePIF != null && ThePIF.Local.host.ServerOpaqueRef == TheModelObject.ServerOpaqueRef)))
						toRemove.Add(PIFRef);
                }
            }

            // make changes
            TheModelNetwork.Local.PIFs.AddRange(toAdd.ToArray());
            // Removal runs after the additions and matches only the old references, so each
            // replaced PIF leaves the list while its copy stays.
            TheModelNetwork.Local.PIFs.RemoveAll(delegate(XenRef<PIF> x)
            {
                return toRemove.Contains(x);
            });
            if (toAdd.Count > 0 || toRemove.Count > 0)
                BuildList();
            // A changed NIC enables Apply and Revert even if the rebuild above found nothing
            // pending.
            if (NICchanged)
                EnableRevertApply(true);
        }

        private void limitBox_TextChanged(object sender, EventArgs e)
        {
            // Any text edit counts as a change; the value is checked and stored only when the box
            // loses focus.
            EnableRevertApply(true);
        }

        private void HostNameTextBox_TextChanged(object sender, EventArgs e)
        {
            XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
            // Compared against the same display name the selection handler puts in the box, so
            // reselecting a row does not enable Apply.
            if (TheModelNetwork != null && HostNameTextBox.Text != XenAdmin.Core.Helpers.NetworkName(TheModelNetwork) && !programmaticChange)
                EnableRevertApply(true);
        }

        private void HostDescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
            // Description edits go into Local.name_description through the binding, so once the
            // binding has written, this comparison sees them as equal.
            if (TheModelNetwork != null && HostDescriptionTextBox.Text != TheModelNetwork.Local.name_description)
                EnableRevertApply(true);
        }

        private void MACTextBox_TextChanged(object sender, EventArgs e)
        {
            // Empty text is invalid here because autoGenCheck is false. An invalid MAC, or a valid
            // one equal to the Server MAC, disables Apply and Revert; only a valid, different MAC
            // enables them.
            XenModelObject<VIF> TheModelVIF = ((VIFWrapper)TheHeaderListBox.SelectedItem).VIF;

            // fix for bug #1206  Verify that the macString is valid
            bool valid = IsValidMAC(MACTextBox.Text, false);
            BadMACLabel.Visible = !valid;
            if (valid && MACTextBox.Text != TheModelVIF.Server.MAC)
                EnableRevertApply(true);
            else
                EnableRevertApply(false);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
            if (TheModelNetwork == null)
                return;
            // Writes the checkbox into the network's Local AutoPlug only when the two differ, so
            // the selection handler's assignment causes no rebuild when they already agree.
            if (TheModelNetwork.Local.AutoPlug != autoCheckBocks.Checked)
            {
                TheModelNetwork.Local.AutoPlug = autoCheckBocks.Checked;
                BuildList();
                UpdateRevertApply();
            }
        }

        // fix for bug #1930  
        // We only know that QoS is unsupported when the value is generated in the server because this
        // is actually doing the capability check.  As a result we need to re-send the rate limit value
        // until we are told that the VM.set_qos_algorithm_params is not supported.

        // This functionality was in limitBox_KeyDown, but this is never called if you delete
        // the text in the box using the mouse, for example to do a cut and paste.
        private void limitBox_Leave(object sender, EventArgs e)
        {
            // Without a selected row there is no VIF to write to.
            if (TheHeaderListBox.SelectedItem == null)
                return;
            long newkbps;
            // Valid input is empty text or a whole number above zero. For example, 0, -5 or 1.5
            // show BadLimitLabel and change nothing.
            bool valid = limitBox.Text == "" || (long.TryParse(limitBox.Text, out newkbps) && 0 < newkbps );
            BadLimitLabel.Visible = !valid;
            if (!valid)
                return;
            string kbpsString = limitBox.Text;
            XenModelObject<VIF> TheModelVIF = ((VIFWrapper)TheHeaderListBox.SelectedItem).VIF;
            long oldkbps;
            // oldkbps is -1 when no parseable limit is stored, so any positive entry counts as
            // new.
            if (TheModelVIF.Local.qos_algorithm_params == null || !TheModelVIF.Local.qos_algorithm_params.ContainsKey("kbps") || !long.TryParse(TheModelVIF.Local.qos_algorithm_params["kbps"], out oldkbps))
                oldkbps = -1;
            // Empty text always rewrites the parameters, storing an empty kbps string. A number is
            // written only when it differs, e.g. entering 512 over a stored 512 does nothing.
            if (limitBox.Text == "" || (long.TryParse(limitBox.Text, out newkbps) && newkbps != oldkbps))
            {
                TheModelVIF.Local.qos_algorithm_type = "ratelimit";
                Dictionary<string, string> new_qos;
                // The map is copied rather than edited in place, so other entries are kept and
                // qos_algorithm_params is reassigned as a whole.
                if (TheModelVIF.Local.qos_algorithm_params == null)
                    new_qos = new Dictionary<string, string>();
                else
                    new_qos = new Dictionary<string, string>(TheModelVIF.Local.qos_algorithm_params);
                new_qos["kbps"] = kbpsString;
                TheModelVIF.Local.qos_algorithm_params = new_qos;
                EnableRevertApply(true);
            }
        }

        private void numUpDownVLAN_ValueChanged(object sender, EventArgs e)
        {
            // The value is compared with the VLAN of the network's first PIF. An equal value
            // disables Apply. A value already in vlans, e.g. 12 when eth0 carries VLAN 12,
            // disables it and shows BadVLANLabel. Any other value enables it.
            BadVLANLabel.Visible = false;
            long newVlan = Convert.ToInt64(numUpDownVLAN.Value);
            XenModelObject<Network> TheModelNetwork = (XenModelObject<Network>)TheHeaderListBox.SelectedItem;
            if (TheModelNetwork == null)
            {
                EnableRevertApply(false);
                return;
            }

            // Both assertions expect a network that exists on the server and has at least one PIF;
            // the PIFs[0] lookup below relies on the second.
            System.Diagnostics.Trace.Assert(TheModelNetwork.ExistsOnServer, ConnectionErrorMessages.NETWORKPANEL_NOT_EXIST);
            System.Diagnostics.Trace.Assert(TheModelNetwork.Local.PIFs.Count > 0, ConnectionErrorMessages.NETWORKPANEL_EMPTY_CACHE);

            XenModelObject<PIF> TheModelPIF = TheModelNetwork.Connection.Resolve(TheModelNetwork.Local.PIFs[0]);
            if (TheModelPIF != null && newVlan != TheModelPIF.Local.VLAN)
            {
                if (vlans.Contains(Convert.ToInt32(newVlan)))
                {
                    EnableRevertApply(false);
                    BadVLANLabel.Visible = true;
                }
                else
                {
                    EnableRevertApply(true);
                }
            }
            else
            {
                EnableRevertApply(false);
            }
        }
    }
}
