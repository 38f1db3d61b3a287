/*
 * Lets the user edit an ExportProfile's format, attachment policy, grouping method, repository and
 * zip option. SyncProfileToControl copies a profile into the controls, and SyncControlToProfile
 * writes the controls back into a profile. Changing the format rebuilds the attachment choices and
 * grouping state from that format. Each Advanced button first pushes the current UI into
 * CurrentProfile, then edits one of its property storages in a modal dialog and keeps the result
 * only on OK. Load puts localized hint strings in control Tags, which the mouse-tracking code
 * sends out through RaiseHintEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zaltenor.Toys;
using Zaltenor.Forms;
using DevExpress.XtraEditors;
using Zaltenor.Export.Forms;

namespace Zaltenor.Export.Controls
{
	public partial class ExportProfileEditor : BaseControlCommand
	{
		public ExportProfileEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared by every handler below. It must be set before the format combo changes, because
		/// comboBoxFormat_SelectedIndexChanged writes through it.
		/// </summary>
		private ExportProfile _current_profile;

		public ExportProfile CurrentProfile
		{
			get { return _current_profile; }
			set { _current_profile = value; }
		}

		public void SyncProfileToControl(ExportProfile profile)
		{
			// Assigned first because setting comboBoxFormat.SelectedIndex on the next lines can
			// fire the format handler, which reads and writes CurrentProfile.
			CurrentProfile = profile;

			// An unknown format falls back to the first supported format. For example, a profile
			// whose Format is not in the list selects index 0, and when the index changes, the
			// handler overwrites profile.Format with that item's text.
			int i = comboBoxFormat.Properties.Items.IndexOf(profile.Format);
			if(i == -1) i = 0;

			comboBoxFormat.SelectedIndex = i;

			SyncProfileToMethod(profile);
			SyncProfileToAttachments(profile);

			// The epStore value is used directly as the item position, matching the reverse cast
			// in SyncControlToProfile.
			comboBoxStore.SelectedIndex = (int) profile.Store;
			checkEditZip.Checked = profile.ZipTarget;
			advButtonZip.Enabled = checkEditZip.Checked;

			checkEditZip.Checked = false;
			checkEditZip.Enabled = false;
			advButtonZip.Enabled = false;
        }

		/// <summary>
		/// Grouping radios follow the profile only while the single-file option is enabled.
		/// Otherwise the editor is forced into one-file-per-message mode.
		/// </summary>
		private void SyncProfileToMethod(ExportProfile profile)
		{
			if (checkEditGrouping1.Enabled)
			{
				checkEditGrouping0.Checked = (profile.Method == ExportProfile.epMethod.Individuals);
				checkEditGrouping1.Checked = !checkEditGrouping0.Checked;
			}
			else
			{
				checkEditGrouping0.Checked = true;
				checkEditGrouping1.Checked = false;
			}
		}

		/// <summary>
		/// Rebuilds the attachment list for the profile's format. The format description is parsed
		/// back to an ExportFormat value, and its mask picks which ExportAttachmentAction
		/// descriptions to offer. If the format cannot be parsed, the list stays empty.
		/// </summary>
		private void SyncProfileToAttachments(ExportProfile profile)
		{
			comboBoxAttachments.Properties.Items.Clear();

			Enum @enum = EnumHelper.ParseDescription(typeof(ExportFormat), profile.Format);
			if (@enum != null)
			{
				uint mask = EnumHelper.GetMask(@enum);
				List<string> list = EnumHelper.ListBelongToMask(typeof(ExportAttachmentAction), mask);
				comboBoxAttachments.Properties.Items.AddRange(list);

				string desc = EnumHelper.GetDescription(profile.AttachmentPolicy);
				int i = comboBoxAttachments.Properties.Items.IndexOf(desc);
				// A policy not offered for this format selects the first offered action instead.
				if (i < 0) i = 0;
				comboBoxAttachments.SelectedIndex = i;
			}

			// Left disabled here; SyncAttachmentsToProfile decides whether the chosen action has
			// advanced settings.
			advButtonAttach.Enabled = false;
		}

		/// <summary>
		/// Maps the selected description back to an enum value, falling back to DoNotExport when it
		/// does not parse. It then enables the Advanced button only for actions ExportHelper
		/// reports as advanced.
		/// </summary>
		private void SyncAttachmentsToProfile(ExportProfile profile)
		{
			string desc = comboBoxAttachments.SelectedItem.ToString();
			Enum @enum = EnumHelper.ParseDescription(typeof(ExportAttachmentAction), desc);

			if (@enum == null) @enum = ExportAttachmentAction.DoNotExport;
			profile.AttachmentPolicy = (ExportAttachmentAction) @enum;

			ExportHelper eh = new ExportHelper();
			advButtonAttach.Enabled = eh.IsAttachActionAdvanced(CurrentProfile.AttachmentPolicy);
		}

		/// <summary>
		/// Reverse of SyncProfileToControl. The Advanced handlers call it first so the dialogs see
		/// the user's unsaved choices.
		/// </summary>
		public void SyncControlToProfile(ExportProfile profile)
		{
			profile.Format = comboBoxFormat.SelectedItem.ToString();

			profile.Method = checkEditGrouping0.Checked
				? ExportProfile.epMethod.Individuals
				: ExportProfile.epMethod.Grouping;

			SyncAttachmentsToProfile(profile);

			// The combo position is cast back to epStore, so item order must match the enum's
			// numeric values.
			profile.Store = (ExportProfile.epStore) comboBoxStore.SelectedIndex;
			profile.ZipTarget = checkEditZip.Checked;
		}

        /// <summary>
        /// Location is in this control's client coordinates. The result is the Tag hint string of
        /// the child under that point, or null when nothing is there.
        /// </summary>
        public string GetHelpStringFromCoord(Point location)
		{
			Control ctrl = base.GetChildAtPoint(location);
			if(ctrl != null)
			{
				if(ctrl is GroupControl)
				{
					// A GroupControl hides its children from this control's hit test, so the point
					// goes through screen coordinates into the group's client space and is tested
					// again there.
					Point pt = base.PointToScreen(location);
					pt = ctrl.PointToClient(pt);
					ctrl = ctrl.GetChildAtPoint(pt);
					return ctrl != null? (string) ctrl.Tag : null;
				}
				return (string) ctrl.Tag;
			}
			return null;
		}


		private void ShowUserControlInToolWindow(Control activator, string caption, UserControl wnd)
		{
		}

		/// <summary>
		/// Hosts the user control in a modal ExportAdvancedForm centred on this control's form,
		/// giving both the same caption. Callers commit edits only when the returned result is OK.
		/// </summary>
		private DialogResult ShowUserControlInDialog(UserControl uctrl, string caption)
		{
			ExportAdvancedForm dlg = new ExportAdvancedForm(uctrl, false);
			dlg.StartPosition = FormStartPosition.CenterParent;
			uctrl.Text = dlg.Text = caption;
			return dlg.ShowDialog(this);
		}

		private void ToolWindow_Deactivate(object sender, EventArgs e)
		{
			Form tw = (Form)sender;
			tw.Close();
		}

		#region === Item click handles ===

		// Format dropdown list
		private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Rebuilds dependent state for the new format: the Advanced button is enabled only
            // when the format has properties, and the grouping and attachment controls are
            // refreshed.
            CurrentProfile.Format = comboBoxFormat.SelectedItem.ToString();
            advButtonFormat.Enabled = CurrentProfile.FormatProperties.Count > 0;

            ExportHelper h = new ExportHelper();
            checkEditGrouping1.Enabled = h.IsMergeSupported(CurrentProfile.Format);
			checkEditGrouping1.Enabled = false; // The mailMerge feature is disabled temporary
            SyncProfileToMethod(CurrentProfile);
            SyncProfileToAttachments(CurrentProfile);
		}

		// Attachment dropdown list
		private void comboBoxAttachments_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		// Help button
		private void ShowHelpInfo(object sender)
		{
		}

		// Advanced format button
		private void advButtonFormat_Click(object sender, EventArgs e)
		{
            // Properties are synced first so FormatProperties belongs to the format now selected.
            SyncControlToProfile(CurrentProfile);

			PropertyEditor editor = new PropertyEditor();
            editor.Properties = CurrentProfile.FormatProperties;

            ShowUserControlInDialog(editor, Localizer.ExportMailForm_AdvFormat);
		}

		// Advanced method button
		private void advButtonMethod_Click(object sender, EventArgs e)
		{
            SyncControlToProfile(CurrentProfile);

            ExportHelper h = new ExportHelper();
            // Individual export edits the per-file name with ExportNamePickControl; grouped export
            // uses ExportNameControl. Both read and write CurrentProfile.MethodProperties.
            if (CurrentProfile.Method == ExportProfile.epMethod.Individuals)
            {
                ExportNamePickControl p = new ExportNamePickControl();
                p.ExportName = h.PropertiesToExportName(CurrentProfile.MethodProperties);

                DialogResult result = ShowUserControlInDialog(p, Localizer.ExportMailForm_AdvMethod);

                // Cancelling the dialog leaves MethodProperties untouched.
                if (result == DialogResult.OK)
                {
                    PropertyStorage s = CurrentProfile.MethodProperties;
                    h.ExportNameToProperties(p.ExportName, ref s);
                }
            }
            else
            {
                ExportNameControl p = new ExportNameControl();
                p.ExportName = h.PropertiesToExportName(CurrentProfile.MethodProperties);

                DialogResult result = ShowUserControlInDialog(p, Localizer.ExportMailForm_AdvMethod);

                if (result == DialogResult.OK)
                {
                    PropertyStorage s = CurrentProfile.MethodProperties;
                    h.ExportNameToProperties(p.ExportName, ref s);
                }
            }
        }

		// Advanced attachment button
		private void advButtonAttach_Click(object sender, EventArgs e)
		{
		}

		// Advanced target button
		private void advButtonStore_Click(object sender, EventArgs e)
		{
            SyncControlToProfile(CurrentProfile);

            // Each store type has its own dialog over StoreProperties. Any other epStore value
            // opens nothing.
            ExportProfile.epStore store = (ExportProfile.epStore)comboBoxStore.SelectedIndex;

            if (store == ExportProfile.epStore.Folder)
            {
                ExportFolderNameControl p = new ExportFolderNameControl();
                ExportHelper h = new ExportHelper();

                p.OutputFolder = h.PropertiesToOutputFolder(CurrentProfile.StoreProperties);

                DialogResult result = ShowUserControlInDialog(p, Localizer.ExportMailForm_AdvStore);

                if (result == DialogResult.OK)
                {
                    PropertyStorage s = CurrentProfile.StoreProperties;
                    h.OutputFolderToProperties(p.OutputFolder, ref s);
                }
            }
            else if (store == ExportProfile.epStore.Zip)
            {
                ExportCompressControl p = new ExportCompressControl();
                ExportHelper h = new ExportHelper();

                p.CompressOutput = h.PropertiesToCompressOutput(CurrentProfile.StoreProperties);

                DialogResult result = ShowUserControlInDialog(p, Localizer.ExportMailForm_AdvStore);

                if (result == DialogResult.OK)
                {
                    PropertyStorage s = CurrentProfile.StoreProperties;
                    h.CompressOutputToProperties(p.CompressOutput, ref s);
                }
            }
        }
		#endregion

		#region === Hint event ===

		/// <summary>
		/// Carries a hint string for the control under the mouse, or null to clear the hint.
		/// </summary>
		public event EventHandler<HintEventArgs> RaiseHintEvent;
		
		private void ExportProfileEditor_Load(object sender, EventArgs e)
		{
			// init controls
			comboBoxFormat.Properties.Items.Clear();
			// Loaded here rather than in the designer, so the format list is empty until the
			// control loads. Call SyncProfileToControl only after that.
			foreach(string s in ExportManager.SupportedFormats)
				comboBoxFormat.Properties.Items.Add(s);

			// attach tag
			comboBoxFormat.Tag = Localizer.ExportMailForm_Hint_FormatBox;
			advButtonFormat.Tag = Localizer.ExportMailForm_Hint_FormatAdvanced;

			checkEditGrouping0.Tag = Localizer.ExportMailForm_Hint_MethodBox;
			checkEditGrouping1.Tag = Localizer.ExportMailForm_Hint_MethodBox;
			advButtonMethod.Tag = Localizer.ExportMailForm_Hint_MethodAdvanced;

			comboBoxAttachments.Tag = Localizer.ExportMailForm_Hint_AttachmentsBox;
			advButtonAttach.Tag = Localizer.ExportMailForm_Hint_AttachmentsAdvanced;

			comboBoxStore.Tag = Localizer.ExportMailForm_Hint_StoreBox;
			advButtonStore.Tag = Localizer.ExportMailForm_Hint_StoreAdvanced;
		}

		/// <summary>
		/// True while the last hint raised was null, so repeated moves over untagged areas raise
		/// only one clear.
		/// </summary>
		private bool emptyHintState = true;
		private bool trackMouse = false;

		/// <summary>
		/// Subscribes or unsubscribes the same handler on the editor and each hinted child. Setting
		/// true twice subscribes twice, so set it only on a real change.
		/// </summary>
		public bool TrackMouse
		{
			set
			{
				trackMouse = value;
				if (trackMouse)
				{
					this.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					this.MouseLeave += new EventHandler(ExportProfileEditor_MouseLeave);

					comboBoxFormat.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonFormat.MouseMove+= new MouseEventHandler(ExportProfileEditor_MouseMove);

					checkEditGrouping0.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					checkEditGrouping1.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonMethod.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);

					comboBoxAttachments.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonAttach.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);

					comboBoxStore.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonStore.MouseMove += new MouseEventHandler(ExportProfileEditor_MouseMove);

				}
				else
				{
					// Removal works with a new delegate because delegates that share a target and
					// method compare equal.
					this.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					this.MouseLeave -= new EventHandler(ExportProfileEditor_MouseLeave);

					comboBoxFormat.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonFormat.MouseMove-= new MouseEventHandler(ExportProfileEditor_MouseMove);

					checkEditGrouping0.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					checkEditGrouping1.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonMethod.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);

					comboBoxAttachments.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonAttach.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);

					comboBoxStore.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);
					advButtonStore.MouseMove -= new MouseEventHandler(ExportProfileEditor_MouseMove);

				}
			}
			get { return trackMouse; }
		}

		private void ExportProfileEditor_MouseMove(object sender, MouseEventArgs e)
		{
			bool watchMe = true;

			// Moves over the editor itself, or over a child without a string Tag, count as empty
			// space.
			if(sender != null && !sender.Equals(this))
			{
				Control ctl = sender as Control;
				string str = ctl != null? ctl.Tag as string : null;
				if(!string.IsNullOrEmpty(str))
				{
					RaiseHintMessage(ctl.Tag.ToString());
					watchMe = false;
					emptyHintState = false;
				}
			}

			// For example, moving from a tagged combo onto a blank area raises one null hint;
			// further blank moves raise nothing until a tagged control is hit again.
			if (watchMe && !emptyHintState)
			{
				RaiseHintMessage(null);
				emptyHintState = true;
			}
		}

		private void ExportProfileEditor_MouseLeave(object sender, EventArgs e)
		{
			RaiseHintMessage(null);
			emptyHintState = true;
		}

		private void RaiseHintMessage(string msg)
		{
			// Raising with no subscribers does nothing.
			if(RaiseHintEvent != null)
				RaiseHintEvent(this, new HintEventArgs(msg));
		}
		#endregion

		/// <summary>
		/// The grouping CheckEdits are read-only radios, so these click handlers keep them mutually
		/// exclusive: the clicked one becomes checked and the other is cleared.
		/// </summary>
		private void checkEditGrouping0_Click(object sender, EventArgs e)
		{
			if (!checkEditGrouping0.Checked) checkEditGrouping0.Checked = true;
			checkEditGrouping1.Checked = false;
		}

		private void checkEditGrouping1_Click(object sender, EventArgs e)
		{
			if (!checkEditGrouping1.Checked) checkEditGrouping1.Checked = true;
			checkEditGrouping0.Checked = false;
		}

        private void checkEditZip_CheckedChanged(object sender, EventArgs e)
        {
            // The zip Advanced button is usable only while the zip option is checked.
            advButtonZip.Enabled = checkEditZip.Checked;
        }

		private void advButtonZip_Click(object sender, EventArgs e)
		{
            ExportCompressionLevel p = new ExportCompressionLevel();
            ExportHelper h = new ExportHelper();

            // Archive settings live in ZipProperties, separate from the StoreProperties that the
            // Zip store branch of advButtonStore_Click edits. They are written back only on OK.
            p.CompressOutput = h.PropertiesToCompressOutput(CurrentProfile.ZipProperties);

            DialogResult result = ShowUserControlInDialog(p, Localizer.ExportMailForm_ArchiveSettings);

            if (result == DialogResult.OK)
            {
                PropertyStorage s = CurrentProfile.ZipProperties;
                h.CompressOutputToProperties(p.CompressOutput, ref s);
            }
        }
	}
}
