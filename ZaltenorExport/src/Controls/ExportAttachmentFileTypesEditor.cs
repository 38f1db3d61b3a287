/*
 * Keeps attachment filters in a list box as display strings of the form name(pattern) and converts
 * them to and from a string dictionary. FillDataList loads a dictionary into the list, the Add,
 * Update and Delete buttons edit entries using the two text boxes, and clicking an entry copies
 * its parts back into those boxes. GetAttachmentFileTypesDictionary splits each entry again
 * through ExportHelper to rebuild the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zaltenor.Toys;

namespace Zaltenor.Export.Controls
{
    public partial class ExportAttachmentFileTypesEditor : Zaltenor.Forms.BaseControl
    {
        /// <summary>
        /// Splits list entries back into name and pattern, both for
        /// GetAttachmentFileTypesDictionary and for UpdateSelectedFilter.
        /// </summary>
        ExportHelper exportHelper = new ExportHelper();

        public ExportAttachmentFileTypesEditor()
        {
            InitializeComponent();
        }

        public SerializableDictionary<string, string> GetAttachmentFileTypesDictionary()
        {
            SerializableDictionary<string, string> ret = new SerializableDictionary<string, string>();

            for(int i = 0; i < listBoxFilters.Items.Count; i++)
            {
                string filter = listBoxFilters.Items[i] as string;

                string filtername = exportHelper.GetAttachmentFilterName(filter);
                string filtervalue = exportHelper.GetAttachmentFilterValue(filter);

                ret[filtername] = filtervalue;
            }

            return ret;
        }

        public void FillDataList(SerializableDictionary<string, string> list)
        {
            // Clearing first makes the call replace the current entries rather than append to
            // them.
            listBoxFilters.Items.Clear();

            foreach(KeyValuePair<string, string> kvp in list)
            {
                // Uses the same name(pattern) format the buttons build, so loaded and typed
                // entries are split the same way.
                listBoxFilters.Items.Add(String.Format("{0}({1})", kvp.Key, kvp.Value));
            }
        }

        private void buttonAddFilter_Click(object sender, EventArgs e)
        {
            string filter = String.Format("{0}({1})", teFilterName.Text, teFilterPattern.Text);

            // Compares the whole formatted string, so the same name with a different pattern is
            // still added.
            if(listBoxFilters.Items.Contains(filter))
            {
                NotifyBox.ShowWarning(Localizer.ExportAttachmentFileTypesEditor_FilterAlreadyExists);
                return;
            }

            listBoxFilters.Items.Add(filter);
        }

        private void buttonUpdateFilter_Click(object sender, EventArgs e)
        {
            int index = listBoxFilters.SelectedIndex;
            string filter = String.Format("{0}({1})", teFilterName.Text, teFilterPattern.Text);

            // With nothing selected the update is dropped; unlike Add, it replaces the entry
            // without a duplicate check.
            if(index < 0)
                return;

            listBoxFilters.Items[index] = filter;
        }

        private void buttonDeleteFilter_Click(object sender, EventArgs e)
        {
            int index = listBoxFilters.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected, so the delete is skipped.
            if(index >= 0)
            {
                listBoxFilters.Items.RemoveAt(index);
            }
        }

        private void listBoxFilters_Click(object sender, EventArgs e)
        {
            UpdateSelectedFilter();
        }

        public void UpdateSelectedFilter()
        {
            int index = listBoxFilters.SelectedIndex;

            // With nothing selected, the text boxes keep their current text.
            if(index < 0)
                return;

            string filter = listBoxFilters.Items[index] as string;

            teFilterName.Text = exportHelper.GetAttachmentFilterName(filter);
            teFilterPattern.Text = exportHelper.GetAttachmentFilterValue(filter);
        }

        #region обработка событий от базового класса
        /// <summary>
        /// The base class calls this to set the control and button captions from Localizer strings.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            Text = Localizer.ExportAttachmentFileTypesEditor_Text;
            lcFilterName.Text = Localizer.ExportAttachmentFileTypesEditor_FilterName;
            lcFilterPattern.Text = Localizer.ExportAttachmentFileTypesEditor_FilterPattern;
            buttonAddFilter.Text = Localizer.ExportAttachmentFileTypesEditor_AddFilter;
            buttonUpdateFilter.Text = Localizer.ExportAttachmentFileTypesEditor_UpdateFilter;
            buttonDeleteFilter.Text = Localizer.ExportAttachmentFileTypesEditor_DeleteFilter;
        }
        #endregion	
    }
}
