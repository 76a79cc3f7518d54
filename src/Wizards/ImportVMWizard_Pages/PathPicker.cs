using System;
using System.IO;
using System.Windows.Forms;

namespace XenAdmin.Wizards.ImportVMWizard_Pages
{
    /// <summary>
    /// The import wizard's file page: the path of the exported file, typed or browsed for. Each
    /// change re-checks the path and enables the wizard's Next button only for an existing file.
    /// </summary>
    public partial class PathPicker : UserControl
    {
        private readonly ImportVMWizard wizard;

        public PathPicker(ImportVMWizard wizard, bool importTemplate)
        {
            this.wizard = wizard;
            InitializeComponent();
            hintLabel.Text = importTemplate ? ConnectionErrorMessages.IMPORT_WIZARD_TEMPLATE_HINT_TEXT : ConnectionErrorMessages.IMPORT_WIZARD_VM_HINT_TEXT;
        }

        public string Path
        {
            get { return PathTextBox.Text.Trim(); }
        }

        /// <summary>
        /// True when the path names an existing file.
        /// </summary>
        public bool ValidPath()
        {
            return Path != "" && File.Exists(Path);
        }

        #region Control event handlers

        private void PathTextBox_TextChanged(object sender, EventArgs e)
        {
            wizard.buttonNext.Enabled = ValidPath();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ConnectionErrorMessages.PATHPICKER_FILETYPE;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    PathTextBox.Text = dialog.FileName;
            }
        }

        #endregion
    }
}
