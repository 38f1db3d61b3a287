/*
 * Lets the user choose between being prompted for the export root folder and using a predefined
 * folder, and copies that choice to and from an OutputFolder object. The host assigns
 * OutputFolder, calls Deploy to fill the controls from it, and calls AcceptChanges to write the
 * controls back into the same object. The two radio-style check boxes are read-only, so the click
 * handlers set both Checked states themselves and then call OutputFolderCheck. OutputFolderCheck
 * enables the path box and the Browse button only for the predefined option, unless
 * partially_disabled is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Zaltenor.Forms;
using System.IO;
using DevExpress.XtraEditors;

namespace Zaltenor.Export.Controls
{
    public partial class ExportFolderNameControl : UserControl, INotifiedControl
    { 
        public ExportFolderNameControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Load and save both go through this object, so a replacement must be assigned before
        /// Deploy. If it is replaced after Deploy, AcceptChanges writes into the new object.
        /// </summary>
        private OutputFolder _data = new OutputFolder();


        public OutputFolder OutputFolder
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Always reports false, and any value assigned is ignored.
        /// </summary>
        public bool TrackChanges { get { return false;  } set { } }

        #endregion

        #region INotifiedControl Members

        /// <summary>
        /// Load already ends in OutputFolderCheck through the click handlers, so the last call
        /// repeats that enable pass.
        /// </summary>
        public void Deploy()
        {
            OutputFolderPrepare();
            OutputFolderLoad();
            OutputFolderCheck();
        }

        public void AcceptChanges()
        {
            OutputFolderSave();
        }

        public void RejectChanges()
        {
        }

        public void Help()
        {
        }

        /// <summary>
        /// Debugging
        /// </summary>
        public void DEBUG()
        {
        }


        #endregion

        #region Privates

        private void OutputFolderPrepare()
        {

        }

        /// <summary>
        /// While this is true, OutputFolderCheck leaves the enable state alone, so the controls
        /// stay disabled whatever is selected.
        /// </summary>
        private bool partially_disabled = false;

        /// <summary>
        /// When the flag is false, the check boxes are enabled again, and OutputFolderCheck then
        /// disables the path box and Browse button if the prompt option is selected.
        /// </summary>
        private void EventArchiveSpecifiedHandler(bool ArchiveSpecfied)
        {
            _askfolder_of.Enabled = !ArchiveSpecfied;
            _userfolder_of.Enabled = !ArchiveSpecfied;

            _folder_of.Enabled = !ArchiveSpecfied;
            btbrowse_of.Enabled = !ArchiveSpecfied;

            partially_disabled = ArchiveSpecfied;
            OutputFolderCheck();
        }

        private void OutputFolderLoad()
        {
            _folder_of.Text = OutputFolder.PredefinedFolder;

            // Every value other than Ask selects the predefined option. The handlers ignore both
            // of their arguments, so passing null is harmless.
            if (OutputFolder.OutputFolderSelected == OutputFolderSelect.Ask)
            {
                _askfolder_of_checked(null, null);
            }
            else
            {
                _userfolder_of_checked(null, null);
            }
        }

        private void OutputFolderSave()
        {
            if (_askfolder_of.Checked)
            {
                OutputFolder.OutputFolderSelected = OutputFolderSelect.Ask;
            }
            else
            {
                OutputFolder.OutputFolderSelected = OutputFolderSelect.Predefined;
            }

            // An empty path always saves as Ask, even if the predefined option was selected.
            if (_folder_of.Text != "")
            {
                // The platform's invalid path characters and '*' are passed to ValidateName
                // together with '_'.
                string invalidpath = new string(Path.GetInvalidPathChars());
                invalidpath = invalidpath + '*';

                var validatedname = ExportProfileHelper.ValidateName(_folder_of.Text, invalidpath.ToCharArray(), '_');
                OutputFolder.PredefinedFolder = validatedname;
            }
            else
            {
                OutputFolder.PredefinedFolder = _folder_of.Text;
                OutputFolder.OutputFolderSelected = OutputFolderSelect.Ask;
            }
            
        }

        private void OutputFolderCheck()
        {
            if (!partially_disabled)
            {
                btbrowse_of.Enabled = _userfolder_of.Checked;
                _folder_of.Enabled = _userfolder_of.Checked;
            }
        }
        #endregion

        private void _userfolder_of_checked(object sender, EventArgs e)
        {
            _userfolder_of.Checked = true;
            _askfolder_of.Checked = false;
            OutputFolderCheck();
        }

        private void _askfolder_of_checked(object sender, EventArgs e)
        {
            _askfolder_of.Checked = true;
            _userfolder_of.Checked = false;
            OutputFolderCheck();
        }

        private void btbrowse_of_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "Select base folder for export";

            if (DialogResult.OK == folderDialog.ShowDialog())
            {
                try
                {
                    _folder_of.Text = folderDialog.SelectedPath;
                }
                catch (NotSupportedException)
                {
                    _folder_of.Text = "";
                }
            }
        }

    }
}
