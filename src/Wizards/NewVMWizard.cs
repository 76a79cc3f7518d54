/*
 * Drives a multi-step form that builds a new VM from a server-side template. The constructor
 * copies the connection's cached templates, ISO images, storage repositories, networks and host
 * limits into lists whose order matches the controls, so a selected index reads straight back into
 * a list. Choosing a template rebuilds the disk and interface rows and keys their controls by
 * device. FinishWizard walks those keyed controls, turning sizes back into bytes and indices back
 * into objects. UpdateButtons is re-run after every change that can alter whether a page is
 * complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XenAdmin.Actions;
using XenAdmin.Help;
using XenAdmin.Model;
using XenAdmin.Network;
using XenAdmin.Wizards.NewVMWizard_Pages;
using XenAPI;

namespace XenAdmin.Wizards
{
    using Network = XenAPI.Network;

    /// <summary>
    /// Creates a VM from a template: template and install ISO, name, home server, VCPUs and
    /// memory, the template's disks and interfaces; Finish creates and starts it through a
    /// CreateVMAction. Finish is available on every page once a template and a name are given.
    /// </summary>
    public partial class NewVMWizard : XenWizardBase
    {
        /// <summary>
        /// Sizes are bytes in the model but MB or GB in the controls; e.g. 2 GB is 2 * 1024 * 1024
        /// * 1024 = 2147483648 bytes.
        /// </summary>
        private const long MB = 1024 * 1024;
        private const long GB = 1024 * MB;

        /// <summary>
        /// The open wizard; null again once it has closed.
        /// </summary>
        public static NewVMWizard TheVMWizard;

        /// <summary>
        /// Set at the end of the constructor to the inherited wizardProgress.
        /// </summary>
        public WizardProgress2<XenTabPage> _wizardProgress;

        private readonly XenConnection connection;
        private readonly AffinityPicker affinityPicker;

        // In the order of TemplatesListBox, IsoComboBox and the SR and network combo boxes.
        private readonly List<XenModelObject<VM>> templates;
        /// <summary>
        /// isos holds only VDIs on ISO SRs, and srs holds every other SR, which are the only SRs
        /// offered for disks.
        /// </summary>
        private readonly List<XenModelObject<VDI>> isos;
        private readonly List<XenModelObject<SR>> srs;
        private readonly List<XenModelObject<Network>> networks;

        // One row per disk and per interface of the chosen template, keyed by userdevice / device.
        private readonly Dictionary<string, NumericUpDown> diskSizes = new Dictionary<string, NumericUpDown>();
        private readonly Dictionary<string, ComboBox> diskSrs = new Dictionary<string, ComboBox>();
        private readonly Dictionary<string, ComboBox> vifNetworks = new Dictionary<string, ComboBox>();

        /// <param name="xenModelObject">The host the VM is to start on, or the pool.</param>
        public NewVMWizard(XenConnection connection, IXenModelObject xenModelObject)
            : base(connection, xenModelObject)
        {
            this.connection = connection;
            TheVMWizard = this;
            InitializeComponent();

            XenModelObjectCollection c = connection.XenModelObjectCollection;
            // Sorted before the list box is filled, so an item's index is its position in
            // templates, which Template relies on.
            templates = c.VM.Values.Where(vm => vm.Server.is_a_template).ToList();
            templates.Sort(MainWindow.compareVMNames);
            foreach (XenModelObject<VM> template in templates)
                TemplatesListBox.Items.Add(template.Server.name_label);

            // A VDI counts as an ISO only when its SR is in the cache with content type iso;
            // sorting by name keeps the list and the combo box aligned.
            isos = c.VDI.Values.Where(vdi => IsIsoSr(c.SR, vdi.Server.SR)).OrderBy(vdi => vdi.Server.name_label).ToList();
            foreach (XenModelObject<VDI> iso in isos)
                IsoComboBox.Items.Add(iso.Server.name_label);
            // With no ISO to offer, the empty-CD option is picked, so TemplatePageDone does not
            // wait for an ISO that cannot be chosen.
            if (isos.Count > 0)
                IsoComboBox.SelectedIndex = 0;
            else
                EmptyCdRadioButton.Checked = true;

            srs = c.SR.Values.Where(sr => sr.Server.content_type != "iso").ToList();
            srs.Sort(MainWindow.compareSRNames);
            networks = c.Network.Values.OrderBy(n => n.Server.name_label).ToList();

            // The largest CPU count of any host caps VCPUs; with no hosts DefaultIfEmpty gives 1,
            // and Math.Max keeps the cap at least 1.
            long cpus = c.Host.Values.Select(h => (long)h.Server.host_CPUs.Count).DefaultIfEmpty(1).Max();
            VcpusUpDown.Maximum = Math.Max(1, cpus);
            // memory_total is in bytes, so a host with 17179869184 bytes allows 16384 MB; with no
            // hosts, or only hosts below the up-down's minimum, the maximum stays at that minimum.
            long memory = c.Host_metrics.Values.Select(m => m.Server.memory_total).DefaultIfEmpty(0).Max();
            MemoryUpDown.Maximum = Math.Max(MemoryUpDown.Minimum, memory / MB);

            affinityPicker = new AffinityPicker(connection);
            xenTabPageLocation.Controls.Add(affinityPicker);
            affinityPicker.Dock = DockStyle.Fill;
            // Only a host preselects where the VM starts; any other object leaves Affinity
            // untouched.
            if (xenModelObject is XenModelObject<Host>)
                affinityPicker.Affinity = (XenModelObject<Host>)xenModelObject;

            // Next walks the pages in the order added here, and UpdateButtons compares the current
            // page against them.
            wizardProgress.Steps.Add(xenTabPageSelectOS);
            wizardProgress.Steps.Add(xenTabPageVMName);
            wizardProgress.Steps.Add(xenTabPageLocation);
            wizardProgress.Steps.Add(xenTabPageCpuMemory);
            wizardProgress.Steps.Add(xenTabPageDisks);
            wizardProgress.Steps.Add(xenTabPageInterfaces);
            wizardProgress.Steps.Add(xenTabPageComplete);
            wizardProgress.CurrentStep = 0;
            _wizardProgress = wizardProgress;

            Text = ConnectionErrorMessages.NEW_VM_WIZARD;
            // Selecting the first template comes last because the selection-changed handler runs
            // LoadTemplate, which reads srs, networks and the up-down limits set above.
            if (templates.Count > 0)
                TemplatesListBox.SelectedIndex = 0;
            // Still needed when there are no templates: no selection change happens then, and Next
            // must be disabled because the first page cannot be completed.
            UpdateButtons();
        }

        private static bool IsIsoSr(XenModelObjectDictionary<SR> srs, XenRef<SR> r)
        {
            XenModelObject<SR> sr;
            // TryGetValue skips VDIs whose SR reference is not in the cache, instead of failing on
            // the lookup.
            return srs.TryGetValue(r, out sr) && sr.Server.content_type == "iso";
        }

        private XenModelObject<VM> Template
        {
            get { return TemplatesListBox.SelectedIndex < 0 ? null : templates[TemplatesListBox.SelectedIndex]; }
        }

        /// <summary>
        /// The chosen ISO, or null for an empty CD drive.
        /// </summary>
        private XenModelObject<VDI> Iso
        {
            get { return ISOImageRadioButton.Checked && IsoComboBox.SelectedIndex >= 0 ? isos[IsoComboBox.SelectedIndex] : null; }
        }

        private bool TemplatePageDone
        {
            // An empty CD drive needs nothing more; the ISO option also needs a selected ISO.
            get { return Template != null && (!ISOImageRadioButton.Checked || Iso != null); }
        }

        private bool NamePageDone
        {
            // Trimming means a name of only spaces does not count, matching the trimmed name
            // FinishWizard passes on.
            get { return VmNameTextBox.Text.Trim().Length > 0; }
        }

        /// <summary>
        /// Next needs the current page filled in; Finish needs a template and a name.
        /// </summary>
        private void UpdateButtons()
        {
            XenTabPage page = wizardProgress.CurrentStepTabPage;
            // Pages other than the first two have nothing required, so pageDone is true on them.
            bool pageDone = page == xenTabPageSelectOS ? TemplatePageDone : page != xenTabPageVMName || NamePageDone;
            buttonNext.Enabled = !wizardProgress.IsLastStep && pageDone;
            buttonFinish.Enabled = TemplatePageDone && NamePageDone;
        }

        /// <summary>
        /// The chosen template's VCPUs, memory, disks and interfaces become the later pages'
        /// starting values.
        /// </summary>
        private void LoadTemplate()
        {
            XenModelObject<VM> template = Template;
            // Every row and keyed control is dropped first, so switching templates never leaves a
            // previous template's disks or interfaces behind; with no template the pages stay
            // empty.
            DisksPanel.Controls.Clear();
            InterfacesPanel.Controls.Clear();
            diskSizes.Clear();
            diskSrs.Clear();
            vifNetworks.Clear();
            if (template == null)
                return;

            // Template values are clamped into range because setting Value outside
            // Minimum..Maximum throws; e.g. a template asking 8 VCPUs on hosts with 4 CPUs shows
            // 4.
            VcpusUpDown.Value = Math.Max(VcpusUpDown.Minimum, Math.Min(VcpusUpDown.Maximum, template.Server.VCPUs_at_startup));
            // memory_dynamic_max is in bytes; 2147483648 becomes 2048 MB before clamping.
            MemoryUpDown.Value = Math.Max(MemoryUpDown.Minimum, Math.Min(MemoryUpDown.Maximum, template.Server.memory_dynamic_max / MB));

            foreach (XenModelObject<VBD> vbd in connection.ResolveAll(template.Server.VBDs))
            {
                XenModelObject<VDI> vdi = connection.Resolve(vbd.Server.VDI);
                // Only disk VBDs whose VDI resolves get a row, so other drive types and drives
                // without a VDI are left out.
                if (vbd.Server.type != vbd_type.Disk || vdi == null)
                    continue;
                NumericUpDown size = new NumericUpDown();
                size.DecimalPlaces = 1;
                // The template's size in GB is the floor, so a disk can only grow; e.g.
                // 10737418240 bytes gives 10, and 1.5 GB shows as 1.5 with one decimal place.
                size.Minimum = (decimal)vdi.Server.virtual_size / GB;
                // The limit is 2048 GB unless the template disk is already larger, in which case
                // its size cannot be changed.
                size.Maximum = Math.Max(size.Minimum, 2048);
                size.Value = size.Minimum;
                // Preselects the SR the template disk is on, matched by opaque reference.
                ComboBox sr = NewComboBox(srs.Select(s => s.Server.name_label), srs.FindIndex(s => s.ServerOpaqueRef == vdi.Server.SR.ServerOpaqueRef));
                AddRow(DisksPanel, vdi.Server.name_label, size, sr);
                // Keyed by userdevice so FinishWizard can pair each size with its SR box; a
                // repeated userdevice keeps only the last row's controls.
                diskSizes[vbd.Server.userdevice] = size;
                diskSrs[vbd.Server.userdevice] = sr;
            }

            foreach (XenModelObject<VIF> vif in connection.ResolveAll(template.Server.VIFs))
            {
                // Preselects the network the template interface is on.
                ComboBox network = NewComboBox(networks.Select(n => n.Server.name_label), networks.FindIndex(n => n.ServerOpaqueRef == vif.Server.network.ServerOpaqueRef));
                AddRow(InterfacesPanel, ConnectionErrorMessages.NETWORKPANEL_NIC + " " + vif.Server.device, null, network);
                vifNetworks[vif.Server.device] = network;
            }
        }

        private static ComboBox NewComboBox(IEnumerable<string> items, int selected)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Items.AddRange(items.ToArray());
            // Falls back to the first item when the wanted one is not found, and to no selection
            // only when the list is empty.
            box.SelectedIndex = selected >= 0 ? selected : box.Items.Count > 0 ? 0 : -1;
            return box;
        }

        /// <summary>
        /// A row of a label, an optional size box and a combo box under the panel's last row.
        /// </summary>
        private static void AddRow(Panel panel, string text, NumericUpDown size, ComboBox box)
        {
            // Every row adds exactly three controls, which is why a hidden up-down is added when
            // no size is given; e.g. with two rows present Count is 6 and the next row starts at 4
            // + 2 * 30 = 64.
            int top = 4 + panel.Controls.Count / 3 * 30;
            Label label = new Label();
            label.AutoEllipsis = true;
            label.SetBounds(4, top + 3, 200, 20);
            label.Text = text;
            if (size == null)
                size = new NumericUpDown { Visible = false };
            size.SetBounds(210, top, 80, 20);
            box.SetBounds(300, top, 150, 21);
            panel.Controls.AddRange(new Control[] { label, size, box });
        }

        protected override void WizardProgress_EnteringStep(object sender, EventArgs e)
        {
            base.WizardProgress_EnteringStep(sender, e);
            UpdateButtons();
            FocusFirstControl(wizardProgress.CurrentStepTabPage.Controls);
            // On the last step Finish takes focus instead of the page's first control, when it can
            // be focused.
            if (wizardProgress.IsLastStep && buttonFinish.CanFocus)
                buttonFinish.Focus();
        }

        /// <summary>
        /// Starts the action that creates and starts the VM, then closes.
        /// </summary>
        protected override void FinishWizard()
        {
            // Each template disk becomes a new local VDI record carrying only a description, size
            // and SR, keyed by the template's userdevice.
            Dictionary<string, XenModelObject<VDI>> disks = new Dictionary<string, XenModelObject<VDI>>();
            foreach (string userdevice in diskSizes.Keys)
            {
                XenModelObject<VDI> disk = new XenModelObject<VDI>(connection);
                disk.Local.name_description = ConnectionErrorMessages.NEWVM_VDI_DESC;
                // Back to bytes: 10.5 GB gives 11274289152.
                disk.Local.virtual_size = (long)(diskSizes[userdevice].Value * GB);
                // The combo box index reads into srs because its items were added in srs order.
                disk.Local.SR = new XenRef<SR>(srs[diskSrs[userdevice].SelectedIndex]);
                disks[userdevice] = disk;
            }
            Dictionary<string, XenModelObject<Network>> vifs = new Dictionary<string, XenModelObject<Network>>();
            foreach (string device in vifNetworks.Keys)
                vifs[device] = networks[vifNetworks[device].SelectedIndex];

            // The name is trimmed as in NamePageDone, and memory goes from MB back to bytes.
            new CreateVMAction(connection, Template, VmNameTextBox.Text.Trim(), DescriptionTextBox.Text,
                affinityPicker.Affinity, (long)VcpusUpDown.Value, (long)MemoryUpDown.Value * MB, disks, vifs, Iso).RunAsync();

            base.FinishWizard();
        }

        #region Control event handlers

        /// <summary>
        /// What clicking Next does.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            // Checking Enabled applies the same rule as UpdateButtons, so a click while the button
            // is disabled does nothing.
            if (buttonNext.Enabled)
                wizardProgress.CurrentStep++;
        }

        /// <summary>
        /// What clicking Finish does; it is allowed on any page once the wizard can finish.
        /// </summary>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            if (buttonFinish.Enabled)
                FinishWizard();
        }

        private void TemplatesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadTemplate runs first so the buttons are judged against the new template.
            LoadTemplate();
            UpdateButtons();
        }

        private void InstallSource_Changed(object sender, EventArgs e)
        {
            // The combo box is usable only while the ISO option is checked.
            IsoComboBox.Enabled = ISOImageRadioButton.Checked;
            UpdateButtons();
        }

        private void VmNameTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void NewVMWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.Launch("NewVMWizard");
            // Handled keeps the request from passing on to parent controls once the help page is
            // opened.
            hlpevent.Handled = true;
        }

        private void XSHelpButton_Click(object sender, EventArgs e)
        {
            HelpManager.Launch("NewVMWizard");
        }

        private void NewVMWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            TheVMWizard = null;
        }

        #endregion
    }
}
