/*
 * Handles the main window's commands: ribbon and backstage clicks, mail-list events, search,
 * delete, export, print and logging, application shutdown, and the background job machinery. Most
 * mail commands start with CollectSelectedMails, which reads the grid selection when the list is
 * visible and otherwise the single ShownMail, and pass the result to an action object whose Run
 * does the work. Folder loads go through StartJob, which replaces any current BackgroundWorker,
 * passes the IJob as the worker argument, and sends progress and completion back to
 * OnProgressChanged and OnWorkCompleted on the UI thread. The fields backgroundWorker, currentJob
 * and progressForm are shared by these handlers. StopJob clears currentJob, OnWorkCompleted drops
 * results from a worker that is no longer current, and CloseProgressForm disposes the progress
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using Zaltenor.Export;
using Zaltenor.Forms;
using Zaltenor.MV;
using Zaltenor.MV.Actions;
using Zaltenor.MV.Controls;
using Zaltenor.MV.Detail;
using Zaltenor.MV.Forms;
using Zaltenor.MV.Interfaces;
using Zaltenor.MV.Jobs;
using Zaltenor.MV.Mail;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.Toys;
using Activation;
using App.Explorer;
using App.Resources;
using Dialogs;
using AppContext = Zaltenor.MV.AppContext;
using Action = System.Action;
using Context = Zaltenor.Toys.Context;
using Localizer = Zaltenor.MV.Localizer;
using MailListControl = App.Explorer.MailListControl;
using SettingsForm = Dialogs.SettingsForm;
using Helper = Zaltenor.Mail.Helper;

namespace App.MailTools
{
	/// <summary>
	/// Main form.
	/// </summary>
	internal partial class MainForm2 : RibbonBaseForm, IViewerStatus, IViewer, IAppModule
	{
		/// <summary>
		/// Plain get and set pair over the exportProfile field, with no validation or change
		/// notification.
		/// </summary>
		public ExportProfile GetExportProfile()
		{
			return exportProfile;
		}

		public void SetExportProfile(ExportProfile value)
		{
			exportProfile = value;
		}

		/// <summary>
		/// Reapplies localized captions when the layout changes. Layout is suspended while captions
		/// change, so controls recompute once at ResumeLayout, and Invalidate(true) also repaints
		/// child controls. Nothing runs in the designer.
		/// </summary>
		private void OnLayoutChanged(object sender, EventArgs e)
		{
			if(!DesignMode)
			{
				this.SuspendLayout();
				this._UpdateLocalization();
				this.ResumeLayout();
				this.Invalidate(true);
			}
		}

		/// <summary>
		/// Navigation captions are refreshed first, then the ribbon texts.
		/// </summary>
		protected override void _UpdateLocalization()
		{
			RefreshNavCaptions();
			ApplyRibbonLocalization();
		}

		/// <summary>
		/// Because of the as cast, this returns null when the host's current content is a different
		/// control.
		/// </summary>
		public MailListControl GetMailListView()
		{
			return viewerHost.CurrentContent() as MailListControl;
		}

		/// <summary>
		/// Blocks on the WinForms message loop until this form closes.
		/// </summary>
		public void Run()
		{
			Application.Run(this);
		}

		public void Done()
		{
		}

		/// <summary>
		/// Sends folder changes from favoritesStore to OnFolderSelected, which clears the view and
		/// loads the folder as a background job.
		/// </summary>
		private void HandleFolderChoice(object sender, EventArgs e)
		{
			favoritesStore.FolderChanged += new EventHandler<FolderSelectedArgs>(this.OnFolderSelected);
		}

		/// <summary>
		/// Sends selection requests from favoritesView to OnFoldersOpenRequested, which opens all
		/// requested items in one job.
		/// </summary>
		private void HandleSearchPanelChoice(object sender, EventArgs e)
		{
			favoritesView.SelectionRequested += new EventHandler<SelectionChangedArgs>(this.OnFoldersOpenRequested);
		}

		#region Viewer

		/// <summary>
		/// The stop button starts disabled because no job is running yet; StartJob enables it. A
		/// single selection sets ShownMail, a double click opens the mail separately, a delete
		/// request goes through DeleteSelectedMails, and a search request reloads the list.
		/// </summary>
		private void SubscribeEvents()
		{
			this.stopActionItem.Enabled = false;

			this.GetMailListView().AddMailChosenHandler(new EventHandler<MailListChoseArgs>(this.OnMailChosen));
			this.GetMailListView().AddMailDoubleClickedHandler(new EventHandler<MailListChoseArgs>(this.OpenChosenMailSeparately));
			this.GetMailListView().AddMailChosenHandler(new EventHandler<MailListDeleteArgs>(this.OnMailDeleteRequested));

			this.favoritesStore.FavoritesItem.ItemClick += new ItemClickEventHandler(this.OnFolderPathClick);

			this.GetSearchForm().AddSearchRequested(new EventHandler<EventArgs>(this.RefreshMailList));
		}

		/// <summary>
		/// MailList loses the mails only when the action was not cancelled, so a cancelled delete
		/// leaves the visible list unchanged.
		/// </summary>
		private void DeleteMails(MailHeader[] mails, bool useRecycleBin)
		{
			DeleteMailAction deleteAction = new DeleteMailAction(mails, useRecycleBin);
			deleteAction.Run();

			if(!deleteAction.Canceled)
			{
				this.MailList.RemoveRange(mails);
			}
		}

		/// <summary>
		/// ShownMail is the fallback that GetShownMail, GetSelectionCount and CollectSelectedMails
		/// use when the list is hidden.
		/// </summary>
		private void OnMailChosen(object sender, MailListChoseArgs e)
		{
			this.ShownMail = e.Mail;
		}
		
		/// <summary>
		/// Only UseRecycleBin is read from the args; the mails deleted are the current selection.
		/// </summary>
		private void OnMailDeleteRequested(object sender, MailListDeleteArgs e)
		{
			DeleteSelectedMails(e.UseRecycleBin);
		}

		private void OnEmptyItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void OnReservedItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void OnPlaceholderItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Opens a mail file or mail container picked by the user. FilterIndex is 1-based, so 2
		/// preselects the second entry of the filter string.
		/// </summary>
		private void OnOpenFileClick(object sender, BackstageViewItemEventArgs e)
		{			
			OpenFileDialog fd = new OpenFileDialog();
			fd.CheckFileExists = true;
			fd.InitialDirectory = AppContext.GetSettings().LastOpenFolder;
			fd.Filter = StringTable.OpenMailFilter();
			fd.FilterIndex = 2;

			if(DialogResult.OK == fd.ShowDialog(Zaltenor.Toys.Context.MainForm))
			{
                // Saving the folder makes the next open dialog start there.
                AppContext.GetSettings().LastOpenFolder = System.IO.Path.GetDirectoryName(fd.FileName);
				// A container becomes the explorer folder position. Any other file first clears
				// the list and is then opened through ActionOpenPaths.
				if(Helper.IsMailContainer(fd.FileName))
				{
					AppContext.GetViewer().SetExplorerFolderPosition(fd.FileName, true);
				}
				else
				{
					AppContext.GetViewer().MailList.Clear();
					new ActionOpenPaths(new String[] { fd.FileName }, null).Run();
				}

				// Selecting another page first makes the second assignment a real change of
				// SelectedPage, so the mail page is reselected even if it was already active.
				mainRibbon.SelectedPage = exportPage;
				mainRibbon.SelectedPage = mailPage;
			}
		}

		/// <summary>
		/// Shuts down the application, optionally after a Yes/No question. Answering No returns
		/// before anything is saved or closed.
		/// </summary>
		private void CloseMainForm(bool prompt)
		{
			if (prompt && NotifyBox.ShowQuestion(Localizer.Form_MainForm_Exit, MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}

			// The search history is saved, the search form closed and this form hidden before
			// running actions are cancelled and settings captured.
			this.SaveSearchHistory();
			this.GetSearchForm().Close();
			this.Hide();

			ActionManager.CancelAll();

			// Location and size are stored only when the window is not maximized, so a maximized
			// window leaves the previously saved bounds in place.
			AppContext.GetSettings().MainFormState = this.WindowState;
			if(WindowState != FormWindowState.Maximized)
			{
				AppContext.GetSettings().MainFormLocation = this.Location;
				AppContext.GetSettings().MainFormSize = this.Size;
			}
			AppContext.GetSettings().SplitterPosition = this.navBar.Size.Width;
			AppContext.GetSettings().nbgMailVisible = mailGroup.NavigationPaneVisible;
			AppContext.GetSettings().nbgFilterEditorVisible = filterEditorGroup.NavigationPaneVisible;
			AppContext.GetSettings().nbgFavoritesVisible = favoritesGroup2.NavigationPaneVisible;
			// StartupBarGroup codes: 2 for favorites, 3 for the filter editor, and 1 for anything
			// else, including the mail group.
			if (navBar.ActiveGroup == favoritesGroup2)
			{
				AppContext.GetSettings().StartupBarGroup = 2;
			}
			else if (navBar.ActiveGroup == filterEditorGroup)
			{
				AppContext.GetSettings().StartupBarGroup = 3;
			}
			else
			{
				AppContext.GetSettings().StartupBarGroup = 1;
			}

			AppContext.GetSettings().Skin = UserLookAndFeel.Default.ActiveSkinName;
			AppContext.GetSettings().CompactUIModeForced = UserLookAndFeel.Default.CompactUIModeForced;

			favoritesStore.SaveStartFolder();

			GetMailListView().SaveLayoutToFile();

			// Context.MainForm is cleared and the FormClosing handler detached, so
			// HandleFormClosing does not run for this Close. AppContext.Done runs before the
			// process is killed.
			Context.MainForm = null;
			this.FormClosing -= HandleFormClosing;
			Close();
			AppContext.Done();
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}

		private void OnExitClick(object sender, ItemClickEventArgs e)
		{
			CloseMainForm(true);
		}

		/// <summary>
		/// A separate window opens only when exactly one mail is selected; zero or several selected
		/// mails do nothing.
		/// </summary>
		private void OnOpenSeparateSelected(object sender, ItemClickEventArgs e)
		{
			List<MailHeader> mhs = new List<MailHeader>();
			this.CollectSelectedMails(mhs);
			if(1 == mhs.Count)
			{
				new ActionOpenSeparate(mhs[0]).Run();
			}
		}

		private void OpenChosenMailSeparately(object sender, MailListChoseArgs e)
		{
			new ActionOpenSeparate(e.Mail).Run();
		}

		/// <summary>
		/// Any command bound here throws NotImplementedException with a localized message.
		/// </summary>
		private void OnNotImplementedClick(object sender, ItemClickEventArgs e)
		{
			throw new NotImplementedException(StringTable.NotImplementedMessage());
		}

		private void OnShowGroupPanelChanged(object sender, ItemClickEventArgs e)
		{
			// The as cast assumes the clicked item is a BarCheckItem; the grid option follows its
			// Checked state. The auto filter handler below works the same way.
			GetMailListView().GetGridView().OptionsView.ShowGroupPanel = (e.Item as BarCheckItem).Checked;
		}

		private void OnShowAutoFilterChanged(object sender, ItemClickEventArgs e)
		{
			GetMailListView().GetGridView().OptionsView.ShowAutoFilterRow = (e.Item as BarCheckItem).Checked;
		}

		/// <summary>
		/// Adds the store's selected folder to favorites; a null or empty selection is ignored.
		/// </summary>
		private void OnFolderPathClick(object sender, ItemClickEventArgs e)
		{
			string filePath = favoritesStore.SelectedFolder;
			if(!String.IsNullOrEmpty(filePath))
			{
				favoritesView.AddPathsToFavorites(filePath);
			}
		}

		/// <summary>
		/// Shows the properties dialog modally for the shown mail; nothing happens when no mail is
		/// shown.
		/// </summary>
		private void OnMailPropertiesClick(object sender, ItemClickEventArgs e)
		{
			MailHeader mh = GetShownMail();
			if(mh != null)
			{
				new MailProperties(){Header = mh}.ShowDialog(Context.MainForm);
			}
		}

		/// <summary>
		/// Selects every row in the mail grid; it does not reload any mails.
		/// </summary>
		private void OnRefreshMailsClick(object sender, ItemClickEventArgs e)
		{
			GetMailListView().SelectAllRows();
		}

		/// <summary>
		/// Assigning a MailHeader array to MailLink[] relies on array covariance, so MailHeader
		/// derives from MailLink. An empty selection still runs the action, with an empty array.
		/// </summary>
		private void OnSaveMailsClick(object sender, ItemClickEventArgs e)
		{
			List<MailHeader> mhs = new List<MailHeader>();
			this.CollectSelectedMails(mhs);

			MailLink[] links = mhs.ToArray();
			new ActionSaveMail(links).Run();
		}

		private void OnSaveMailAsClick(object sender, ItemClickEventArgs e)
		{
			new ActionSaveMailAs(GetShownMail()).Run();
		}

		/// <summary>
		/// Wraps the selection in a MailCollection for ExportMailsAction2. The export and PDF
		/// commands are disabled before the action runs, and OnRefreshRequested is set as its
		/// completion callback. An empty selection does nothing.
		/// </summary>
		private void OnMoveMailsClick(object sender, ItemClickEventArgs e)
		{
			List<MailHeader> mhs = new List<MailHeader>();
			this.CollectSelectedMails(mhs);

			if(mhs.Count > 0)
			{
				MailCollection mail = new MailCollection();
				mail.AddRange(mhs);
				ExportMailsAction2 action = new ExportMailsAction2(mail);
				DisableMailCommands();
				action.Completed = new Action(OnRefreshRequested);
				action.Run();
			}
		}

		#endregion

		#region Search

		/// <summary>
		/// Reloads the list by searching the folder chosen in the active navigation group: the
		/// store's selected folder for the mail group, otherwise the focused favorite shortcut. A
		/// busy worker is stopped first through the same path as the stop button.
		/// </summary>
		private void RefreshMailList(object sender, EventArgs e)
		{
			ResetRefreshItem();

			MailList.Clear();

			if (backgroundWorker != null && backgroundWorker.IsBusy)
			{
				OnStopClick(this, null);
			}

			string path = string.Empty;
			if (navBar.ActiveGroup == mailGroup)
			{
				path = favoritesStore.SelectedFolder;
			}
			else
			{
				path = favoritesView.GetFocusedShortcutTarget();
			}

			SearchMailAction action = new SearchMailAction(path, MailList, this.GetSearchForm());
			// The search runs without showing the search form.
			action.ShowSearchForm = false;
			action.Run();
		}

		/// <summary>
		/// true opens the search form, only if it is not already visible, with the current folder
		/// and text at its saved location. false with non-empty searchText reloads the list in
		/// place. false with empty text only refreshes the folder tree.
		/// </summary>
		private void StartSearch(bool bOpenResultForm)
		{
			if (bOpenResultForm || !string.IsNullOrEmpty(searchText))
			{
				if (bOpenResultForm)
				{
					if (!this.GetSearchForm().Visible)
					{
						this.GetSearchForm().SetSearchFolder(favoritesStore.SelectedFolder);
						this.GetSearchForm().StartSearch(searchText);
						this.GetSearchForm().StartPosition = FormStartPosition.Manual;
						this.GetSearchForm().Location = AppContext.GetSettings().SearchFormLocation;
						this.GetSearchForm().ShowForm(this);
					}
				}
				else
				{
					RefreshMailList(this, null);
				}
			}
			else
			{
				favoritesStore.RefreshFolderTree();
			}
		}

		private void OnSearchButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			this.GetSearchForm().StartSearch(searchText);
			// The bitwise OR adds CurrentFolderOnly and OpenCurrentFolder while keeping any option
			// flags the form already had. Then an in-place search runs.
			SearchOptions opt = this.GetSearchForm().GetOptions() | SearchOptions.CurrentFolderOnly | SearchOptions.OpenCurrentFolder;
			this.GetSearchForm().SetOptions(opt);

			this.StartSearch(false);
		}

		private void OnSearchKeyDown(object sender, KeyEventArgs e)
		{
			// Only a bare Enter triggers this; Enter with Shift, Ctrl or Alt falls through.
			// Handled keeps the key from reaching the editor.
			if(e.KeyCode == Keys.Return && e.Modifiers == 0)
			{
				e.Handled = true;

				this.GetSearchForm().StartSearch(searchText);
				SearchOptions opt = this.GetSearchForm().GetOptions() | SearchOptions.CurrentFolderOnly | SearchOptions.OpenCurrentFolder;
				this.GetSearchForm().SetOptions(opt);

				this.StartSearch(false);
			}
		}

		#endregion

		#region Utils

		/// <summary>
		/// Each item is hidden, enabled and shown again, so both items end up visible and enabled.
		/// </summary>
		public void UpdateStatusForm()
		{
			this.searchEdit.Visibility = BarItemVisibility.Never;
			this.searchEdit.Enabled = true;
			this.searchEdit.Visibility = BarItemVisibility.Always;

			this.cancelItem.Visibility = BarItemVisibility.Never;
			this.cancelItem.Enabled = true;
			this.cancelItem.Visibility = BarItemVisibility.Always;
		}
		/// <summary>
		/// After both passes cancelItem ends up visible and enabled.
		/// </summary>
		public void ResetRefreshItem()
		{
			this.cancelItem.Visibility = BarItemVisibility.Never;
			this.cancelItem.Enabled = false;
			this.cancelItem.Visibility = BarItemVisibility.Always;

			this.cancelItem.Visibility = BarItemVisibility.Never;
			this.cancelItem.Enabled = true;
			this.cancelItem.Visibility = BarItemVisibility.Always;
		}

		/// <summary>
		/// Prints the current selection; useDefaultPrinter is passed straight to the action.
		/// </summary>
		private void PrintSelectedMails(bool useDefaultPrinter)
		{
			List<MailHeader> mhs = new List<MailHeader>();
			this.CollectSelectedMails(mhs);

			PrintMailAction action = new PrintMailAction(Helper.GetMailCollectionFromHeaders(mhs));
			action.UseDefaultPrinter = useDefaultPrinter;
			action.Run();
		}

		/// <summary>
		/// Runs ReplyAction for the shown mail with false; OnOpenMailInWindowClick does the same
		/// with true. Nothing happens when no mail is shown.
		/// </summary>
		private void OnOpenMailClick(object sender, ItemClickEventArgs e)
		{
			MailHeader mh = GetShownMail();
			if(mh != null)
			{
				new ReplyAction(mh, false).Run();
			}
		}

		private void OnOpenMailInWindowClick(object sender, ItemClickEventArgs e)
		{
			MailHeader mh = GetShownMail();
			if(mh != null)
			{
				new ReplyAction(mh, true).Run();
			}
		}

		/// <summary>
		/// Runs ForwardMailAction with whatever GetShownMail returns, including null.
		/// </summary>
		private void OnPrintMailClick(object sender, ItemClickEventArgs e)
		{
			new ForwardMailAction(GetShownMail()).Run();
		}

		private void OnPreviewMailClick(object sender, ItemClickEventArgs e)
		{
			MailHeader mh = GetShownMail();
			if(mh != null)
			{
				new ForwardMailAction(mh).Run();
			}
		}

		/// <summary>
		/// The toolbar delete always passes true for the recycle bin.
		/// </summary>
		private void OnDeleteClick(object sender, ItemClickEventArgs e)
		{
			DeleteSelectedMails(true);
		}

		/// <summary>
		/// Does nothing when the DeleteMailEnabled setting is off; otherwise it deletes the current
		/// selection.
		/// </summary>
		private void DeleteSelectedMails(bool useRecycleBin)
		{
			if(AppContext.GetSettings().DeleteMailEnabled)
			{
				List<MailHeader> mhs = new List<MailHeader>();
				this.CollectSelectedMails(mhs);

				DeleteMails(mhs.ToArray(), useRecycleBin);
			}
		}

		#endregion

		#region Action

		/// <summary>
		/// A failure to start the help file is traced as an error instead of propagating.
		/// </summary>
		private void OnOpenHelpClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(StringTable.HelpFileName());
			}
			catch(Exception exception)
			{
				Tracer.TraceException(exception, true, ErrorLevel.Error);
			}
		}

		private void OnAboutClick(object sender, ItemClickEventArgs e)
		{
			new AboutForm().ShowDialog(this);
		}

		private void OnWebsiteClick(object sender, ItemClickEventArgs e)
		{
			Zaltenor.Forms.BaseForm.GotoURL(StringTable.WebsiteUrl());
		}

		private void OnHelpLauncherClick(object sender, ItemClickEventArgs e)
		{
			new RegistrationAction().Run();
		}

		private void OnSupportClick(object sender, ItemClickEventArgs e)
		{
			Zaltenor.Forms.BaseForm.GotoURL(StringTable.CachedString183());
		}

		/// <summary>
		/// Starts logging to a file the user chooses. CheckFileExists is off, so a new file name is
		/// accepted. The suggested name is the assembly's product name plus the log extension, or a
		/// fixed default when there is no AssemblyProductAttribute.
		/// </summary>
		private void OnExportLogClick(object sender, ItemClickEventArgs e)
		{
			OpenFileDialog sfd = new OpenFileDialog();
			sfd.Filter = StringTable.LogFileFilter();
			object[] attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			if(attrs.Length == 0)
			{
				sfd.FileName = StringTable.DefaultLogFileName();
			}
			else
			{
				sfd.FileName = (attrs[0] as AssemblyProductAttribute).Product + StringTable.LogFileExtension();
			}
			sfd.Multiselect = false;
			sfd.CheckFileExists = false;

			if(DialogResult.OK == sfd.ShowDialog(Context.MainForm))
			{
				// defaultHint keeps the path for OnOpenLogFileClick. The clicked item disables
				// itself, so the three log handlers cannot be subscribed a second time from it.
				defaultHint = sfd.FileName;

				Tracer.LogFile = sfd.FileName;
				Log.LogInformationEvent += new Log.LogDelegate(LogInfoMessage);
				Log.LogWarningEvent += new Log.LogDelegate(LogWarningMessage);
				Log.LogErrorEvent += new Log.LogDelegate(LogDebugMessage);

				e.Item.Enabled = false;
				this.logCheckItem.Checked = true;
				this.logItem.Enabled = true;
			}
		}

		/// <summary>
		/// Error events arrive here and are written with TraceDebug under the error prefix, while
		/// warning and info messages use TraceLine.
		/// </summary>
		private void LogDebugMessage(string message)
		{
			Tracer.TraceDebug(StringTable.LogErrorPrefix() + message);
		}

		private void LogWarningMessage(string message)
		{
			Tracer.TraceLine(StringTable.LogWarningPrefix() + message);
		}

		private void LogInfoMessage(string message)
		{
			Tracer.TraceLine(StringTable.LogInfoPrefix() + message);
		}

		/// <summary>
		/// Nothing opens while defaultHint is empty; errors from the shell are traced, not thrown.
		/// </summary>
		private void OnOpenLogFileClick(object sender, ItemClickEventArgs e)
		{
			if(defaultHint != String.Empty)
			{
				try
				{
					ShellExecute.Open(defaultHint);
				}
				catch(Exception exception)
				{
					Tracer.TraceException(exception, true, ErrorLevel.Error);
				}
			}
		}

		private void OnHelpBackstageClick(object sender, BackstageViewItemEventArgs e)
		{
			SettingsForm.ShowSettings();
		}

		private void OnRefreshSearchClick(object sender, ItemClickEventArgs e)
		{
			StartSearch(true);
		}
		
		/// <summary>
		/// After a Yes answer, deletes the export configuration file, then reloads profiles first
		/// in ExportManager and then in this form. Any exception is written as a warning to a log
		/// opened for this operation.
		/// </summary>
		private void OnRestoreDefaultsClick(object sender, ItemClickEventArgs e)
		{
			if(NotifyBox.ShowQuestion(Localizer.ExportProfile_ConfirmRestoreDefaults, MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}

			using(Log log = new Log(StringTable.SaveProfilesLogName()))
			{
                try
                {
                    System.IO.File.Delete(ExportManager.ConfigPath);
                    ExportManager.ReloadProfiles();
                    ReloadExportProfiles();
                    return;
                }
                catch (Exception exc)
                {
                    log.Warning(StringTable.SaveProfilesError(), exc);
                    return;
                }
			}
		}

		/// <summary>
		/// The path goes to OpenFolderInView and into the OpenFolder job. The explicit cast to
		/// RecursiveEventArgs throws InvalidCastException if e is of another type.
		/// </summary>
		private void OnFolderSelected(object sender, FolderSelectedArgs e)
		{
			OpenFolderInView(e.GetRecursive());
			ScheduleJob(new OpenFolder(e.GetRecursive(), ((RecursiveEventArgs)e).GetRecursive()));
		}

		/// <summary>
		/// Only the first item goes to the search form, or null for an empty selection. All items
		/// and the enabled flag go into one OpenFolders job.
		/// </summary>
		private void OnFoldersOpenRequested(object sender, SelectionChangedArgs e)
		{
			OpenFolderInView(e.Items().FirstOrDefault());
			ScheduleJob(new OpenFolders(e.Items(), e.IsEnabled()));
		}

		/// <summary>
		/// Clearing the list means the job's headers are added to an empty table.
		/// </summary>
		private void OpenFolderInView(string path)
		{
			if (this.GetSearchForm().Visible)
			{
				this.GetSearchForm().SetSearchFolder(path);
			}
			AppContext.GetViewer().MailList.Clear();
		}

		/// <summary>
		/// Builds the job state: the selection in a MailJobState owned by this form, wrapped in a
		/// ProfileJobState with the profile named in the ribbon. An empty selection does nothing.
		/// </summary>
		private void OnExportMailsClick(object sender, ItemClickEventArgs e)
		{
			MailJobState mailState = new MailJobState();
			mailState.Owner = this;
			mailState.Headers = new List<MailHeader>();
			this.CollectSelectedMails(mailState.Headers);

			if (mailState.Headers.Count > 0)
			{
				ProfileJobState profileState = new ProfileJobState();
				profileState.Context = mailState;
				profileState.Profile = null;
				if (!string.IsNullOrEmpty(SelectedExportProfileName()))
				{
					profileState.Profile = ExportManager.GetProfile(SelectedExportProfileName());
				}
				// Both an empty profile name and an unknown name leave Profile null and throw
				// ErrorException with the name appended.
				if (profileState.Profile == null)
				{
					throw new ErrorException(StringTable.ProfileNotFoundPrefix() + SelectedExportProfileName());
				}

				// The list is passed by ref, so the method can replace it with a shortened list.
				ListLimiter.TrimWithWarning<MailHeader>(ref profileState.Context.Headers);

				// The dialog runs QueueSync, can be cancelled, shows without delay, and stops the
				// current job on cancel. ShowDialog blocks until it closes.
				ProgressForm progress = this.ShowProgressForm(Localizer.Action_ExportMails_Progress, new Action(profileState.QueueSync));
				progress.CancelEnabled = true;
				progress.Delayed = false;
				progress.Cancel += new EventHandler<CancelOperationKeepProgressFormEventArgs>(this.OnProgressCancelled);
				progress.ShowDialog(Context.MainForm);
			}
		}

		private void DisableMailCommands()
		{
			this.exportAdd2PdfItem.Enabled = false;
			this.exportMailItem.Enabled = false;
		}

		private void EnableMailCommands()
		{
			this.exportAdd2PdfItem.Enabled = true;
			this.exportMailItem.Enabled = true;
		}

		/// <summary>
		/// Exceptions from Hide or Dispose are swallowed; progressForm is set to null only when
		/// both calls succeed.
		/// </summary>
		private void CloseProgressForm()
		{
			if (progressForm != null)
			{
				try
				{
					progressForm.Hide();
					progressForm.Dispose();
					progressForm = null;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Any earlier progress form is closed first, so progressForm holds at most one. The caller
		/// is responsible for showing the returned form.
		/// </summary>
		private ProgressForm ShowProgressForm(string text, Action action)
		{
			CloseProgressForm();
			progressForm = new ProgressForm(text, action);
			progressForm.ShowInTaskbar = false;
			return progressForm;
		}

		private void OnProgressCancelled(object sender, EventArgs e)
		{
			StopJob();
		}

		#endregion

		#region Viewer Status

		/// <summary>
		/// Callable from any thread: Invoke runs ReportErrorInfo on the UI thread and blocks the
		/// caller until it returns. The cast throws if Context.MainForm is not a MainForm2.
		/// </summary>
		public static void ReportError(string message, Exception exception, bool isFatal, ErrorLevel level)
		{
			MainForm2 form = (MainForm2)Context.MainForm;
			form.Invoke(new ErrorCallback(form.ReportErrorInfo), new ErrorInfo { Message = message, Exception = exception, IsFatal = isFatal, Level = level });
		}

		/// <summary>
		/// Every error is traced; only fatal ones show a box, chosen by level, and other levels
		/// show none. The text is the message and the exception's message on separate lines.
		/// Context.Yield runs for every fatal error.
		/// </summary>
		private void ReportErrorInfo(ErrorInfo info)
		{
			Tracer.TraceException(info.Exception, false, info.Level);
			if (info.IsFatal)
			{
				if (info.Level == ErrorLevel.Error)
				{
					NotifyBox.ShowError(info.Message + Environment.NewLine + info.Exception.Message);
				}
				else if (info.Level == ErrorLevel.Warning)
				{
					NotifyBox.ShowWarning(info.Message + Environment.NewLine + info.Exception.Message);
				}
				Context.Yield();
			}
		}

		/// <summary>
		/// Runs on the worker thread. A job whose Run returns false leaves Result null, so
		/// OnWorkCompleted ignores it.
		/// </summary>
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			if (e.Argument is IJob)
			{
				BackgroundWorker worker = sender as BackgroundWorker;
				IJob job = e.Argument as IJob;
				if (job.Run(worker))
				{
					e.Result = job;
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread and branches on UserState. A string sets the status text, with
		/// ProgressPercentage drawn against a total of 100; for example, 40 shows 40 of 100. A
		/// header list is appended to MailList and then emptied. A ProgressStatusEventArgs updates
		/// the status and is passed to progressForm.
		/// </summary>
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (e.UserState != null)
			{
				if (e.UserState is string)
				{
					StatusActionText = e.UserState as string;
					StatusActionImage = UiResources.Picture05();
					SetProgressStatus(100L, e.ProgressPercentage);
					return;
				}
				if (e.UserState is List<MailHeader>)
				{
					List<MailHeader> headers = e.UserState as List<MailHeader>;
					AppContext.GetViewer().MailList.Add(headers.ToArray());
					headers.Clear();
					return;
				}
				if (e.UserState is ProgressStatusEventArgs)
				{
					ProgressStatusEventArgs status = e.UserState as ProgressStatusEventArgs;
					StatusActionText = status.Status.Text;
					StatusActionImage = UiResources.Picture05();
					SetProgressStatus(status.Status.Total, status.Status.Step);
					progressForm.Progress(status.Status);
				}
			}
		}

		/// <summary>
		/// Completions from a worker that StartJob has replaced are dropped. A folder job adds its
		/// pending headers in one Begin/Commit batch. An empty table shows the welcome mail;
		/// otherwise isLoading is set, which turns later ShowWelcomeEmail calls into no-ops.
		/// </summary>
		private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (sender != backgroundWorker)
			{
				return;
			}

			if (e.Result is OpenFolderBase)
			{
				OpenFolderBase job = e.Result as OpenFolderBase;
				IMailTable table = AppContext.GetViewer().MailList;
				table.Begin();
				table.Add(job.pendingHeaders.ToArray());
				table.Commit();

				StatusActionText = string.Empty;
				StatusActionImage = null;
				this.stopActionItem.Enabled = false;

				if (table.Count == 0)
				{
					ShowWelcomeEmail();
				}
				else
				{
					isLoading = true;
				}

				if (job.OpenFile)
				{
					List<MailHeader> mhs = new List<MailHeader>();
					MailHeader mh = job.MailHeaderFromFile(job.FirstFile);
					if (mh != null)
					{
						mhs.Add(mh);
					}
					// mhs holds at most one header, so this is true exactly when
					// MailHeaderFromFile returned a header, which then opens in its own window.
					if (1 == mhs.Count)
					{
						new ActionOpenSeparate(mhs[0]).Run();
						return;
					}
				}
			}
			else if (e.Result is ExportJob)
			{
				CloseProgressForm();
				SetProgressStatus(1L, 1L);
				StatusActionText = string.Empty;
				StatusActionImage = null;
			}
		}

		/// <summary>
		/// Runs at most once, because isLoading is set at the end whether or not the welcome file
		/// exists. When it does exist, the file is read, wrapped into a header, and shown with the
		/// list in welcome mode.
		/// </summary>
		private void ShowWelcomeEmail()
		{
			if (!isLoading)
			{
				MailList.Begin();
				MailList.Clear();
				if (MailList.Count < 1 && System.IO.File.Exists(AppContext.WelcomeEmailFile))
				{
					MailHeader mh = MessageToMailHeader.Wrap(MailReaderManager.Instance.ReadMessage(AppContext.WelcomeEmailFile, string.Empty), AppContext.WelcomeEmailFile);
					MailList.Add(mh);
					MailList.Commit();
					SetProgressStatus(1L, 1L);
					GetMailListView().SetListMode(ListMode.Welcome);
					GetMailListView().UpdateStatusText();
				}
				isLoading = true;
			}
		}

		/// <summary>
		/// Runs the job at once, replacing any job that is already running.
		/// </summary>
		public void ScheduleJob(IJob job)
		{
			this.StartJob(job);
		}

		/// <summary>
		/// Only one worker is kept: an existing one is stopped, disposed and dropped before the new
		/// one starts. The job is both the worker argument and currentJob, so StopJob can call Stop
		/// on it.
		/// </summary>
		private void StartJob(IJob job)
		{
			if (backgroundWorker != null)
			{
				StopJob();
				backgroundWorker.Dispose();
				backgroundWorker = null;
			}

			BackgroundWorker worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += new DoWorkEventHandler(this.OnDoWork);
			worker.ProgressChanged += new ProgressChangedEventHandler(this.OnProgressChanged);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnWorkCompleted);

			backgroundWorker = worker;
			currentJob = job;
			backgroundWorker.RunWorkerAsync(job);
			this.stopActionItem.Enabled = true;
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending; the worker still ends through
		/// RunWorkerCompleted.
		/// </summary>
		private void StopJob()
		{
			if (currentJob != null)
			{
				currentJob.Stop();
				currentJob = null;
			}
			if (backgroundWorker != null)
			{
				backgroundWorker.CancelAsync();
			}
		}

		/// <summary>
		/// Also calls ActionManager.StopCurrent, then disables the stop button.
		/// </summary>
		private void OnStopClick(object sender, ItemClickEventArgs e)
		{
			StopJob();
			ActionManager.StopCurrent();

			this.stopActionItem.Enabled = false;
		}

		private void SubscribeVisibilityChanged()
		{
			GetMailListView().VisibleChanged += new EventHandler(this.OnMailListVisibleChanged);
		}

        #endregion

		public MailHeader GetShownMail()
		{
			return ShownMail;
		}

		/// <summary>
		/// With the list visible the grid's selected count is used; otherwise the count is 1 if a
		/// mail is shown, else 0.
		/// </summary>
		private int GetSelectionCount()
		{
			int selectedCount = 0;
			if(GetMailListView().Visible)
			{
				selectedCount = GetMailListView().GetSelectedCount();
			}
			else
			{
				selectedCount = ShownMail == null ? 0 : 1;
			}
			return selectedCount;
		}

		/// <summary>
		/// Appends to mhs instead of replacing its contents. With the list visible it takes the
		/// grid selection; otherwise it takes ShownMail, or nothing when none is shown.
		/// </summary>
		private void CollectSelectedMails(ICollection<MailHeader> mhs)
		{
			if(GetMailListView().Visible)
			{
				GetMailListView().CollectSelectedMail(mhs);
				return;
			}

			if(ShownMail != null)
			{
				mhs.Add(ShownMail);
			}
		}

		private void ClearMailListSelection()
		{
			GetMailListView().ClearCheckedMail();
		}

		private void OnMailListVisibleChanged(object sender, EventArgs e)
		{
		}

		private void OnMailListHidden(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The options backstage item opens the file association dialog modally, with false passed
		/// to its constructor.
		/// </summary>
		private void OnOptionsClick(object sender, BackstageViewItemEventArgs e)
		{
			new FileAssociationDialog(false).ShowDialog(Context.MainForm);
		}

		private void OnCloseBackstageClick(object sender, BackstageViewItemEventArgs e)
		{
			CloseMainForm(true);
		}
    }
}
