// Stand-in for the DevExpress suite (XtraFilterEditor): a text box holding a filter expression that it applies to its source list.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraFilterEditor
{
    public enum FilterEditorViewMode { Visual, Text, VisualAndText, TextAndVisual }

    public class FilterEditorControl : Control
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public FilterEditorControl()
        {
            Controls.Add(textBox);
        }

        public FilterEditorViewMode ViewMode { get; set; }
        public object SourceControl { get; set; }

        public string FilterString
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        /// <summary>Sets the expression as the filter of the source list; an expression the list rejects throws.</summary>
        public void ApplyFilter()
        {
            IBindingListView list = SourceControl as IBindingListView;
            if (list != null)
                list.Filter = FilterString;
        }
    }
}
