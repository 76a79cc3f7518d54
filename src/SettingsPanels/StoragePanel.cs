/*
 * Settings panel that lists storage for the selected object. For a VM it shows the VM's disks as
 * rows ordered by device number, with placeholder rows for unused numbers; for a host or pool it
 * shows storage repositories with their total size, free space and sharing. Setting XenModelObject
 * moves the change subscriptions to the selected connection, rebuilds the columns and calls
 * BuildList. BuildList refills the rows and then runs the selection handler, which binds the edit
 * fields to the selected item's local copy. Apply saves each changed object asynchronously, Revert
 * cancels local edits, and both rebuild the list; InBuildList blocks re-entrant rebuilds while
 * this happens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using XenAPI;
using XenAdmin.Controls;
using XenAdmin.Wizards;
using System.Diagnostics;
using System.ComponentModel;
using XenAdmin.Dialogs;
using XenAdmin.Actions;
using XenAdmin.Core;
using System.Reflection;
using log4net;
using XenAdmin.Network;
using XenAdmin.Model;

namespace XenAdmin.SettingsPanels
{
    internal class StoragePanel : UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button RevertSettingsButton;
        private System.Windows.Forms.Button ApplySettingsButton;
        public System.Windows.Forms.GroupBox GroupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox SizeTextBox;
        private System.Windows.Forms.TextBox DescTextBox;
        private System.Windows.Forms.CheckBox ReadOnlyCheckbox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.Button RemoveDriveButton;
        public System.Windows.Forms.Button DetachButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        public System.Windows.Forms.Button AttachButton;
        public System.Windows.Forms.Button MoreDiskButton;
        private System.Windows.Forms.Label ISOLabel;
        private XenAdmin.Controls.ISOComboBox ISOComboBox;
        private HeaderPanel TheHeaderPanel;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownSize;
        private System.Windows.Forms.ToolTip toolTipDiskResize;
        private System.Windows.Forms.ToolTip licenseRestrictionTip;

        /// <summary>
        /// Object whose storage is shown. It is written only through the XenModelObject setter,
        /// which also keeps the header panel and the column layout in step with it.
        /// </summary>
        private IXenModelObject _xenModelObject;
        /// <summary>
        /// Item whose details were last bound to the edit fields. The selection handler rebinds
        /// only when the current item differs from it, and BuildList resets it to null so the first
        /// selection after a rebuild always rebinds.
        /// </summary>
        private object _oldSelectedItem;
        /// <summary>
        /// Single delegate instance created in the constructor. The setter adds and removes this
        /// same instance, so the -= in the setter really detaches the subscription made for the
        /// previous connection.
        /// </summary>
        private CollectionChangeEventHandler collectionChangedHandler;
        /// <summary>
        /// Read from the pool master whenever a VM is shown. While true, the I/O priority trackbar
        /// is disabled, its labels are greyed and the license tooltip is active. It keeps its
        /// previous value when no VM or master resolves.
        /// </summary>
        private bool QoSRestricted;

        /// <summary>
        /// Connection whose PBD and SR collections are currently subscribed. It is taken from the
        /// main window's selected connection at the moment XenModelObject is set.
        /// </summary>
        private XenConnection _connection;

        /// <summary>
        /// True while BuildList or Revert is running. Local_PropertyChanged and the selection
        /// handler return early while it is set, so a rebuild does not start another rebuild or
        /// rebind through events it fires itself.
        /// </summary>
        private bool InBuildList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The size spinner shows one decimal place, steps by 0.5
        /// (5 with a decimal scale of 1) and goes up to 1000. The trackbar runs from 0 to 7, the
        /// same range GetPriorityString labels as worst and best.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoragePanel));
			this.GroupBox = new System.Windows.Forms.GroupBox();
			this.numericUpDownSize = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.ReadOnlyCheckbox = new System.Windows.Forms.CheckBox();
			this.DescTextBox = new System.Windows.Forms.TextBox();
			this.SizeTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.RevertSettingsButton = new System.Windows.Forms.Button();
			this.ApplySettingsButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.RemoveDriveButton = new System.Windows.Forms.Button();
			this.DetachButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.AttachButton = new System.Windows.Forms.Button();
			this.MoreDiskButton = new System.Windows.Forms.Button();
			this.ISOLabel = new System.Windows.Forms.Label();
			this.toolTipDiskResize = new System.Windows.Forms.ToolTip(this.components);
			this.licenseRestrictionTip = new System.Windows.Forms.ToolTip(this.components);
			this.ISOComboBox = new XenAdmin.Controls.ISOComboBox();
			this.TheHeaderPanel = new XenAdmin.SettingsPanels.HeaderPanel();
            this.GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox
            // 
            resources.ApplyResources(this.GroupBox, "GroupBox");
            this.GroupBox.Controls.Add(this.numericUpDownSize);
            this.GroupBox.Controls.Add(this.label6);
            this.GroupBox.Controls.Add(this.label5);
            this.GroupBox.Controls.Add(this.label3);
            this.GroupBox.Controls.Add(this.trackBar1);
            this.GroupBox.Controls.Add(this.ReadOnlyCheckbox);
            this.GroupBox.Controls.Add(this.DescTextBox);
            this.GroupBox.Controls.Add(this.SizeTextBox);
            this.GroupBox.Controls.Add(this.label8);
            this.GroupBox.Controls.Add(this.label4);
            this.GroupBox.Controls.Add(this.NameTextBox);
            this.GroupBox.Controls.Add(this.StatusLabel);
            this.GroupBox.Controls.Add(this.label1);
            this.GroupBox.Controls.Add(this.label2);
            this.GroupBox.ForeColor = System.Drawing.Color.Navy;
            this.GroupBox.Name = "GroupBox";
            this.GroupBox.TabStop = false;
            // 
            // numericUpDownSize
            // 
            this.numericUpDownSize.DecimalPlaces = 1;
            this.numericUpDownSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSize, "numericUpDownSize");
            this.numericUpDownSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSize.Name = "numericUpDownSize";
            this.toolTipDiskResize.SetToolTip(this.numericUpDownSize, resources.GetString("numericUpDownSize.ToolTip"));
            this.numericUpDownSize.ValueChanged += new System.EventHandler(this.numericUpDownSize_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.licenseRestrictionTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Maximum = 7;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // ReadOnlyCheckbox
            // 
            resources.ApplyResources(this.ReadOnlyCheckbox, "ReadOnlyCheckbox");
            this.ReadOnlyCheckbox.Name = "ReadOnlyCheckbox";
            this.ReadOnlyCheckbox.UseVisualStyleBackColor = true;
            this.ReadOnlyCheckbox.CheckedChanged += new System.EventHandler(this.ReadOnlyCheckbox_CheckedChanged);
            // 
            // DescTextBox
            // 
            resources.ApplyResources(this.DescTextBox, "DescTextBox");
            this.DescTextBox.Name = "DescTextBox";
            this.DescTextBox.TextChanged += new System.EventHandler(this.DescTextBox_TextChanged);
            // 
            // SizeTextBox
            // 
            resources.ApplyResources(this.SizeTextBox, "SizeTextBox");
            this.SizeTextBox.Name = "SizeTextBox";
            this.SizeTextBox.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // NameTextBox
            // 
            resources.ApplyResources(this.NameTextBox, "NameTextBox");
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Name = "StatusLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.GroupBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.RevertSettingsButton, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.ApplySettingsButton, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.RemoveDriveButton);
            this.flowLayoutPanel1.Controls.Add(this.DetachButton);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(163, 39);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // RemoveDriveButton
            // 
            resources.ApplyResources(this.RemoveDriveButton, "RemoveDriveButton");
            this.RemoveDriveButton.Name = "RemoveDriveButton";
            this.RemoveDriveButton.UseVisualStyleBackColor = true;
            this.RemoveDriveButton.Click += new System.EventHandler(this.RemoveDriveButton_Click);
            // 
            // DetachButton
            // 
            resources.ApplyResources(this.DetachButton, "DetachButton");
            this.DetachButton.Name = "DetachButton";
            this.DetachButton.UseVisualStyleBackColor = true;
            this.DetachButton.Click += new System.EventHandler(this.DetachButton_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.AttachButton);
            this.flowLayoutPanel2.Controls.Add(this.MoreDiskButton);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(163, 39);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // AttachButton
            // 
            resources.ApplyResources(this.AttachButton, "AttachButton");
            this.AttachButton.Name = "AttachButton";
            this.AttachButton.UseVisualStyleBackColor = true;
            this.AttachButton.Click += new System.EventHandler(this.AttachButton_Click);
            // 
            // MoreDiskButton
            // 
            resources.ApplyResources(this.MoreDiskButton, "MoreDiskButton");
            this.MoreDiskButton.Name = "MoreDiskButton";
            this.MoreDiskButton.UseVisualStyleBackColor = true;
            this.MoreDiskButton.Click += new System.EventHandler(this.MoreDiskButton_Click);
            // 
            // ISOLabel
            // 
            resources.ApplyResources(this.ISOLabel, "ISOLabel");
            this.ISOLabel.ForeColor = System.Drawing.Color.Navy;
            this.ISOLabel.Name = "ISOLabel";
            // 
            // ISOComboBox
            // 
            resources.ApplyResources(this.ISOComboBox, "ISOComboBox");
            this.ISOComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ISOComboBox.FormattingEnabled = true;
            this.ISOComboBox.Name = "ISOComboBox";
            this.ISOComboBox.VM = null;
            // 
            // TheHeaderPanel
            // 
            resources.ApplyResources(this.TheHeaderPanel, "TheHeaderPanel");
            this.TheHeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.TheHeaderPanel.Name = "TheHeaderPanel";
            this.TheHeaderPanel.XenModelObject = null;
            // 
            // StoragePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ISOLabel);
            this.Controls.Add(this.ISOComboBox);
            this.Controls.Add(this.TheHeaderPanel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "StoragePanel";
            this.GroupBox.ResumeLayout(false);
            this.GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Setter order matters: leave the old connection's events, join the new connection's
        /// events, store the object, rebuild the columns, read the QoS flag, and only then call
        /// BuildList so the new rows match the new columns.
        /// </summary>
        public IXenModelObject XenModelObject
        {
            get
            {
                return _xenModelObject;
            }
            set
            {
                // Unsubscribe from the previous connection first, so a panel reused for many
                // objects does not collect handlers and rebuild once per stale subscription.
                if (_connection != null)
                {
                    if (_connection.XenModelObjectCollection != null && _connection.XenModelObjectCollection.PBD != null)
                    {
                        _connection.XenModelObjectCollection.PBD.CollectionChanged -= collectionChangedHandler;
                    }

                    if (_connection.XenModelObjectCollection != null && _connection.XenModelObjectCollection.SR != null)
                    {
                        _connection.XenModelObjectCollection.SR.CollectionChanged -= collectionChangedHandler;
                    }
                }

                // The connection is taken from the main window's selection at the time of the set,
                // not from the value being assigned.
                _connection = Program.Globals.TheMainWindow.SelectedXenConnection;

                if (_connection != null)
                {
                    if (_connection.XenModelObjectCollection != null && _connection.XenModelObjectCollection.PBD != null)
                    {
                        _connection.XenModelObjectCollection.PBD.CollectionChanged += collectionChangedHandler;
                    }

                    if (_connection.XenModelObjectCollection != null && _connection.XenModelObjectCollection.SR != null)
					{
                        _connection.XenModelObjectCollection.SR.CollectionChanged += collectionChangedHandler;
                    }
                }

				_xenModelObject = value;
                TheHeaderPanel.XenModelObject = value;

                DataGridViewColumn column;

                // Host or pool view. The attach, remove and read-only controls are hidden, and row
                // dragging is turned off because the drag handler works only on VM device numbers.
                if (_xenModelObject is XenModelObject<Host> || _xenModelObject is XenModelObject<Pool>)
				{
                    AttachButton.Visible = false;
                    RemoveDriveButton.Visible = false;
					ReadOnlyCheckbox.Visible = false;

                    // build the list for the host
                    TheHeaderListBox.ClearColumns();
                    
                    // Fill weights are relative. With name 300, size and free 150 each, and type
                    // and shared at the default of 100, the name column gets 300/800, or 37.5%, of
                    // the width.
                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_NAME, DataGridViewAutoSizeColumnMode.Fill);
                    column.FillWeight = 300;
					
                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_TYPE, DataGridViewAutoSizeColumnMode.Fill);

                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_SIZE, DataGridViewAutoSizeColumnMode.Fill);
                    column.FillWeight = 150;

                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_FREE, DataGridViewAutoSizeColumnMode.Fill);
                    column.FillWeight = 150;

                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_SHARED, DataGridViewAutoSizeColumnMode.Fill);

					TheHeaderListBox.DragRowEnabled = false;
				}
				else
				{   // build the list for the VM
					// VM view. The column order name, size, SR, priority must match the indexes 0
					// to 3 handled in VBDRenderer.CellValue.
					AttachButton.Visible = true;
					RemoveDriveButton.Visible = true;
					ReadOnlyCheckbox.Visible = true;

                    TheHeaderListBox.ClearColumns();
                    TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_NAME, DataGridViewAutoSizeColumnMode.Fill);
                    TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_SIZE, DataGridViewAutoSizeColumnMode.Fill);

                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_SR, DataGridViewAutoSizeColumnMode.Fill);
                    column.FillWeight = 200;
                    
                    column = null;
                    column = TheHeaderListBox.AddColumn(ConnectionErrorMessages.STORAGE_PRIORITY, DataGridViewAutoSizeColumnMode.Fill);
                    column.FillWeight = 100;
					
                    // Enables the drag handler that swaps device numbers between disks.
                    TheHeaderListBox.DragRowEnabled = true;

                    if (_xenModelObject is XenModelObject<VM>)
                    {  // Check if QoS restricted, and disable field if so
                        VM vm = ((XenModelObject<VM>)_xenModelObject).Local;
                        if (vm != null)
                        {
                            // The restriction comes from the pool master's local RestrictQoS flag.
                            // If no master is resolved, QoSRestricted is left unchanged.
                            XenModelObject<Host> master = Helpers.GetMaster(_xenModelObject.Connection);
                            if (master != null)
                                QoSRestricted = master.Local.RestrictQoS;
                        }
                    }
				}

                BuildList();
            }
        }

        /// <summary>
        /// Rebuilds the list when a PBD or SR is added to or removed from the subscribed
        /// connection. As in Local_PropertyChanged, the rebuild is routed through Program.Invoke
        /// with this control.
        /// </summary>
        private void CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            Program.Invoke(this, new MethodInvoker(BuildList));
        }

        List<XenModelObject<VBD>> _vbdList = new List<XenModelObject<VBD>>();
        List<XenModelObject<VDI>> _tagList = new List<XenModelObject<VDI>>();
        /// <summary>
        /// Filled by BuildList with every SR of the VM's connection whenever a VM is shown.
        /// </summary>
        List<XenModelObject<SR>> _srList = new List<XenModelObject<SR>>();

        /// <summary>
        /// Row object for the VM view. It is either a real disk (VBD, VDI and SR) or a placeholder
        /// marking an unused device number. It implements IComparable so that TheHeaderListBox.Sort
        /// orders the rows by device number.
        /// </summary>
        private class VBDRenderer : IComparable
        {
            public bool missing;
            public XenModelObject<VBD> VBD;
            public XenModelObject<VDI> VDI;
            public XenModelObject<SR> SR;
            /// <summary>
            /// Used only by placeholder rows. Real rows take their device number from the VBD's
            /// userdevice string.
            /// </summary>
            public int userdevice; // if (missing)

            public VBDRenderer(XenModelObject<VBD> VBD, XenModelObject<VDI> VDI, XenModelObject<SR> SR)
            {
                this.VBD = VBD;
                this.VDI = VDI;
                this.SR = SR;
                this.missing = false;
            }

            public VBDRenderer(int userdevice)
            {
                this.userdevice = userdevice;
                this.missing = true;
            }

            /// <summary>
            /// Compares numerically when both device strings parse as integers, and by string
            /// comparison otherwise. For example, "2" against "10" gives 2 - 10 = -8, so device 2
            /// sorts before device 10, whereas a string comparison would put "10" first.
            /// </summary>
            public int CompareTo(object o)
            {
                VBDRenderer that = (VBDRenderer)o;

                string thisUd = this.ComputedUserDevice;
                string thatUd = that.ComputedUserDevice;

                int a;
                int b;

                if (int.TryParse(thisUd, out a) && int.TryParse(thatUd, out b))
                    return (a - b);
                else
                    return thisUd.CompareTo(thatUd);
            }

            /// <summary>
            /// A placeholder's integer rendered as text, or a real disk's userdevice string as
            /// stored on the VBD.
            /// </summary>
            private string ComputedUserDevice
            {
                get
                {
                    return missing ? userdevice.ToString() : VBD.Local.userdevice;
                }
            }

            /// <summary>
            /// Column indexes follow the VM column layout. Placeholders show the missing-disk name
            /// and blank cells, and the SR and priority cells are also blank when the row has no
            /// SR.
            /// </summary>
            public string CellValue(int col)
            {
                switch (col)
                {
                    case 0:
                        return missing ? ConnectionErrorMessages.STORAGE_MISSING_NAME : VDI.Local.name_label;
                    case 1:
                        return missing ? "" : Util.DiskSizeString(VDI);
                    case 2:
                        return (missing || SR == null) ? "" : SR.Local.name_label;
                    case 3:
						return (missing || SR == null) ? "" : GetPriorityString(VBD.Local.IONice);

                    default:
                        return ConnectionErrorMessages.STORAGE_ERROR;
                }
            }

            /// <summary>
            /// Maps IONice to display text: 0 and 7 get the worst and best labels, and any other
            /// value shows as its number, so 4 shows "4".
            /// </summary>
            private string GetPriorityString(int p)
            {
                switch (p)
                {
                    case 0:
                        return ConnectionErrorMessages.STORAGE_WORST;
                    case 7:
                        return ConnectionErrorMessages.STORAGE_BEST;
                    default:
                        return p.ToString();
                }

            }
        }

        /// <summary>
        /// Created here instead of in the designer and inserted into the layout by the constructor.
        /// </summary>
        public XenAdmin.Controls.HeaderListBox TheHeaderListBox = new XenAdmin.Controls.HeaderListBox();
        /// <summary>
        /// Device number held by the CD drive. int.MaxValue means no numeric CD device has been
        /// seen. BuildList sets it, and the drag handler and FindSpareUserdevice read it.
        /// </summary>
        int cd_userdevice = int.MaxValue;  // device reserved for the optical drive

        /// <summary>
        /// Places the list in cell (0,0) spanning two columns above the button rows. In virtual
        /// mode its cells come from CellValueNeededHandler and its row headers from
        /// RowHeaderNeededHandler.
        /// </summary>
        public StoragePanel()
        {
            InitializeComponent();

            tableLayoutPanel1.Controls.Add(TheHeaderListBox, 0, 0);
            tableLayoutPanel1.SetColumnSpan(TheHeaderListBox, 2);
            TheHeaderListBox.Location = new System.Drawing.Point(0, 0);
            TheHeaderListBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            TheHeaderListBox.Padding = new System.Windows.Forms.Padding(0);
            TheHeaderListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            TheHeaderListBox.SelectedIndexChanged += new EventHandler(this.TheHeaderListBox_SelectedIndexChanged);
            TheHeaderListBox.DragRowHandler += new XenAdmin.Controls.HeaderListBox.DragRowEventHandler(TheHeaderListBox_DragRowHandler);
            TheHeaderListBox.setCellValueNeededHandler(new DataGridViewCellValueEventHandler(this.CellValueNeededHandler),
                                  new XenAdmin.Controls.HeaderListBox.RowHeaderNeededHandler(this.RowHeaderNeededHandler));

            collectionChangedHandler = new CollectionChangeEventHandler(CollectionChanged);
            // Reading Handle creates the window handle at once. InvokeRequired, used in
            // action_Completed, can only report a cross-thread call correctly once a handle
            // exists.
            IntPtr dummy = this.Handle; // don't remove this
        }

        /// <summary>
        /// Maps list positions to device numbers, assuming row i holds device i and shifting
        /// positions at or past the CD device up by one. It then swaps the two numbers between the
        /// rows that hold them. For example, with the CD at 3 and rows 0, 1, 2, 4, dragging row 3
        /// to row 1 gives from = 4 and to = 1: the disk on 4 moves to 1 and the disk on 1 moves to
        /// 4.
        /// </summary>
        private void TheHeaderListBox_DragRowHandler(int from, int to)
        {
            log.DebugFormat(ConnectionErrorMessages.STORAGE_LOG, from, to);

            XenModelObject<VM> vm = (XenModelObject<VM>)XenModelObject;

            // Must run first: the int.Parse in the loop below would throw on a non-numeric device
            // name.
            ForceUserdevicesToIntegers();

            // avoid reference to an element past end of list
            if (to >= TheHeaderListBox.Items.Count)
                to = TheHeaderListBox.Items.Count - 1;

            // avoid creating a userdevice on the cd-rom
            if (from >= cd_userdevice)
                from++;
            if (to >= cd_userdevice)
                to++;

			foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
			{
                VBDRenderer vbdr = (VBDRenderer)item.TheObject;
                // Safe to parse here because ForceUserdevicesToIntegers has just made every real
                // row numeric.
                int val = vbdr.missing ? vbdr.userdevice : int.Parse(vbdr.VBD.Local.userdevice);
				if (val == from)
				{
                    if (vbdr.missing)
                        vbdr.userdevice = to;
                    else
                        vbdr.VBD.Local.userdevice = to.ToString();
				}
				else if (val == to)
				{
                    if (vbdr.missing)
                        vbdr.userdevice = from;
                    else
                        vbdr.VBD.Local.userdevice = from.ToString();
				}
			}
            // The swap may have moved a different disk onto device 0, so the bootable flags are
            // recomputed.
            setBootableFlag();
        }

        /// <summary>
        /// Virtual-mode callback. It fetches the row object by index and lets the row render the
        /// requested column.
        /// </summary>
        private void CellValueNeededHandler(object sender, DataGridViewCellValueEventArgs e)
        {
            Object o = TheHeaderListBox.Items[e.RowIndex].TheObject;
            e.Value = ((VBDRenderer)o).CellValue(e.ColumnIndex);
        }

        /// <summary>
        /// Row header text is the disk prefix followed by the device number. A real disk whose
        /// userdevice is not numeric shows the raw string instead.
        /// </summary>
        private string RowHeaderNeededHandler(object o)
        {
            VBDRenderer vbdr = (VBDRenderer)o;
            return vbdr.missing ? diskColumn(vbdr.userdevice) : diskColumn(vbdr.VBD);
        }

        private static string diskColumn(XenModelObject<VBD> vbd)
        {
            string s = vbd.Local.userdevice;

            int userdevice;
            if (int.TryParse(s, out userdevice))
                return diskColumn(userdevice);
            else
                return s;
        }

        private static string diskColumn(int userdevice)
        {
            return ConnectionErrorMessages.STORAGE_DISK + userdevice;
        }

        /// <summary>
        /// Rebuilds the rows for the current object, restores the selection, enables or disables
        /// the edit group, and finally runs the selection handler once to rebind the fields.
        /// </summary>
        public void BuildList()
        {
            // Set before clearing, so the selection changes fired by ClearItems and by restoring
            // the selection skip the selection handler.
            InBuildList = true;
            _oldSelectedItem = null;
            // The selection is saved before clearing. The VM view restores it by index and the
            // host and pool views by item object.
            object selected = TheHeaderListBox.SelectedItem;
            int selectedIndex = TheHeaderListBox.SelectedIndex;
			TheHeaderListBox.ClearItems();

            bool isVM = XenModelObject is XenModelObject<VM>;
            // Only VM rows are drawn through virtual mode and CellValueNeededHandler. SR rows
            // carry their strings in AddItem.
            TheHeaderListBox.VirtualMode = isVM;

            // Initially assume we're not a VM.
            // Code below should set controls visible if we are a VM.
            if (isVM)
                ISOComboBox.VM = (XenModelObject<VM>)XenModelObject;
            // Every VM-specific control starts hidden, and the branches below show the ones that
            // apply.
            ISOComboBox.Visible = false;
            ISOLabel.Visible = false;
            trackBar1.Visible = false;
            label3.Visible = false;
            label5.Visible = false;
            label6.Visible = false;                       

            if (XenModelObject is XenModelObject<VM>)
            {              
                //show I/O Priority controls
                label3.Visible = true;
                label5.Visible = true;
                label6.Visible = true;
                trackBar1.Visible = true;                

                XenModelObject<VM> vm = (XenModelObject<VM>)XenModelObject;

                // Removing then adding keeps exactly one subscription per object across repeated
                // rebuilds, because removing a handler that is not subscribed does nothing.
                vm.Local.PropertyChanged -= Local_PropertyChanged;
                vm.Local.PropertyChanged += Local_PropertyChanged;
                vm.Connection.XenModelObjectCollection.VBD.CollectionChanged -= VBD_CollectionChanged;
                vm.Connection.XenModelObjectCollection.VBD.CollectionChanged += VBD_CollectionChanged;

				// Tracks which device numbers the listed disks use. allNumeric turns false as soon as
				// one userdevice is not numeric.
				List<bool> used_userdevice = new List<bool>();
				bool allNumeric = true;

				foreach (XenRef<VBD> vbdref in vm.Local.VBDs)
				{
					// VBD references that do not resolve are skipped.
					XenModelObject<VBD> vbd = vm.Connection.Resolve<VBD>(vbdref);
					if (vbd == null)
					{
						continue;
					}

					// The CD drive gets no row. Instead it shows the ISO selector and records its
					// numeric device in cd_userdevice.
					if (Helpers.IsCDROM(vbd))
					{
						ISOComboBox.Visible = true;
						ISOComboBox.Enabled = true;
						ISOLabel.Visible = true;
						int cdDevice;
						if (int.TryParse(vbd.Local.userdevice, out cdDevice))
						{
							cd_userdevice = cdDevice;
						}
					}
					else
					{
						// VDIs that do not resolve are skipped.
						XenModelObject<VDI> vdi = vm.Connection.Resolve(vbd.Local.VDI);

						if (vdi == null)
						{
							continue;
						}

						if (vdi.Local.missing || !vdi.Local.managed) // adopted
						{
							continue;
						}

						XenModelObject<SR> sr = vm.Connection.Resolve(vdi.Local.SR);

						// Skips unresolved SRs and the SR whose server-side name matches the fixed
						// tools name.
						if (sr == null || sr.Server.name_label == "RennoLio Tools") // iso
						{
							continue;
						}

						// Local-type SRs that report no VDIs are skipped.
						if (sr.Local.type == "local" && sr.Local.VDIs.Count <= 0)
						{
							continue;
						}

						// The row is added before the number check, so disks with non-numeric
						// device names are still listed.
						TheHeaderListBox.AddRow(new VBDRenderer(vbd, vdi, sr));

						int userdevice;

						if (int.TryParse(vbd.Local.userdevice, out userdevice))
						{
							// Grows the table to cover the index. For example, device 5 on an
							// empty table appends six false entries and then marks index 5.
							while (used_userdevice.Count <= userdevice)
							{
								used_userdevice.Add(false);
							}
							used_userdevice[userdevice] = true;
						}
						else
						{
							allNumeric = false;
						}
					}
				}

                // Placeholders are added only when every listed disk is numeric. Each unused index
                // below the highest used one gets a placeholder, except index 3. For example,
                // disks on 0, 2 and 5 give placeholders at 1 and 4, and the sorted rows read 0, 1,
                // 2, 4, 5.
                if (allNumeric)
				{
					for (int i = 0; i < used_userdevice.Count; i++)
					{
						if (i != 3 && !used_userdevice[i])
						{
							TheHeaderListBox.AddRow(new VBDRenderer(i));
						}
					}
				}

				// Sorting uses VBDRenderer.CompareTo. The selection is restored by position, so
				// after a reorder it can land on a different disk.
				TheHeaderListBox.Sort();
				TheHeaderListBox.Refresh();
				TheHeaderListBox.SelectedIndex = selectedIndex;

                // also build the list we need for adjusting existing VDIs
                foreach (XenModelObject<SR> sr in vm.Connection.XenModelObjectCollection.SR.Values)
				{
                    _srList.Add(sr);
				}
            }
            else if (XenModelObject is XenModelObject<Host>)
            {
                // Host view. It lists the SRs reachable through the host's PBDs, sorted by name,
                // and labels an SR not attached when the host cannot see it.
                XenModelObject<Host> host = (XenModelObject<Host>)XenModelObject;

				List<XenModelObject<SR>> srs = new List<XenModelObject<SR>>();

                foreach (XenModelObject<PBD> pbd in host.Connection.ResolveAll(host.Local.PBDs))
				{
                    XenModelObject<SR> sr = pbd.Connection.Resolve(pbd.Local.SR);
					if (sr != null)
					{
						srs.Add(sr);
					}
                }

                srs.Sort(MainWindow.compareSRNames);

                foreach (XenModelObject<SR> sr in srs)
                {
                    // Same remove-then-add pattern as for the VM. Separate delegate instances with
                    // the same target and method compare equal, so the removal matches the earlier
                    // addition.
                    sr.Local.PropertyChanged -= new PropertyChangedEventHandler(Local_PropertyChanged);
                    sr.Local.PropertyChanged += new PropertyChangedEventHandler(Local_PropertyChanged);

                    AddSRItem(sr, sr.Server.CanBeSeenFrom(host));
                }
                TheHeaderListBox.SelectedItem = selected;
            }
			else if (XenModelObject is XenModelObject<Pool>)
			{
				// Pool view. It lists every SR that has at least one PBD; the attached flag means
				// fully connected across the pool.
				XenModelObject<Pool> pool = (XenModelObject<Pool>)XenModelObject;

                List<XenModelObject<SR>> srs = new List<XenModelObject<SR>>(pool.Connection.XenModelObjectCollection.SR.Values);
                srs.Sort(MainWindow.compareSRNames);
                foreach (XenModelObject<SR> sr in srs)
                {
                    if (sr == null || sr.Local.PBDs.Count <= 0)
                        continue;
                    AddSRItem(sr, sr.Server.isFullyConnected(sr.Connection));
                }
				TheHeaderListBox.SelectedItem = selected;
            }
            // With no rows the edit group is disabled, since no item would be bound to it.
            GroupBox.Enabled = TheHeaderListBox.Items.Count > 0;
			// Cleared before the direct call below; otherwise the selection handler would return
			// early and the fields would stay bound to the old objects.
			InBuildList = false;

			TheHeaderListBox_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Adds one SR row with cells in the order name, type, size, free, shared, matching the
        /// host and pool columns. The tools SR is left out, and an SR that is not attached gets its
        /// name wrapped in the not-attached text.
        /// </summary>
        private void AddSRItem(XenModelObject<SR> TheSR, bool attached)
        {
            SR tmpSR = TheSR.Local;

            if (tmpSR.name_label == "RennoLio Tools") // Not a real storage device but a VDI containing the XenServer tools
                return;

            string name = attached ? tmpSR.name_label : string.Format(ConnectionErrorMessages.STORAGE_NOT_ATTACHED, tmpSR.name_label);
            string type = tmpSR.type;
            string shared = tmpSR.shared ? ConnectionErrorMessages.YES : ConnectionErrorMessages.NO;
            string totalSize = Util.DiskSizeString(tmpSR.physical_size);
            // Free space is physical size minus utilisation: a 100 GB SR with 40 GB used shows 60
            // GB free.
            string freeSize = Util.DiskSizeString(tmpSR.physical_size - tmpSR.physical_utilisation);

            TheHeaderListBox.AddItem(TheSR, new string[] { name, type, totalSize, freeSize, shared });
        }

        /// <summary>
        /// Fired for local changes on the shown VM or listed SRs. Ignored during a rebuild or
        /// revert, so changes made by that work do not start another rebuild.
        /// </summary>
        void Local_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!InBuildList)
            {
                Program.Invoke(this, new MethodInvoker(BuildList));
            }
		}

        void VBD_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
        }

        /// <summary>
        /// Binds the edit fields to whichever item is now selected. The VM view looks the row up by
        /// index because it runs in virtual mode; the host and pool views use SelectedItem.
        /// </summary>
        private void TheHeaderListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // stop reentry!
            if (InBuildList)
                return;

            object o;

            if (XenModelObject is XenModelObject<VM>)
			{
                int index = TheHeaderListBox.SelectedIndex;
                o = (index == -1) ? null : TheHeaderListBox.Items[index].TheObject;
			}
			else
			{
                o = TheHeaderListBox.SelectedItem;
			}

            // Rebinds only when the selection has really changed, so repeated calls for the same
            // item keep any in-progress edits.
            if (o != _oldSelectedItem)
			{
                if(o != null)
				{
                    if (o is VBDRenderer)
                    {
                        VBDRenderer vbdr = (VBDRenderer)o;

                        XenModelObject<VBD> vbd = vbdr.VBD;
                        XenModelObject<VDI> vdi = vbdr.VDI;

                        // Old bindings are cleared first, because DataBindings.Add throws when a
                        // control property is already bound.
                        NameTextBox.DataBindings.Clear();
                        DescTextBox.DataBindings.Clear();
                        ReadOnlyCheckbox.DataBindings.Clear();
                        SizeTextBox.DataBindings.Clear();
                        trackBar1.DataBindings.Clear();

                        // Placeholder rows have nothing to edit, so their fields are disabled. The
                        // trackbar additionally needs QoS not to be restricted.
                        NameTextBox.Enabled = !vbdr.missing;
                        DescTextBox.Enabled = !vbdr.missing;
                        ReadOnlyCheckbox.Enabled = !vbdr.missing;
                        SizeTextBox.Enabled = !vbdr.missing;
                        trackBar1.Enabled = !QoSRestricted && !vbdr.missing;
                        // When QoS restricted, we can't change the field.
                        // Disabled trackbar, grey labels (to mirror the disabled trackbar), and display XS license restriction tooltip.
                        if (QoSRestricted)
                        {
                            label3.ForeColor = SystemColors.GrayText;
                            label5.ForeColor = SystemColors.GrayText;
                            label6.ForeColor = SystemColors.GrayText;                            
                        }
                        else
                        {
                            label3.ForeColor = SystemColors.ControlText;
                            label5.ForeColor = SystemColors.ControlText;
                            label6.ForeColor = SystemColors.ControlText;
                        }
                        licenseRestrictionTip.Active = QoSRestricted;

                        // A placeholder row empties the fields, shows the not-available size and
                        // disables detach and remove.
                        if (vbdr.missing)
                        {
                            NameTextBox.Clear();
                            DescTextBox.Clear();
                            ReadOnlyCheckbox.Checked = false;
                            SizeTextBox.Text = ConnectionErrorMessages.STORAGE_NA;
                            SizeTextBox.Visible = true;
                            numericUpDownSize.Visible = false;
                            DetachButton.Enabled = false;
                            RemoveDriveButton.Enabled = false;
                        }
                        else
                        {
                            // Binds to the local copies. Edits change Local only, and Apply later
                            // saves the objects whose Changed flag is set.
                            NameTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", vdi.Local, "name_label"));
                            DescTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", vdi.Local, "name_description"));
                            ReadOnlyCheckbox.DataBindings.Add(BindingUtility.CreateBinding("Checked", vbd.Local, "read_only"));
                            SizeTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", vdi.Local, "virtual_size", ConnectionErrorMessages.STORAGEPANEL_GB));
                            trackBar1.DataBindings.Add(BindingUtility.CreateBinding("Value", vbd.Local, "IONice"));

                            // When resize is allowed, the spinner replaces the text box. Its
                            // minimum is the current size in whole GB, truncated by integer
                            // division (about 10.5 GiB gives 10), so the size can only grow from
                            // there.
                            if (vdi.Local.allowed_operations.Contains(vdi_operations.resize))
                            {
                                decimal value = Convert.ToDecimal(vdi.Local.virtual_size / 1024L / 1024L / 1024L);
                                SizeTextBox.Visible = false;
                                numericUpDownSize.Visible = true;
                                // Unhooked while Minimum and Value are set, so loading the current
                                // size does not count as an edit or write back into the VDI.
                                numericUpDownSize.ValueChanged -= numericUpDownSize_ValueChanged;
                                numericUpDownSize.Minimum = value;
                                numericUpDownSize.Value = value;
                                numericUpDownSize.ValueChanged += numericUpDownSize_ValueChanged;
                            }
                            else
                            {
                                SizeTextBox.Visible = true;
                                numericUpDownSize.Visible = false;
                            }

                            // Detach and remove need the VDI to allow destruction and not to be
                            // locked; the delete action locks the VDI while it runs.
                            if (vdi != null && vdi.Local.CanDestroy)
                            {
                                DetachButton.Enabled = !vdi.Locked;
                                RemoveDriveButton.Enabled = !vdi.Locked;
                            }
                            else
                            {
                                DetachButton.Enabled = false;
                                RemoveDriveButton.Enabled = false;
                            }
                        }
                    }
                    else if (o is XenModelObject<SR>)
                    {
                        // SR selected. Name and description are bound to the SR's local copy, and
                        // the size is read-only physical size. Detach depends on IsDetachable, and
                        // the remove button keeps its previous state.
                        XenModelObject<SR> sr = (XenModelObject<SR>)TheHeaderListBox.SelectedItem;
                        NameTextBox.Enabled = true;
                        DescTextBox.Enabled = true;
                        SizeTextBox.Enabled = true;
                        NameTextBox.DataBindings.Clear();
                        NameTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", sr.Local, "name_label"));
                        DescTextBox.DataBindings.Clear();
                        DescTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", sr.Local, "name_description"));
                        SizeTextBox.DataBindings.Clear();
                        SizeTextBox.DataBindings.Add(BindingUtility.CreateBinding("Text", sr.Local, "physical_size", ConnectionErrorMessages.STORAGEPANEL_GB));
                        SizeTextBox.Visible = true;
                        numericUpDownSize.Visible = false;
                        DetachButton.Enabled = sr.Local.IsDetachable(sr.Connection);
                    }
                }
                _oldSelectedItem = o;
            }

            if (TheHeaderListBox.SelectedIndex != -1 && TheHeaderListBox.Items.Count < 0)
            {
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                trackBar1.Value = vbdr.VBD.Local.IONice;
            }
        }

        /// <summary>
        /// Disables Apply and Revert, starts an asynchronous save for each changed object, then
        /// rebuilds at once without waiting for the saves to finish.
        /// </summary>
        private void ApplySettingsButton_Click(object sender, EventArgs e)
		{
            EnableRevertApply(false);

            if (XenModelObject is XenModelObject<VM>)
            {
                foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
                {
                    VBDRenderer vbdr = (VBDRenderer)item.TheObject;

                    // Placeholders have no VBD or VDI and are skipped. A disk's VDI and VBD are
                    // saved together in one action tied to the VM.
                    if (!vbdr.missing && (vbdr.VDI.Local.Changed || vbdr.VBD.Local.Changed)) // do we need to save?
                    {
                        AsyncAction action = new SaveChangesAction(vbdr.VDI.Connection, new IXenModelObject[] { vbdr.VDI, vbdr.VBD });
                        action.VM = (XenModelObject<VM>)XenModelObject;
                        action.RunAsync();
                    }
                }
            }
            else if (XenModelObject is XenModelObject<Host> || XenModelObject is XenModelObject<Pool>)
            {
                foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
                {
                    XenModelObject<SR> sr = (XenModelObject<SR>)item.TheObject;

                    if (sr.Local != null && sr.Local.Changed)
                    {
                        AsyncAction action = new SaveChangesAction(sr.Connection, new IXenModelObject[] { sr });
                        action.RunAsync();
                    }
                }
            }            
            BuildList();
        }

        /// <summary>
        /// For a VM, opens the new-disk wizard on the spare device number unless the row count
        /// equals the VM's VBD limit. For a host or pool, opens the new-SR wizard.
        /// </summary>
        private void MoreDiskButton_Click(object sender, EventArgs e)
        {
            if (_xenModelObject is XenModelObject<VM>)
            {
                if (TheHeaderListBox.Items.Count == ((XenModelObject<VM>)_xenModelObject).Local.MaxVBDsAllowed)
                {
                    MessageBox.Show(FriendlyErrorNames.VBDS_MAX_ALLOWED, FriendlyErrorNames.VBDS_MAX_ALLOWED_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                // One VM wizard per VM is kept, keyed by the VM's server uuid. An existing one is
                // closed and removed so that the Add below does not meet an existing key.
                if (Program.Globals.TheMainWindow.activeVMWizards.ContainsKey(((XenModelObject<VM>)_xenModelObject).Server.uuid))
                {
                    object wiz = Program.Globals.TheMainWindow.activeVMWizards[((XenModelObject<VM>)_xenModelObject).Server.uuid];
                    if (wiz is Form && !((Form)wiz).IsDisposed)
                        ((Form)wiz).Close();

                    Program.Globals.TheMainWindow.activeVMWizards.Remove(((XenModelObject<VM>)_xenModelObject).Server.uuid);
                }

                NewDiskWizard wizard = new NewDiskWizard(
                    _xenModelObject.Connection, (XenModelObject<VM>)_xenModelObject, FindSpareUserdevice());
                Program.Globals.TheMainWindow.activeVMWizards.Add(((XenModelObject<VM>)_xenModelObject).Server.uuid, wizard);
                wizard.Show(Program.Globals.TheMainWindow);
            }
            else
            {
                // The same one-wizard rule applies to pools and hosts, keyed by connection.
                if (Program.Globals.TheMainWindow.activePoolWizards.ContainsKey(_xenModelObject.Connection))
                {
                    object wiz = Program.Globals.TheMainWindow.activePoolWizards[_xenModelObject.Connection];
                    if (wiz is Form && !((Form)wiz).IsDisposed)
                        ((Form)wiz).Close();

                    Program.Globals.TheMainWindow.activePoolWizards.Remove(_xenModelObject.Connection);
                }

                NewSRWizard wizard = new NewSRWizard(_xenModelObject.Connection);
                Program.Globals.TheMainWindow.activePoolWizards.Add(_xenModelObject.Connection, wizard);
                wizard.Show(Program.Globals.TheMainWindow);
            }
        }

        /// <summary>
        /// Uses the same wizard slot as the new-disk wizard, so opening either one closes the other
        /// for the same VM.
        /// </summary>
        private void AttachButton_Click(object sender, EventArgs e)
        {
            Trace.Assert(_xenModelObject is XenModelObject<VM>);

            if (Program.Globals.TheMainWindow.activeVMWizards.ContainsKey(((XenModelObject<VM>)_xenModelObject).Server.uuid))
            {
                object wiz = Program.Globals.TheMainWindow.activeVMWizards[((XenModelObject<VM>)_xenModelObject).Server.uuid];
                if (wiz is Form && !((Form)wiz).IsDisposed)
                    ((Form)wiz).Close();

                Program.Globals.TheMainWindow.activeVMWizards.Remove(((XenModelObject<VM>)_xenModelObject).Server.uuid);
            }

            AttachDiskWizard wizard = new AttachDiskWizard(
                _xenModelObject.Connection, (XenModelObject<VM>)_xenModelObject, FindSpareUserdevice());
            Program.Globals.TheMainWindow.activeVMWizards.Add(((XenModelObject<VM>)_xenModelObject).Server.uuid, wizard);
            wizard.Show(Program.Globals.TheMainWindow);
        }

        /// <summary>
        /// Finds the unused userdevice that would come first (alphabetically) in the list.
        /// </summary>
        /// <returns></returns>
        public int FindSpareUserdevice()
        {
            ForceUserdevicesToIntegers();
            setBootableFlag();

            // boolean list to determine which device numbers are currently in use
            List<bool> device_in_use = new List<bool>();
			foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
			{
                VBDRenderer vbdr = (VBDRenderer)item.TheObject;

                if (vbdr.missing)
                {
                    return vbdr.userdevice;
                }

                markUsed(device_in_use, int.Parse(vbdr.VBD.Local.userdevice));
			}

            // The CD's device is counted so a new disk is never placed on it.
            if (cd_userdevice != int.MaxValue)
                markUsed(device_in_use, cd_userdevice);

            return findFirstUnused(device_in_use);
        }

        /// <summary>
        /// Gives each disk with a non-numeric userdevice the lowest number not taken by the rows
        /// before it in list order. Placeholder rows are not counted.
        /// </summary>
        private void ForceUserdevicesToIntegers()
        {
			List<bool> device_in_use = new List<bool>();
			foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
			{
                VBDRenderer vbdr = (VBDRenderer)item.TheObject;
                if (vbdr.missing)
                    continue;

				int j;
                if (int.TryParse(vbdr.VBD.Local.userdevice, out j))
				{
                    markUsed(device_in_use, j);
					continue;
				}

				int first_unused = findFirstUnused(device_in_use);
                vbdr.VBD.Local.userdevice = first_unused.ToString();
                markUsed(device_in_use, first_unused);
			}
		}

        /// <summary>
        /// Grows the table with false entries up to index i and marks it. For example, i = 3 on an
        /// empty table gives [F, F, F, T].
        /// </summary>
        private void markUsed(List<bool> devices_in_use, int i)
        {
			while (devices_in_use.Count <= i)
			{
				devices_in_use.Add(false);
			}
			devices_in_use[i] = true;
		}

        /// <summary>
        /// Returns the first false index, or Count when none is free: [T, F, T] gives 1, [T, T]
        /// gives 2, and an empty table gives 0.
        /// </summary>
        private int findFirstUnused(List<bool> devices_in_use)
        {
			for (int i = 0; i < devices_in_use.Count; i++)
			{
				if (!devices_in_use[i])
				{
					return i;
				}
			}
			return devices_in_use.Count;
		}

        /// <summary>
        /// Goes through the VBDs, and makes sure that the bootable flag is set only on the one with
        /// userdevice 0.
        /// </summary>
        private void setBootableFlag()
        {
			foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
			{
                VBDRenderer vbdr = (VBDRenderer)item.TheObject;
                if (vbdr.missing)
                    continue;

                vbdr.VBD.Local.bootable = (vbdr.VBD.Local.userdevice == "0");
			}
        }

        /// <summary>
        /// For a VM, confirms and then destroys only the disk's VBD, leaving the VDI. For a host or
        /// pool, confirms and runs a detach action on the selected SR, rebuilding the list when it
        /// completes.
        /// </summary>
        private void DetachButton_Click(object sender, EventArgs e)
        {
            if (XenModelObject is XenModelObject<VM>)
            {
                DialogResult dlgresult = MessageBox.Show(ConnectionErrorMessages.MESSAGEBOX_DETACH_VD, ConnectionErrorMessages.MESSAGEBOX_DETACH_VD_TITLE, MessageBoxButtons.OKCancel);
                if (dlgresult != DialogResult.OK)
                    return;

                int index = TheHeaderListBox.SelectedIndex;
                if (index == -1)
                    return;

                XenModelObject<VM> vm = (XenModelObject<VM>)XenModelObject;
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[index].TheObject;

                string name = String.Format(ConnectionErrorMessages.STORAGEPANEL_DETAIL,
                    vbdr.VDI.Local.name_label, vbdr.SR.Local.name_label);

                // The row object is captured by the delegate, so the action works on the disk
                // selected at click time even if the list is rebuilt before it runs.
                new DelegatedAsyncAction(vbdr.VBD.Connection,
                    String.Format(ConnectionErrorMessages.STORAGEPANEL_DETACHING, name),
                    String.Format(ConnectionErrorMessages.STORAGEPANEL_DETACHED, name),
                    delegate(Session session)
                    {
                        DestroyVBD(session, vm, vbdr.VBD);
                    })
                { VM = vm }.RunAsync();
            }
            else if (XenModelObject is XenModelObject<Host> || XenModelObject is XenModelObject<Pool>)
            {
                DialogResult result = MessageBox.Show(ConnectionErrorMessages.MESSAGEBOX_DETACHSR_CONTINUE, ConnectionErrorMessages.MESSAGEBOX_DETACHSR_CONTINUE_TITLE, MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                    return;

                XenModelObject<SR> sr = (XenModelObject<SR>)TheHeaderListBox.SelectedItem;
                DetachSrAction action = new DetachSrAction(sr.Connection, sr);
                action.Completed += action_Completed;
                action.RunAsync();
            }
        }

        /// <summary>
        /// Completion can arrive off the UI thread. Invoke runs BuildList synchronously on the
        /// control's thread; otherwise it runs directly.
        /// </summary>
        private void action_Completed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(BuildList));
                return;
            }
            this.BuildList();
        }

        /**
         *  Removes the virtual disk.
         *  
         *  Works by finding the vbd and vdi that are associated with the listbox item that is selected,
         *  then unplugging and destroying the vbd and destroying the vdi.
         */
        private void RemoveDriveButton_Click(object sender, EventArgs e)
        {
            if (XenModelObject is XenModelObject<VM>)
            {
                int index = TheHeaderListBox.SelectedIndex;
				if (index == -1)
				{
					return;
				}

				DialogResult result = MessageBox.Show(ConnectionErrorMessages.MESSAGEBOX_DELETE_VD, ConnectionErrorMessages.MESSAGEBOX_DELETE_VD_TITLE, MessageBoxButtons.OKCancel);
				if (result != DialogResult.OK)
				{
					return;
				}

				XenModelObject<VM> vm = (XenModelObject<VM>)XenModelObject;
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[index].TheObject;

                string name = String.Format(ConnectionErrorMessages.STORAGEPANEL_DETAIL,
                    vbdr.VDI.Local.name_label, vbdr.SR.Local.name_label);

                new DelegatedAsyncAction(vbdr.VBD.Connection,
                    String.Format(ConnectionErrorMessages.STORAGEPANEL_DELETING, name),
                    String.Format(ConnectionErrorMessages.STORAGEPANEL_DELETED, name),
                    delegate(Session session)
                    {
                        XenRef<VDI> vdiRef = vbdr.VBD.Local.VDI;
                        XenModelObject<VDI> vdi = vm.Connection.Resolve(vdiRef);
                        if (vdi != null && !vdi.Locked)
                        {
                            vdi.Locked = true;
                            try
                            {
                                // Need to detach before you delete.
                                DestroyVBD(session, vm, vbdr.VBD);
                                VDI.destroy(session, vdiRef.ServerOpaqueRef);
                            }
                            finally
                            {
                                vdi.Locked = false;
                            }
                        }
                    })
                { VM = XenModelObject as XenModelObject<VM> }.RunAsync();
            }
            else if (TheHeaderListBox.SelectedItem is XenModelObject<SR>)
            {
                XenModelObject<SR> sr = (XenModelObject<SR>)TheHeaderListBox.SelectedItem;
                // The reference and name are read on the UI thread before the asynchronous action
                // runs.
                string sr_ref = sr.ServerOpaqueRef;
                string name = sr.Local.name_label;
                new DelegatedAsyncAction(sr.Connection,
                    string.Format(ConnectionErrorMessages.STORAGEPANEL_DELETING_SR, name),
                    string.Format(ConnectionErrorMessages.STORAGEPANEL_DELETED_SR, name),
                    delegate(Session session) { SR.destroy(session, sr_ref); }).RunAsync();
            }
		}

        /// <summary>
        /// Cancels local edits on every real disk, or on every changed SR. InBuildList suppresses
        /// the rebuilds that property-change events would trigger, and a single BuildList follows
        /// at the end.
        /// </summary>
        private void RevertSettingsButton_Click(object sender, EventArgs e)
        {
            InBuildList = true;

            if (XenModelObject is XenModelObject<VM>)
            {
                foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
                {
                    VBDRenderer vbdr = (VBDRenderer)item.TheObject;
                    if (!vbdr.missing)
                    {
                        vbdr.VBD.CancelChanges();
                        vbdr.VDI.CancelChanges();
                    }
                }
            }
            else if (XenModelObject is XenModelObject<Host> || XenModelObject is XenModelObject<Pool>)
            {
                foreach (XenAdmin.Controls.HeaderListBox.Item item in TheHeaderListBox.Items)
                {
                    XenModelObject<SR> sr = (XenModelObject<SR>)item.TheObject;
                    if (sr.Local != null && sr.Local.Changed)
                    {
                        sr.CancelChanges();
                    }
                }
            }
            
            InBuildList = false;

            BuildList();
		}

        /// <summary>
        /// Unplugs first only if the server allows it, with any unplug failure held back. The
        /// destroy is always attempted, and a held unplug failure is rethrown only after the
        /// destroy succeeds. A destroy failure propagates at once.
        /// </summary>
        private static void DestroyVBD(Session session, XenModelObject<VM> vm, XenModelObject<VBD> vbd)
        {
            Exception caught = null;

            bestEffort(ref caught, delegate()
            {
                // do not attempt to run if already unplugged or enabled
                if (vbd.Server.allowed_operations.Contains(vbd_operations.unplug))
                {
                    VBD.unplug(session, vbd.ServerOpaqueRef);
                }
            });

            VBD.destroy(session, vbd.ServerOpaqueRef);

            if (caught != null)
                throw caught;
        }

        /// <summary>
        /// Runs func, logs any exception and keeps only the first one in caught, so later steps
        /// still run.
        /// </summary>
        protected static void bestEffort(ref Exception caught, MethodInvoker func)
        {
            try
            {
                func();
            }
            catch (Exception e)
            {
                log.Error(e, e);
                if (caught == null)
                    caught = e;
            }
        }

        private void EnableRevertApply(bool enabled)
        {
            ApplySettingsButton.Enabled = enabled;
			RevertSettingsButton.Enabled = enabled;
        }

        /// <summary>
        /// Marks the form changed when the object already has unsaved changes or the text differs
        /// from the bound local value. It reads the row at SelectedIndex.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            bool changed = false;

            if (XenModelObject is XenModelObject<VM>)
			{
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                changed = vbdr.VDI != null && (vbdr.VDI.Local.Changed || NameTextBox.Text != vbdr.VDI.Local.name_label);
            }
            else if (XenModelObject is XenModelObject<Host> || XenModelObject is XenModelObject<Pool>)
            {
                XenModelObject<SR> sr = (XenModelObject<SR>)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                changed = (sr.Local.Changed || NameTextBox.Text != sr.Local.name_label);
            }

            EnableRevertApply(changed);
        }

        /// <summary>
        /// Same rule as the name field, applied to the description.
        /// </summary>
        private void DescTextBox_TextChanged(object sender, EventArgs e)
        {
            bool changed = false;

            if (XenModelObject is XenModelObject<VM>)
			{
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                changed = vbdr.VDI != null && (vbdr.VDI.Local.Changed || DescTextBox.Text != vbdr.VDI.Local.name_description);
            }
            else if (XenModelObject is XenModelObject<Host> || XenModelObject is XenModelObject<Pool>)
            {
                XenModelObject<SR> sr = (XenModelObject<SR>)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                changed = (sr.Local.Changed || DescTextBox.Text != sr.Local.name_description);
            }

            EnableRevertApply(changed);
        }

        /// <summary>
        /// The comparison runs before the write, so Apply and Revert reflect whether this move
        /// changed the priority. Refresh redraws the priority column.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        { // Only implemented for VMs
            if (XenModelObject is XenModelObject<VM>)
            {
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                EnableRevertApply(trackBar1.Value != vbdr.VBD.Local.IONice); 
                vbdr.VBD.Local.IONice = trackBar1.Value;
                TheHeaderListBox.Refresh();
            }
        }

        /// <summary>
        /// Compares with the server copy's whole-GB size, then writes bytes into the local copy:
        /// 12.5 becomes 12.5 × 1024³ = 13,421,772,800.
        /// </summary>
        private void numericUpDownSize_ValueChanged(object sender, EventArgs e)
        {
            if (XenModelObject is XenModelObject<VM>)
            {
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                EnableRevertApply(numericUpDownSize.Value != Convert.ToDecimal(vbdr.VDI.Server.virtual_size / 1024L / 1024L / 1024L));
                vbdr.VDI.Local.virtual_size = Convert.ToInt64(numericUpDownSize.Value * 1024 * 1024 * 1024);
                TheHeaderListBox.Refresh();
            }
        }

        /// <summary>
        /// Compares with the server's read_only value. The checkbox binding already writes the
        /// local copy.
        /// </summary>
        private void ReadOnlyCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (XenModelObject is XenModelObject<VM> && TheHeaderListBox.SelectedIndex != -1)
            {
                VBDRenderer vbdr = (VBDRenderer)TheHeaderListBox.Items[TheHeaderListBox.SelectedIndex].TheObject;
                EnableRevertApply(ReadOnlyCheckbox.Checked != vbdr.VBD.Server.read_only);
            }
        }
	}
}
