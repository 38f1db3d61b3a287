/*
 * Edits a CompressOutput through read-only radio-style check boxes and a file name box. Deploy
 * loads the stored settings into these controls, refreshes which controls are enabled, then gives
 * the same CompressOutput to the nested compression level editor and deploys it. AcceptChanges
 * writes the controls back and then lets the nested editor save. Each click handler sets its own
 * pair of mutually exclusive boxes and then calls CompressOutputCheck, which updates the enabled
 * states.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using Zaltenor.Forms;
using System.IO;

namespace Zaltenor.Export.Controls
{
    public partial class ExportCompressControl : UserControl, INotifiedControl
    {
        public ExportCompressControl()
        {
            InitializeComponent();
        }
        #region EXTERNAL PROPERIES AND METHODS PROPERTIES
        /// <summary>
        /// Starts as a new instance, so Deploy has settings to read even if the property is never
        /// assigned.
        /// </summary>
        CompressOutput _data = new CompressOutput();
        public CompressOutput CompressOutput
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Always reports false and ignores anything assigned to it.
        /// </summary>
        public bool TrackChanges { get { return false; } set { } }
        public void Deploy()
        {
            CompressOutputLoad();
            CompressOutputCheck();
            // Load and Check run first, so this control shows the stored method before the nested
            // editor receives the same settings object.
            compressionLevel.CompressOutput = CompressOutput;
            compressionLevel.Deploy();
        }
        public void AcceptChanges()
        {
            // This control's fields are written before the nested editor accepts its own changes.
            CompressOutputSave();
            compressionLevel.AcceptChanges();
        }
        public void RejectChanges()
        {

        }
        public void Help()
        {
        }
        public void DEBUG()
        {
        }
        #endregion
        bool partially_disabled = false;
        void FireEvent()
        {
        }

        /// <summary>
        /// Replays the click handlers with null arguments, so boxes and enabled states end up as if
        /// the user had clicked. For example, AllInOneArchive with OverwriteExistedFiles false
        /// selects compress-all and append. Any other method throws IndexOutOfRangeException.
        /// </summary>
        void CompressOutputLoad()
        {
            _askforoverwrite_co.Checked = CompressOutput.AskForOverwrite;
            _archfilename_co.Text = CompressOutput.PredefinedFileName;
            if (CompressOutput.CompressMethod == CompressZipMethod.InSeparatedArchive)
            {
                _selcompresseachsepareted_co_Click(null, null);
            }
            else
                if (CompressOutput.CompressMethod == CompressZipMethod.AllInOneArchive)
                {
                    if (CompressOutput.OverwriteExistedFiles == true)
                    {
                        _compressall_co_Click(null, null);
                        _seloverwrite_co_Click(null, null);
                    }
                    else
                    {
                        _compressall_co_Click(null, null);
                        _selappenditems_co_Click(null, null);
                    }
                }
                else
                    throw new IndexOutOfRangeException("wrong compression method");


        }
        void CompressOutputSave()
        {
            CompressOutput.AskForOverwrite = _askforoverwrite_co.Checked;
            // The individual radio takes priority. Otherwise a non-empty name means one shared
            // archive, and an empty name falls back to separate archives and stores the empty
            // text.
            if (_selcompresseachsepareted_co.Checked == true)
            {
                CompressOutput.CompressMethod = CompressZipMethod.InSeparatedArchive;
            }
            else
                if (_archfilename_co.Text != "")
                {
                    CompressOutput.CompressMethod = CompressZipMethod.AllInOneArchive;
                    // First pass: invalid path characters plus '*' are handed to ValidateName with
                    // '_' as the replacement, across the whole path.
                    string s = new string(Path.GetInvalidPathChars());
                    s = s + '*';
                    CompressOutput.PredefinedFileName =
                        ExportProfileHelper.ValidateName(_archfilename_co.Text, s.ToCharArray(), '_');
                    try
                    {
                        // Second pass: only the file name part is checked against invalid
                        // file-name characters, and it is rejoined to its directory.
                        s = new string(Path.GetInvalidFileNameChars());
                        CompressOutput.PredefinedFileName =
                                        Path.Combine(Path.GetDirectoryName(CompressOutput.PredefinedFileName),
                            ExportProfileHelper.ValidateName(Path.GetFileName(CompressOutput.PredefinedFileName), s.ToCharArray(), '_')
                            );
                    }
                    catch (Exception) { }
                }
                else
                {
                    CompressOutput.PredefinedFileName = _archfilename_co.Text;
                    CompressOutput.CompressMethod = CompressZipMethod.InSeparatedArchive;
                }
            // Saved from the radio state even when separate archives were chosen.
            CompressOutput.OverwriteExistedFiles = _seloverwrite_co.Checked;
        }
        void CompressOutputCheck()
        {
            // Example: with compress-all enabled and checked, the append and overwrite radios are
            // enabled, and ask-for-overwrite is enabled only while overwrite is checked. Choosing
            // individual compression disables all of these controls.
            _selappenditems_co.Enabled = _compressall_co.Enabled && _compressall_co.Checked;
            _seloverwrite_co.Enabled = _compressall_co.Enabled && _compressall_co.Checked;
            if (partially_disabled == false)
            {
                _archfilename_co.Enabled = _compressall_co.Enabled && _compressall_co.Checked;
                _btbrowse_co.Enabled = _archfilename_co.Enabled;
                _askforoverwrite_co.Enabled = _seloverwrite_co.Enabled && _seloverwrite_co.Checked;
                FireEvent();
            }
            FireEvent();
        }

        void _selcompresseachsepareted_co_Click(object sender, EventArgs e)
        {
            _selcompresseachsepareted_co.Checked = true;
            _compressall_co.Checked = false;
            CompressOutputCheck();
        }

        void _compressall_co_Click(object sender, EventArgs e)
        {
            _compressall_co.Checked = true;
            _selcompresseachsepareted_co.Checked = false;
            CompressOutputCheck();
        }

        void _selappenditems_co_Click(object sender, EventArgs e)
        {
            _selappenditems_co.Checked = true;
            _seloverwrite_co.Checked = false;
            CompressOutputCheck();
        }

        void _seloverwrite_co_Click(object sender, EventArgs e)
        {
            _seloverwrite_co.Checked = true;
            _selappenditems_co.Checked = false;
            CompressOutputCheck();
        }

        void _btbrowse_co_Click(object sender, EventArgs e)
        {
            SaveFileDialog o = new SaveFileDialog();
            o.Title = "Select archive file name";
            o.Filter = "Zip files (*.zip)|*.zip|All files (*.*)|*.*";
            // Only OK replaces the name text, and nothing is stored until AcceptChanges.
            if (DialogResult.OK == o.ShowDialog())
            {
                _archfilename_co.Text = o.FileName;
            }
        }
    }
}
