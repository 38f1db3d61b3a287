/*
 * Ribbon and backstage handlers for the main form: they create, edit and delete export profiles
 * while keeping three things in step, namely the profile combo box, the profiles stored through
 * ExportManager and the form's current profile. Other handlers pass the plain-text toggle to the
 * settings, start update checks, and print or preview the selected mails. The nested state classes
 * carry the headers, the owning form and a completion callback into an ExportJob. That callback
 * turns mail commands back on after QueueSync has turned them off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Zaltenor.Export;
using Zaltenor.Export.Controls;
using Zaltenor.Export.Forms;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV.Interfaces;
using Zaltenor.Toys;
using Action = System.Action;

namespace App.MailTools
{
	partial class MainForm2 : RibbonBaseForm, IViewerStatus, IViewer, IAppModule
	{
		#region Event handlers

		private void OnEditProfileClicked(object sender, ItemClickEventArgs e)
		{
			// The editor is given the form's current profile and, on OK, the result is read back
			// through GetExportProfile().
			var frm = new ExportProfileEditor2();
			frm.CurrentProfile = this.GetExportProfile();
			frm.Text = Zaltenor.MV.Localizer.ExportProfile_Edit_ToolTip;
			if (ExportAdvancedForm.ShowUserControl(frm, frm.Text, this, Zaltenor.Export.Localizer.Button_OK, Zaltenor.Export.Localizer.Button_Cancel, -1, -1) == DialogResult.OK && this.GetExportProfile() != null)
			{
				ExportProfile prof = this.GetExportProfile();
				// Read after the editor closes; the combo selection still holds the old name,
				// which lets a rename be detected.
				string prevProfile = SelectedExportProfileName();
				ExportManager.SaveProfile(prof);
				// The renamed profile is saved first, then the file under the old name is deleted
				// and the combo item at the same index is renamed. If the name is unchanged,
				// nothing is deleted, so the save just overwrites it.
				if (this.GetExportProfile().Name != prevProfile)
				{
					ExportManager.DeleteProfile(prevProfile);
					ExportProfileCombo().Items[SelectedExportProfileIndex()] = prof.Name;
					exportProfileEdit.EditValue = prof.Name;
				}

			}
		}

		private void OnNewProfileClicked(object sender, ItemClickEventArgs e)
		{
			WizardEditProfile frm = new WizardEditProfile();
			frm.StartPosition = FormStartPosition.CenterParent;

			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				ExportProfile profile = frm.CurrentProfile;
				// Items.Add returns the new item's index; the item is selected only when that
				// index is valid.
				int ix = this.ExportProfileCombo().Items.Add(profile.Name);
				if (ix >= 0)
				{
					this.exportProfileEdit.EditValue = this.ExportProfileCombo().Items[ix];
				}
				ExportManager.SaveProfile(profile);
				this.SetExportProfile(profile);
			}
		}

		private void OnDeleteProfileClicked(object sender, ItemClickEventArgs e)
		{
			// Falls back to an empty name so the confirmation text can be built even when no
			// profile is current.
			string curName = this.GetExportProfile() != null ? this.GetExportProfile().Name : string.Empty;
			if (NotifyBox.ShowQuestion($"{Zaltenor.MV.Localizer.ExportProfile_ConfirmDeleteProfile}{StringTable.CachedString66()}{curName}{StringTable.CachedString66()}{Zaltenor.MV.Localizer.ExportProfile_Profile}{StringTable.QuestionSuffix()}", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}

			if (this.GetExportProfile() != null)
			{

				var ix = this.SelectedExportProfileIndex();
				this.SelectedExportProfileName();

				this.ExportProfileCombo().Items.RemoveAt(ix);
				ExportManager.DeleteProfile(this.GetExportProfile().Name);
				this.SetExportProfile(null);

				// Only two outcomes are possible here. If any items remain, the first one is
				// selected. If the removed item was the last one, its index was 0, so the index
				// drops to -1 and the else branch runs.
				ix--;
				if (this.ExportProfileCombo().Items.Count > 0)
					ix = 0;

				if (ix >= 0)
				{
					this.SetExportProfileIndex(ix);

					var currName = this.SelectedExportProfileName();
					this.LoadExportProfile(currName);
				}
				else
				{
					// With no names left, loading an empty name is tried; any profile that results
					// is added back to the combo, selected and saved.
					this.LoadExportProfile(string.Empty);

					if (this.GetExportProfile() != null)
					{
						ix = this.ExportProfileCombo().Items.Add(this.GetExportProfile().Name);
						this.SetExportProfileIndex(ix);

						ExportManager.SaveProfile(this.GetExportProfile());
					}
				}

			}
		}

		private void OnPlainTextToggled(object sender, ItemClickEventArgs e)
		{
			// Stores the button's pressed state, then re-renders the preview so it uses the new
			// body setting.
			Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody = plainTextBodyItem.Down;
			GetMailListView().RefreshCurrentPreview();
		}


		private void OnCheckUpdatesClicked(object sender, ItemClickEventArgs e)
		{
			global::Activation.AppCommands.CheckForUpdates();
		}

		private void OnUpdateSettingsClicked(object sender, ItemClickEventArgs e)
		{
			global::Activation.AppCommands.ShowUpdateSettings();
		}



		private void OnBackstagePrintClick(object sender, BackstageViewItemEventArgs e)
		{
			// false prints the selected mails directly; PrintSelectedMails(true) is used for
			// preview.
			this.PrintSelectedMails(false);
		}

		private void OnBackstagePrintPreviewClick(object sender, BackstageViewItemEventArgs e)
		{
			this.PrintSelectedMails(true);
		}

		#endregion

		private static int defaultPanelWidth = 12;
		private static int defaultPanelHeight = 12;
		private static bool isLoading = false;

		private void OnRefreshRequested()
		{
			EnableMailCommands();
		}

		/// <summary>
		/// Carries the mail headers and the owning form to an export job. Callback is created
		/// lazily by ProfileJobState.QueueSync.
		/// </summary>
		private sealed class MailJobState
		{
			public List<MailHeader> Headers;
			public MainForm2 Owner;
			public Action Callback;

			internal void RunReload()
			{
				// Run when the export job completes, so mail commands disabled by QueueSync are
				// enabled again.
				Owner.EnableMailCommands();
			}
		}

		private sealed class ProfileJobState
		{
			public ExportProfile Profile;
			public MainForm2.MailJobState Context;

			/// <summary>
			/// Commands are disabled before the job is scheduled, so they stay off while it is
			/// pending. The completion callback is created once and cached in Context, so later
			/// jobs with the same context reuse it.
			/// </summary>
			internal void QueueSync()
			{
				ExportJob job = new ExportJob(Profile, Context.Headers);
				Context.Owner.DisableMailCommands();
				job.onCompleted = Context.Callback ?? (Context.Callback = new Action(Context.RunReload));
				Context.Owner.ScheduleJob(job);
			}
		}

		private delegate void ErrorCallback(MainForm2.ErrorInfo info);


		internal struct ErrorInfo
		{
			internal string Message;
			internal bool IsFatal;
			internal Exception Exception;
			internal ErrorLevel Level;
		}

		/// <summary>
		/// Values run 1, 2, 3; none of them is 0.
		/// </summary>
		public enum DisplayMode
		{
			Primary = 1,
			Secondary,
			Tertiary
		}
	}

}
