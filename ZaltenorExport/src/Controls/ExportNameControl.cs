/*
 * Edits an ExportName setting: either ask for a file name, or use a predefined file with a rule
 * for files that already exist, which is overwrite or add a numeric suffix. Deploy reads the
 * ExportName into the controls, and AcceptChanges writes them back. The radio-style boxes are
 * read-only and sit in separate radio groups, so each click handler sets both boxes of its pair.
 * Each handler then calls CheckControlsEnable, which enables the file path controls only for the
 * predefined option.
 */
using System;
using System.Windows.Forms;


using Zaltenor.Forms;



namespace Zaltenor.Export.Controls
{
    public partial class ExportNameControl : UserControl, INotifiedControl
    {
        public ExportNameControl()
        {
            InitializeComponent();
        }


        #region Properties

        private ExportName _data = new ExportName();


        /// <summary>
        /// Assign this before Deploy, because ExportNameLoad reads it and ExportNameSave writes
        /// into whatever object it holds at that time.
        /// </summary>
        public ExportName ExportName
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

        public void Deploy()
        {
            ExportNamePrepare();
            ExportNameLoad();
            CheckControlsEnable(); 
        }

        public void AcceptChanges()
        {
            ExportNameSave();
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


        #region Private Methods

        private void ExportNamePrepare()
        {
        }

        private void ExportNameLoad()
        {
            _sel_askname.Checked = ExportName.ExportNameEmptySelection == ExportNameEmptySelection.AskName;
            _sel_predefined.Checked = !_sel_askname.Checked;

            _filename_co.Text = ExportName.SingleFileName;

            _askforoverwrite_co.Checked = ExportName.SingleFileAskOverWrite;
            // Every action other than OverWrite is shown as the suffix option.
            if (ExportName.SingleFileAction == ActionForExistedFiles.OverWrite)
            {
                _seloverwrite_co.Checked = true;
                _selrename_co.Checked = false;
            }
            else
            {
                _seloverwrite_co.Checked = false;
                _selrename_co.Checked = true;

            }
            // The append option is never selected, and the designer creates it disabled.
            _selappenditems_co.Checked = false;

            CheckControlsEnable();
        }

        private void ExportNameSave()
        {
            if (_sel_askname.Checked)
            {
                ExportName.ExportNameEmptySelection = ExportNameEmptySelection.AskName;
            }
            else
            {
                ExportName.ExportNameEmptySelection = ExportNameEmptySelection.FillPredeffinedWithIndex;
            }
            ExportName.SingleFileName = _filename_co.Text;

            ExportName.SingleFileAskOverWrite = _askforoverwrite_co.Checked;
            // An unchecked overwrite box saves as RenameWithNumertricSuffix, which matches how
            // Load shows every other action.
            ExportName.SingleFileAction = _seloverwrite_co.Checked ? ActionForExistedFiles.OverWrite : ActionForExistedFiles.RenameWithNumertricSuffix;
        }

        private void CheckControlsEnable()
        {
            _filename_co.Enabled = _sel_predefined.Checked;
            _btbrowse_co.Enabled = _sel_predefined.Checked;
            _groupFileExists.Enabled = _sel_predefined.Checked;

            // Ask for overwrite only applies to the overwrite choice. If the whole group is
            // disabled, this box is disabled along with it.
            _askforoverwrite_co.Enabled = _seloverwrite_co.Checked;
        }

        #endregion

        private void _sel_askname_Click(object sender, EventArgs e)
        {
            _sel_askname.Checked = true;
            _sel_predefined.Checked = false;
            CheckControlsEnable(); 
        }

        private void _sel_predefined_Click(object sender, EventArgs e)
        {
            _sel_predefined.Checked = true;
            _sel_askname.Checked = false;
            CheckControlsEnable();
        }

        private void _btbrowse_co_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // This reads the last saved setting, not the current check box, so an unsaved change
            // to that box does not affect this dialog.
            saveFileDialog.OverwritePrompt = ExportName.SingleFileAskOverWrite;
            saveFileDialog.FileName = _filename_co.Text;
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                _filename_co.Text = saveFileDialog.FileName;
            }
        }

        private void _seloverwrite_co_Click(object sender, EventArgs e)
        {
            _seloverwrite_co.Checked = true;
            _selrename_co.Checked = false;
            CheckControlsEnable();

        }

        private void _selrename_co_Click(object sender, EventArgs e)
        {
            _seloverwrite_co.Checked = false;
            _selrename_co.Checked = true;
            CheckControlsEnable();
        }

    }
}
