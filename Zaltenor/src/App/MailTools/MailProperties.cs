/*
 * Shows a mail header in a dialog: assigning Header titles the window with the subject and adds a
 * name and value row for each property TypeDescriptor reports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zaltenor.Mail;

namespace App.MailTools
{
    /// <summary>
    /// The properties dialog of a mail: each readable property of its header, name and value, one
    /// row each.
    /// </summary>
    internal class MailProperties : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public MailProperties()
        {
            list.Columns.Add(string.Empty, 160);
            list.Columns.Add(string.Empty, 360);
            Controls.Add(list);
            Size = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
        }

        public MailHeader Header
        {
            set
            {
                Text = value.Subject;
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
                {
                    // Convert.ToString makes a null value an empty cell; rows are never cleared,
                    // so assigning Header again appends a second set below the first.
                    list.Items.Add(new ListViewItem(new[] { property.Name, Convert.ToString(property.GetValue(value)) }));
                }
            }
        }
    }
}
