/*
 * Exports a collection of mail items using components built from an export profile, and keeps a
 * static cache of export profiles and attachment file types. DoExport builds the exporter (iexp),
 * grouping manager (igrp) and repository (irep) from the profile. It queues the items into
 * accumFilesInfo and starts one task per item on a StaTaskScheduler sized by exportThreadsCount.
 * Each task runs ExportParallel, which calls ExportRecursive to carry the item through naming,
 * PreStore, ProcessItem, Store, attachment storage and both commits, checking a deadline and the
 * _stopped flag between stages. Failed items are copied to a failed-items folder and logged, and
 * the user may be asked to abort, retry or ignore. The tasks share igrp, _stopped, currentItemCnt
 * and cts, and the three static lock objects serialize naming, progress reporting and failure
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Drawing = System.Drawing;
using Threading = System.Threading.Tasks;

using Zaltenor.Mail;
using Zaltenor.SmartFormats;
using Zaltenor.SmartFormats.Mergers;
using Zaltenor.Toys;

namespace Zaltenor.Export
{
    /// <summary>
    /// Menager for export
    /// </summary>
    public class ExportManager
	{
		/// <summary>
		/// Held for the whole failure-handling block in ExportRecursive, so concurrent tasks never
		/// interleave copying failed files, appending to failed_Items.log or showing the
		/// Abort/Retry/Ignore prompt.
		/// </summary>
		private static object lockerCatch = new object();

		/// <summary>
		/// Guards the increment of currentItemCnt and the raising of ExportProgress in
		/// ExportParallel, so each handler call sees a step count that no other task has changed in
		/// the meantime.
		/// </summary>
		private static object lockerProgress = new object();

		/// <summary>
		/// Makes GetPlaceForItem and the following Next call on the shared igrp one unit, so no
		/// other task's naming call can run between reading a place and advancing the manager.
		/// </summary>
		private static object lockerNaming = new object();

        #region Constants

        /// <summary>
        /// Default format of date and time
        /// </summary>
        private const string dateFormatDefault = "MM/DD/YYYY hh:mm:ss";

		/// <summary>
		/// Default export timeou in seconds
		/// </summary>
		private const int exportTimeoutDefault = 1200;

		/// <summary>
		/// Default threads count
		/// </summary>
		private const int exportThreadsCountDefault = 15;

		#endregion

		/// <summary>
		/// Runs the whole pipeline for one item on the calling thread. After each stage it throws
		/// ExportItemException if maxExportTime has passed, so a timeout goes through the same
		/// failure path as any other item error. It returns false as soon as _stopped is seen. With
		/// processAttachment true, the naming, Store and exporter-commit steps are skipped.
		/// maxExportTime is passed by ref into StoreAttachments and Commit, so the caller sees
		/// whatever deadline results. In the finally block the item is disposed unless a retry is
		/// pending, so callers must not use item after this returns.
		/// </summary>
		public bool ExportRecursive(IRepository irep, IExporter iexp, MailItem item, DateTime startTime, bool processAttachment, ref List<FileData> attachmentFiles, ref DateTime maxExportTime)
		{
			using (var _log = new Log("ExportRecursive"))
			{
				// The deadline is reset on entry regardless of what the caller passed. For
				// example, with exportTimeout 1200, an item started at 10:00:00 fails at the first
				// check made after 10:20:00.
				maxExportTime = DateTime.Now + new TimeSpan(0, 0, this.exportTimeout);

				bool tryAnotherTime = false;
				bool res = true;
				// Loops again only when the user chooses Retry in the failure prompt; every other
				// outcome leaves tryAnotherTime false.
				do
				{
					_log.Info("Exporting item: " + item.Header.Subject);
					
					tryAnotherTime = false;
					
					// Starts empty, so in attachment mode PreStore receives an empty place, and
					// the catch block can tell that no place was assigned before the failure.
					var group = string.Empty;
					
					IExportData data = null;
					try
					{
						if (!processAttachment)
						{
							lock (lockerNaming)
							{
								// The grouping manager is shared by all tasks rather than cloned
								// like irep and iexp, which is why this call pair runs under
								// lockerNaming.
								group = igrp.GetPlaceForItem(item);
								igrp.Next();
							}
						}

						if (DateTime.Now > maxExportTime)
							throw new ExportItemException("Export message timout");

						if (_stopped)
							return false;

						// PreStore may return a different place; its result replaces group, and
						// Store and the failure handler then use the new value.
						group = irep.PreStore(group);

						if (DateTime.Now > maxExportTime)
							throw new ExportItemException("Export message timout");

						if (_stopped)
							return false;

						_log.Info("Before iexp.ProcessItem");

						// attachmentFiles is passed by ref, so the exporter can fill or replace
						// the list that StoreAttachments and Commit receive later.
						data = iexp.ProcessItem(item, maxExportTime, processAttachment, ref attachmentFiles);

						_log.Info("After iexp.ProcessItem");

						if (DateTime.Now > maxExportTime)
							throw new ExportItemException("Export message timout");

						if (_stopped)
							return false;

						// If the exporter returned data without a source item, the current item is
						// attached so that Store and StoreAttachments can reach it.
						if (data != null && data.Item == null)
						{
							data.Item = item;
						}

						if (!processAttachment)
						{
							_log.Info("Before irep.Store");

							// Store returns the place where the item actually ended up. That value
							// is what GetPlaceForAttachments and iexp.Commit receive.
							group = irep.Store(group, data, processAttachment, iexp);

							_log.Info("After irep.Store");
						}

						if (DateTime.Now > maxExportTime)
							throw new ExportItemException("Export message timout");

						if (_stopped)
							return false;

						if (iexp.SaveAttachments) // save attachments only after item was saved
						{
							_log.Info("Before igrp.GetPlaceForAttachments");

							// The attachment folder is derived from the group value that Store
							// returned. Moving this above Store would pass the pre-store place
							// instead.
							var att_folder = igrp.GetPlaceForAttachments(group);

							_log.Info("After igrp.GetPlaceForAttachments");

							if (DateTime.Now > maxExportTime)
								throw new ExportItemException("Export message timout");

							if (_stopped)
								return false;

							_log.Info("Before irep.StoreAttachments");

							irep.StoreAttachments(att_folder, data, processAttachment, attachmentFiles, ref maxExportTime);

							_log.Info("After irep.StoreAttachments");

							if (DateTime.Now > maxExportTime)
								throw new ExportItemException("Export message timout");

							if (_stopped)
								return false;
						}

						_log.Info("Before irep.Commit");

						// Receives the configured exportTimeout and the deadline by ref, then the
						// deadline is checked again once Commit returns.
						irep.Commit(processAttachment, attachmentFiles, ref maxExportTime, true, exportTimeout);

						_log.Info("After irep.Commit");

						if (DateTime.Now > maxExportTime)
							throw new ExportItemException("Export message timout");

						if (_stopped)
							return false;

						// Only for top-level items: the list of stored files is recorded into the
						// exporter and passed to iexp.Commit with the final place. filesList stays
						// null when attachments are not saved.
						if (!processAttachment)
						{
							List<FileData> filesList = null;

							if (iexp.SaveAttachments)
							{
								// process attachments - save list of it

								filesList = irep.GetStoredFilesList();

								if (filesList != null)
								{
									iexp.SaveAttachmentsInfo(filesList, item);
								}
							}

							if (DateTime.Now > maxExportTime)
								throw new ExportItemException("Export message timout");

							if (_stopped)
								return false;

							_log.Info("Before iexp.Commit");

							iexp.Commit(group, item, filesList);

							_log.Info("After iexp.Commit");

							if (DateTime.Now > maxExportTime)
								throw new ExportItemException("Export message timout");

							if (_stopped)
								return false;
						}
					}
					catch (ExportItemException ex)
					{
						// try to copy failed message to separate dir (if specified) to try to open it later

						lock (lockerCatch)
						{
							string dir = string.Empty;

							string outputDir = string.Empty;

							// outputDir is the directory part of the item's assigned place, and
							// stays empty when the failure happened before any place was assigned.
							if (!string.IsNullOrEmpty(group))
								outputDir = System.IO.Path.GetDirectoryName(group);

							// Target folder priority: the profile's CopyFailedTo, then the
							// LastUsedFolder setting, then the item's own output folder. For
							// example, with both settings empty and group "C:\out\a.eml", failed
							// items go to "C:\out".
							if (!string.IsNullOrEmpty(profile.MiscProperties["CopyFailedTo"].Value))
							{
								dir = profile.MiscProperties["CopyFailedTo"].Value;
							}
							else if (!string.IsNullOrEmpty(Zaltenor.Export.Properties.Settings.Default.LastUsedFolder))
							{
								dir = Zaltenor.Export.Properties.Settings.Default.LastUsedFolder;
							}
							else
							if (!string.IsNullOrEmpty(outputDir))
								dir = outputDir;

							string res_file_name = "";

							try
							{

								if (!string.IsNullOrEmpty(dir))
								{
									if (!System.IO.Directory.Exists(dir))
										System.IO.Directory.CreateDirectory(dir);

									// The failed copy keeps the source file name. Outlook and
									// Exchange items get a .msg extension because they are written
									// with item.Save rather than copied from SourcePath.
									res_file_name = System.IO.Path.GetFileName(item.Header.SourcePath);
									if (item.Header.SourceFormat == MailFileFormat.MICROSOFT_OUTLOOK || item.Header.SourceFormat == MailFileFormat.MICROSOFT_EXCHANGE)
										res_file_name = System.IO.Path.ChangeExtension(res_file_name, "msg");

									ExportHelper helper = new ExportHelper();

									// The name is passed through AddSuffixToFilename for the
									// target folder with the "_0000" pattern. The returned name,
									// not the source name, is used for the copy and compared in
									// the log entry.
									res_file_name = helper.AddSuffixToFilename(dir, res_file_name, "_0000", null, false, ExportHelper.TargetType.File);

									res_file_name = System.IO.Path.Combine(dir, res_file_name);

									// An existing file at the target path is deleted first. If
									// deletion fails, the copy is skipped instead of throwing,
									// since File.Copy without overwrite would fail on the existing
									// file.
									bool good_to_delete_or_copy = true;
									if (System.IO.File.Exists(res_file_name))
									{
										try
										{
											System.IO.File.Delete(res_file_name);
										}
										catch
										{
											good_to_delete_or_copy = false;
										}
									}

									if (good_to_delete_or_copy)
									{
										// Files from other formats are copied as-is from
										// SourcePath. Outlook and Exchange items are saved from
										// the in-memory item, and a failing Save is ignored.
										if (item.Header.SourceFormat != MailFileFormat.MICROSOFT_OUTLOOK && item.Header.SourceFormat != MailFileFormat.MICROSOFT_EXCHANGE)
											System.IO.File.Copy(item.Header.SourcePath, res_file_name);
										else
										{
											try
											{
												// item must be saved again because it was updated by Exporter
												item.Save(res_file_name);
											}
											catch
											{ }
										}
									}
								}
							}
							catch (Exception exc)
							{
								// Any folder or copy error leaves the catch block as an
								// ExportException. The log entry and the StopOnError prompt are
								// then skipped, and ExportParallel's general catch shows the
								// error.
								throw new ExportException(Localizer.Exception_CopyFailedTo, exc);
							}

							// write error message to the dir with failed messages
							if (!string.IsNullOrEmpty(dir))
							{
								// Includes up to three levels of exception messages, innermost
								// first. For example, an inner "Disk full" under "Store failed"
								// gives: Error message: "Disk full: Store failed".
								string err_msg = string.Empty;

								if (ex.InnerException == null)
									err_msg += string.Format("Error message: \"{0}\", ", ex.Message);
								else if (ex.InnerException.InnerException == null)
									err_msg += string.Format("Error message: \"{0}: {1}\", ", ex.InnerException.Message, ex.Message);
								else
									err_msg += string.Format("Error message: \"{0}: {1}: {2}\", ", ex.InnerException.InnerException.Message, ex.InnerException.Message, ex.Message);

								err_msg += string.Format("Source file: \"{0}\", ", item.Header.SourcePath);

								// The copy's path is logged only when its file name differs from
								// the source name, which happens when the suffix step or the .msg
								// change renamed it.
								if (System.IO.Path.GetFileName(res_file_name) != System.IO.Path.GetFileName(item.Header.SourcePath))
									err_msg += string.Format("Failed dir file: \"{0}\", ", res_file_name);

								if (item.Header.SourceFormat == MailFileFormat.MICROSOFT_OUTLOOK || item.Header.SourceFormat == MailFileFormat.MICROSOFT_EXCHANGE)
									err_msg += string.Format("Internal path: \"{0}\", ", item.Header.InternalPath);

								err_msg += string.Format("From: \"{0}\", ", item.Header.From);
								err_msg += string.Format("To: \"{0}\", ", item.Header.To);
								err_msg += string.Format("Subject: \"{0}\", ", item.Header.Subject);

								// Times use the dateFormat given to the constructor; each time is
								// written only if the header reports that it has one.
								if (item.Header.HasSubmitTime) err_msg += string.Format("Submit time: \"{0}\", ", item.Header.SubmitTime.ToString(dateFormat));
								if (item.Header.HasDeliveryTime) err_msg += string.Format("Received time: \"{0}\", ", item.Header.DeliveryTime.ToString(dateFormat));

								err_msg += string.Format("Size: \"{0}\"" + Environment.NewLine, item.Header.Size);

								// Written in UTF-16 (Encoding.Unicode) to failed_Items.log in the
								// chosen folder. DoExport's finally block looks for a file with
								// this same name to tell the user where it is.
								System.IO.File.AppendAllText(System.IO.Path.Combine(dir, "failed_Items.log"), err_msg, System.Text.Encoding.Unicode);
							}

							// Defaults to stopping: if the StopOnError property is missing or its
							// value does not parse as a boolean, the exception is swallowed and
							// stop stays true.
							bool stop = true;

							try
							{
								stop = bool.Parse(profile.MiscProperties["StopOnError"].Value);
							}
							catch
							{}

							if (_stopped)
								return false;

							// Without both stop and ex.Prompt the failure is simply skipped:
							// tryAnotherTime stays false, the item is disposed and the loop ends.
							if (stop && ex.Prompt)
							{
								string message = Localizer.EM_ErrorDuringExport + ": " + item.Header.Subject + "\n" + ex.Message;

								if (ex.InnerException != null)
									message += Environment.NewLine + ex.InnerException.Message;

								DialogResult result = NotifyBox.ShowQuestion(message, MessageBoxButtons.AbortRetryIgnore);

								if (result == DialogResult.Abort)
								{
									// Setting _stopped makes other tasks stop at their next check
									// and DoExport stop queuing items. ExportParallel turns the
									// CancelException into cancelling cts.
									_stopped = true;
									throw new CancelException(Localizer.EM_AbortedByUser);
								}
								else if (result == DialogResult.Retry)
								{
									// Retry rolls back the repository, repeats the loop with the
									// same item, and grants a fresh full timeout.
									irep.Revert();
									tryAnotherTime = true;
									maxExportTime = DateTime.Now + new TimeSpan(0, 0, this.exportTimeout);
								}
							}
						}
					}
					finally
					{
						// data is disposed after every pass, including retries. The item is kept
						// only for a retry, because the next pass reuses it.
						if (data != null)
						{
							data.Dispose();
							data = null;
						}

						if (item != null && !tryAnotherTime)
						{
							item.Dispose();
							item = null;
						}
					}

					Context.Yield();

				} while (tryAnotherTime);

				return res;
			}
		}

		/// <summary>
		/// Body of each scheduled task. It wraps ExportRecursive with a fresh attachment list and
		/// deadline, cancels the shared cts on CancelException, and shows any other exception.
		/// Afterwards it counts the item and reports progress whether the export succeeded or
		/// failed.
		/// </summary>
		public bool ExportParallel(CancellationToken ct, IRepository irep, IExporter iexp, MailItem item, int totalEmailsCount, DateTime startTime)
		{
			using (var _log = new Log("ExportParallel"))
			{
				if (_stopped)
					return false;

				// Passed by ref, but ExportRecursive overwrites it on entry, so this initial value
				// is not used as the deadline.
				DateTime maxTime = DateTime.Now + new TimeSpan(0, 0, this.exportTimeout);

				List<FileData> attachmentFiles = new List<FileData>();

				bool result = false;

				try
				{
					result = ExportRecursive(irep, iexp, item, startTime, false, ref attachmentFiles, ref maxTime);
				}
				catch (CancelException)
				{
					cts.Cancel();
				}
				catch (Exception ex)
				{
					string message = Localizer.EM_ErrorDuringExport + ": " + Environment.NewLine + ex.Message;

					if (ex.InnerException != null)
						message += Environment.NewLine + ex.InnerException.Message;

					NotifyBox.ShowError(message);
				}

				lock (lockerProgress)
				{
					// Counts finished items, failed ones included, under lockerProgress, so the
					// step and time estimate in each event are consistent.
					currentItemCnt++;
					if (this.ExportProgress != null)
					{
						// fire event add to progress from item
						ProgressStatusEventArgs progressE = new ProgressStatusEventArgs();

						progressE.Status.Total = totalEmailsCount;
						progressE.Status.Step = currentItemCnt;

						TimeSpan tsD = DateTime.Now - startTime;

						// Remaining time is the average time per finished item multiplied by the
						// items left. For example, 30 s elapsed after 10 of 40 items gives 3000 ms
						// each, 90000 ms remaining, shown as 00:01:30. The Hours field leaves out
						// whole days.
						float afterPer = ((float)tsD.TotalMilliseconds / currentItemCnt);
						float remain = afterPer * (float)(totalEmailsCount - currentItemCnt);

						tsD = TimeSpan.FromMilliseconds((double)remain);

						progressE.Status.Text = "[ " + currentItemCnt.ToString() + " / " + totalEmailsCount.ToString() + " ] " + Localizer.EM_ProgressDoneRemains + " " + string.Format("{0:D2}:{1:D2}:{2:D2}", tsD.Hours, tsD.Minutes, tsD.Seconds);

						this.ExportProgress(this, progressE);

						// A handler can cancel. DoExport passes cts.Token as ct, so after
						// cts.Cancel the throw fires at once and ends this task as canceled.
						if (progressE.Canceled)
						{
							_stopped = true;
							cts.Cancel();
							ct.ThrowIfCancellationRequested();
						}
					}
				}

				return result;
			}
		}

        #region Events

        /// <summary>
        /// Raised once by DoExport with Step 0 before any work, then after each item from scheduler
        /// threads under lockerProgress. Handlers therefore run off the calling thread and may set
        /// Canceled.
        /// </summary>
        public event EventHandler<ProgressStatusEventArgs> ExportProgress;

        #endregion

        #region Properties

        /// <summary>
        /// Folder to put output files
        /// </summary>
        private string _outputDir = String.Empty;

        /// <summary>
        /// Shared by every task: its token is given to StartNew and WaitAny and passed into
        /// ExportParallel. Cancelling it stops tasks that have not yet started and ends the wait in
        /// DoExport.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

		/// <summary>
		/// Also decides military time in DoExport: a format without "tt" is treated as 24-hour.
		/// </summary>
		private string dateFormat = dateFormatDefault;
		private int exportTimeout = exportTimeoutDefault;
		/// <summary>
		/// Sets the scheduler's thread count, and the task count DoExport waits to drop below after
		/// queuing; the constructor may lower it.
		/// </summary>
		private int exportThreadsCount = exportThreadsCountDefault;

        private AccumulatorFilesInfo accumFilesInfo = new AccumulatorFilesInfo();

		/// <summary>
		/// Set by StopExport, by Abort in the failure prompt, or by a cancelled progress event. It
		/// is read between pipeline stages and before each task is queued.
		/// </summary>
		private bool _stopped;

		/// <summary>
		/// Reset to zero at the start of each DoExport run; read and written by tasks only under
		/// lockerProgress.
		/// </summary>
		private int currentItemCnt;

		/// <summary>
		/// These fields are assigned by DoExport. Tasks receive clones of irep and iexp, while igrp
		/// is used directly by all tasks.
		/// </summary>
		public IExporter iexp;

		public IGroupingManager igrp;

		public IRepository irep;

		public ExportProfile profile;
        #endregion

        #region Contructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ExportManager(
			string dateFormat = dateFormatDefault,
			int exportTimeout = exportTimeoutDefault,
			int exportThreadsCount = exportThreadsCountDefault)
        {
            // form attributes
			this.dateFormat = dateFormat;

			this.exportTimeout = exportTimeout;

			this.exportThreadsCount = exportThreadsCount;

			// lower on old machines

			if (IntPtr.Size == System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)))
			{
				// Applies when IntPtr is the size of an int, that is, in a 32-bit process. The
				// count becomes 1, except that the default 15 maps to 2 and 40 maps to 4. So new
				// ExportManager() gets 2 threads there, and passing 8 gets 1.
				this.exportThreadsCount = 1;
				switch (exportThreadsCount)
				{
					case exportThreadsCountDefault:
						this.exportThreadsCount = 2;
						break;
					case 40:
						this.exportThreadsCount = 4;
						break;
				}
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Get/Set folder to put output files into
        /// </summary>
        public string OutputDir
        {
            get
            {
                return _outputDir;
            }
            set
            {
                _outputDir = value;
            }
        }

        /// <summary>
        /// Get supported formats
        /// </summary>
        public static string[] SupportedFormats
        {
            get
            {
                // These are the description strings of the ExportFormat members, the same strings
                // CreateExporter parses back from profile.Format.
                List<string> strings = EnumHelper.ToDescriptionList(typeof(ExportFormat));

                return strings.ToArray();
            }
        }

        /// <summary>
        /// Reload profiles
        /// </summary>
        public static void ReloadProfiles()
        {
            // Clearing the cache makes LoadProfiles read the profile store again instead of
            // returning the cached dictionary.
            _profiles = null;

            LoadProfiles();
        }

        /// <summary>
        /// Get exports profiles list
        /// </summary>
        public static string[] Profiles
        {
            get
            {
                // Loads the cache on first use, then returns the profile names in the dictionary's
                // key order.
                LoadProfiles();

                string[] ar = new string[_profiles.Count];

                _profiles.Keys.CopyTo(ar, 0);

                return ar;
            }
        }

        /// <summary>
        /// Get attachments file types
        /// </summary>
        public static AttachmentFileTypes GetAttachmentFileTypes
        {
            get
            {
                // Loads the cache on first use; later calls return the same cached object.
                LoadAttachmentFileTypes();

                return _attachmentFileTypes;
            }

        }

        /// <summary>
        /// Indicates if CUI messages must be excluded from export
        /// </summary>
        public bool ExcludeCUI { get; set; }

        #endregion

        #region Private properties

        /// <summary>
        /// Where to get/store profiles settings
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                return _configPath;
            }
            set
            {
                _configPath = value;
            }
        }

        /// <summary>
        /// Where to get/store attachments file types
        /// </summary>
        public static string AttachmentFileTypesPath
        {
            get
            {
                return _attachmentFileTypesPath;
            }
            set
            {
                _attachmentFileTypesPath = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Do export
        /// </summary>
        /// <param name="mailItems"> Array of emails to be exported </param>
        /// <param name="profile"> Profile to use </param>
        public void DoExport(System.Collections.Generic.ICollection<IMailItem> mailItems, ExportProfile profile)
		{
			// Runs one export. It clears the global stop flags, returns early on empty input, and
			// builds and initializes the repository and then the exporter, returning silently if
			// either Init reports false. It sends an opening progress event that may cancel,
			// schedules one task per item, and waits for all of them. It then calls Finish on the
			// repository and then on the exporter. CancelException reaches the caller; other
			// errors are shown. The finally block points the user to the failed-items log if one
			// exists.
			using (Zaltenor.Toys.Log _log = new Log("DoExport"))
			{
				// The static ExportStatus and MergeStatus flags are cleared, so a StopExport from
				// an earlier run does not block this one.
				ExportStatus.stopped = false;

				MergeStatus.stopped = false;

            // check email messages selected
            if ((mailItems == null) || (mailItems.Count <= 0))
            {
                return;
            }

            try
            {
                this.profile = profile;

                iexp = CreateExporter(profile, dateFormat);

                // Command.CultureInfo.DateTimeFormat.ShortTimePattern does not work correctly
				bool military = !dateFormat.Contains("tt");

				// military is true when dateFormat has no "tt" AM/PM designator, as with the
				// default "MM/DD/YYYY hh:mm:ss".
				igrp = CreateGroupingManager(profile, military);

				// The repository receives this manager and the shared accumFilesInfo, so some
				// repositories can reach the same queued item list.
				irep = CreateRepository(profile, this, accumFilesInfo);
                // OutputDir must be set before Init, which runs next.
                irep.OutputDir = OutputDir;

                // The repository is initialized first because iexp.Init receives it.
                if (!irep.Init())
                    return;

                if (!iexp.Init(irep))
                    return;

                // fire event add to progress from item
                ProgressStatusEventArgs progressE = new ProgressStatusEventArgs();

                progressE.Status.Total = mailItems.Count;
                progressE.Status.Step = 0;
                progressE.Status.Text = "";

                // Send event
                if (this.ExportProgress != null)
                    this.ExportProgress(this, progressE);

                // A handler cancelling the opening event ends the run before any item is queued;
                // Finish is not called.
                if (progressE.Canceled)
                {
                    return;
                }

                // Non-null items are wrapped in accumulator entries in input order, and null
                // entries are skipped. mailItems.Count, nulls included, is still used as the
                // progress total. Each item must be a MailItem, or the cast throws and the general
                // catch shows the error.
                var enumerator = mailItems.GetEnumerator();

				_log.Info("Enum input emails");

				while (enumerator.MoveNext())
				{
					if (enumerator.Current != null)
					{
						AccumulatorTempFileInfo accumTempFileInfo = new AccumulatorTempFileInfo();

						accumTempFileInfo.mailItem = (MailItem)enumerator.Current;

						accumFilesInfo.filesList.AddLast(accumTempFileInfo);
					}
				}

				currentItemCnt = 0;

				DateTime startTime = DateTime.Now;
				List<Threading.Task> tasksList = new List<Threading.Task>();

				// The scheduler is created with exportThreadsCount threads; every task below is
				// started on it.
				StaTaskScheduler scheduler = new StaTaskScheduler(this.exportThreadsCount);
				int taskCounter = 0;

				bool isExit = false;
				do
				{
					taskCounter = 0;

					// Accumulator export mode
					foreach (var accumTempFileInfo in accumFilesInfo.filesList.ToList())
					{
						System.Action action = null;


						var item = accumTempFileInfo.mailItem;

						// Checked before each item is queued, so a stop during queuing leaves the
						// remaining items unscheduled.
						if (_stopped)
						{
							isExit = true;
							break;
						}

						taskCounter++;

						// An item is skipped only when ExcludeCUI is set and CUIFilter.ContainsCUI
						// reports true for it.
						if (!ExcludeCUI || !CUIFilter.ContainsCUI(item))
						{
							try
							{
								if (action == null)
									action = () =>
										   {
											   // Each task works on its own clones of irep, iexp
											   // and the item, while cts and igrp are shared. item
											   // is declared inside the loop body, so each lambda
											   // captures its own item.
											   ExportParallel(cts.Token, (IRepository)irep.Clone(), (IExporter)iexp.Clone(), (MailItem)item.Clone(), mailItems.Count, startTime);
										   };

								Threading.Task task = Threading.Task.Factory.StartNew(
									action,
									cts.Token,
									Threading.TaskCreationOptions.None,

									scheduler);

								tasksList.Add(task);
							}
							catch (AggregateException ae)
							{
								foreach (var ex in ae.InnerExceptions)
								{                                    // Handle exceptions
									throw ae.InnerException;
								}
							}
						}
					}

					// Set unconditionally after the pass, so the outer do loop makes one pass over
					// the items.
					isExit = true;

					try
					{
						// Returns when any task finishes. It throws OperationCanceledException
						// once cts is cancelled, which is caught here.
						Threading.Task.WaitAny(tasksList.ToArray(), cts.Token);
					}
					catch (OperationCanceledException)
					{
						isExit = true;
					}

					// limitation of threads count

					Predicate<Threading.Task> threadCountPredicate = x =>
					{
						return x.IsCompleted || x.IsFaulted || x.IsCanceled;
					};

					do
					{
						tasksList.RemoveAll(threadCountPredicate);
						Thread.Sleep(10);
						Application.DoEvents();
					}
					while (tasksList.Count >= this.exportThreadsCount);

				}
				while (!isExit);

				// wait until all is done

				Predicate<Threading.Task> endListPredicate = x =>
				{
					return x.IsCompleted || x.IsFaulted || x.IsCanceled;
				};

				// Waits in the same way until every task has ended; only then are the repository
				// and exporter finished.
				do
				{
					tasksList.RemoveAll(endListPredicate);
					Thread.Sleep(10);
					Application.DoEvents();
				}
				while (tasksList.Count > 0);

				_log.Info("Before irep.Finish");

                // The repository is finished first, then the exporter, which receives that
                // repository.
                irep.Finish();

				_log.Info("Before iexp.Finish");

                iexp.Finish(irep);
            }
            catch (CancelException ex)
            {
                throw ex;
            }
            catch (ExportException ex)
            {
                // ExportException, including a failure to copy into the failed-items folder, is
                // shown with EM_ErrorDuringExport; other exceptions use EM_ErrorDuringExport2.
                string message = Localizer.EM_ErrorDuringExport + ": " + Environment.NewLine + ex.Message;

                if (ex.InnerException != null)
                    message += Environment.NewLine + ex.InnerException.Message;

				// normal error - only program can cause program crash
                NotifyBox.ShowError(message);
            }
            catch (Exception ex)
            {
                string message = Localizer.EM_ErrorDuringExport2 + Environment.NewLine + ex.Message;

                if (ex.InnerException != null)
                    message += Environment.NewLine + ex.InnerException.Message;

				// normal error - only program can cause program crash
                NotifyBox.ShowError(message);
            }
            finally
            {
				// error reporting

				string dir = "";
                // Looks for the log in CopyFailedTo or LastUsedFolder only, not in the
                // output-folder fallback used when writing it. With both empty, Combine yields a
                // bare "failed_Items.log" resolved against the current directory.
                if (!string.IsNullOrEmpty(profile.MiscProperties["CopyFailedTo"].Value))
				{
					dir = profile.MiscProperties["CopyFailedTo"].Value;
				}
				else if (!string.IsNullOrEmpty(Zaltenor.Export.Properties.Settings.Default.LastUsedFolder))
				{
					dir = Zaltenor.Export.Properties.Settings.Default.LastUsedFolder;
				}

				dir = System.IO.Path.Combine(dir, "failed_Items.log");

                // prompt to see failed items log
                if (System.IO.File.Exists(dir))
                {
					NotifyBox.ShowWarning(string.Format(Localizer.EM_LogFileLocation, dir));
                }
				}
            }
        }

		/// <summary>
		/// Has the EventHandler signature, so it can be attached directly to a UI event. Stages
		/// already running notice the flags only at their next check.
		/// </summary>
		public void StopExport(object sender, EventArgs e)
		{
			this._stopped = true;
			ExportStatus.stopped = true;
			MergeStatus.stopped = true;
		}

		/// <summary>
        /// Create Exporter
        /// </summary>
        /// <param name="profile"> Export profile </param>
        private static IExporter CreateExporter(ExportProfile profile, string dateFormat)
        {
            IExporter iexp;

            // Maps the profile's format description to an exporter. CSV and XML output depend on
            // the method: single file or one file per message.
            var e = (ExportFormat)EnumHelper.ParseDescription(typeof(ExportFormat), profile.Format);
            // The description in profile.Format is cast to ExportFormat; CSV and XML then split on
            // profile.Method.
            switch (e)
			{
				case ExportFormat.SourceFormat:
				case ExportFormat.WithoutBody:
					iexp = new Exporters.SimpleExporter(profile, dateFormat);
					break;

				case ExportFormat.HTML:
					iexp = new Exporters.HtmlExporter(profile, dateFormat);
					break;

				case ExportFormat.PDF:
					iexp = new Exporters.PdfExporter(profile, dateFormat);
					break;

				case ExportFormat.TXT:
					iexp = new Exporters.TextExporter(profile, dateFormat);
					break;

				case ExportFormat.CSV:
					if (profile.Method == ExportProfile.epMethod.SingleFile)
					{
						iexp = new Exporters.SingleCSVExporter(profile, dateFormat);
					}
					else
					{
						iexp = new Exporters.CsvExporter(profile, dateFormat);
					}
					break;

				case ExportFormat.MHT:
					iexp = new Exporters.MhtExporter(profile, dateFormat);
					break;

				case ExportFormat.JPG:
					// All five image formats share BitmapExporter and differ only in the
					// ImageFormat passed in.
					iexp = new Exporters.BitmapExporter(profile, Drawing.Imaging.ImageFormat.Jpeg, dateFormat);
					break;

				case ExportFormat.PNG:
					iexp = new Exporters.BitmapExporter(profile, Drawing.Imaging.ImageFormat.Png, dateFormat);
					break;

				case ExportFormat.BMP:
					iexp = new Exporters.BitmapExporter(profile, Drawing.Imaging.ImageFormat.Bmp, dateFormat);
					break;

				case ExportFormat.GIF:
					iexp = new Exporters.BitmapExporter(profile, Drawing.Imaging.ImageFormat.Gif, dateFormat);
					break;

				case ExportFormat.TIFF:
					iexp = new Exporters.BitmapExporter(profile, Drawing.Imaging.ImageFormat.Tiff, dateFormat);
					break;

				case ExportFormat.EML:
					iexp = new Exporters.EmlExporter(profile, dateFormat);
					break;

				case ExportFormat.MBOX:
					iexp = new Exporters.MboxExporter(profile, dateFormat);
					break;

				case ExportFormat.DOCX:
					// DOCX and ODT share DocxExporter, which is selected by its Format argument.
					iexp = new Exporters.DocxExporter(profile, Exporters.DocxExporter.Format.Docx, dateFormat);
					break;

				case ExportFormat.ODT:
					iexp = new Exporters.DocxExporter(profile, Exporters.DocxExporter.Format.Odt, dateFormat);
					break;

				case ExportFormat.XML:
					if (profile.Method == ExportProfile.epMethod.SingleFile)
						iexp = new Exporters.SingleXMLExporter(profile, dateFormat);
					else
						iexp = new Exporters.XMLExporter(profile, dateFormat);
					break;

				default:
					// A format that parses but has no case here ends DoExport with this exception,
					// which the general catch shows.
					throw new System.NotImplementedException(profile.Format + " exporter not implemented yet");
			}

			return iexp;
		}

		private static IGroupingManager CreateGroupingManager(ExportProfile profile, bool militaryTime)
		{
			return new GroupingManager(profile, militaryTime);
		}

		/// <summary>
		/// Chooses the repository from method, store and format. With the single-file method, PDF,
		/// CSV, DOCX, MBOX and XML each get their own repository. A folder store with XML gets
		/// XmlRepository. Otherwise the store type picks FolderRepository or ZipRepository.
		/// </summary>
		private static IRepository CreateRepository(
			ExportProfile profile,
			ExportManager exportManager,
			AccumulatorFilesInfo accumFilesInfo)
		{
			IRepository irep = null;

			var fileFormat = EnumHelper.ParseDescription(typeof(ExportFormat), profile.Format);

            if (profile.Method == ExportProfile.epMethod.SingleFile && fileFormat != null)
            {
                if ((ExportFormat)fileFormat == ExportFormat.PDF)
                {
                    irep = new Repositories.PdfRepository(profile, exportManager, accumFilesInfo);
                }
                else if ((ExportFormat)fileFormat == ExportFormat.CSV)
                {
                    irep = new Repositories.SingleCSVRepository(profile);
                }
                else if ((ExportFormat)fileFormat == ExportFormat.DOCX)
                {
                    irep = new Repositories.SingleDocRepository(profile, exportManager, accumFilesInfo);
                }
				else if ((ExportFormat)fileFormat == ExportFormat.MBOX)
				{
					// MBOX in single-file mode uses the FolderRepository constructor that takes
					// only the profile, unlike the folder-store case, which also passes the
					// manager.
					irep = new Repositories.FolderRepository(profile);
				}
				else if ((ExportFormat)fileFormat == ExportFormat.XML)
				{
					irep = new Repositories.SingleXmlRepository(profile, exportManager);
				}
			}
			else if (profile.Store == ExportProfile.epStore.Folder && (ExportFormat)fileFormat == ExportFormat.XML)
			{
				irep = new Repositories.XmlRepository(profile, exportManager);
			}
			else
			{
				switch (profile.Store)
				{
					case ExportProfile.epStore.Folder:
						irep = new Repositories.FolderRepository(profile, exportManager);
						break;

					case ExportProfile.epStore.Zip:
						irep = new Repositories.ZipRepository(profile);
						break;

					default:
						throw new System.NotImplementedException(profile.Store + " repository not implemented yet");
				}
			}

            return irep;
        }

        /// <summary>
        /// Get profile by its name
        /// </summary>
        /// <param name="name"> Name if profile to return </param>
        /// <returns> Profile or null if not found </returns>
        public static ExportProfile GetProfile(string name)
		{
			// Makes sure the cache is loaded before any lookup.
			LoadProfiles();

			ExportProfile profile = null;

			// A null or empty name gives a newly built default profile that is not stored in the
			// cache. An unknown name gives null, because the KeyNotFoundException is swallowed.
			if (string.IsNullOrEmpty(name))
				profile = CreateDefaultProfile();
			else
			{
				try
				{
					profile = _profiles[name];
				}
				catch (KeyNotFoundException)
				{}
            }

            return profile;
        }

        /// <summary>
        /// Create default profile and return it
        /// </summary>
        public static ExportProfile CreateDefaultProfile()
        {
            // Builds a new profile on every call, so callers never share this instance. It is also
            // the fallback when the profile store is empty or no name is given. StopOnError true
            // matches the fallback in ExportRecursive, and the empty CopyFailedTo sends failures
            // to LastUsedFolder or the output folder.
            ExportProfile profile = new ExportProfile();

            profile.Format = "Source Format";

            profile.Method = ExportProfile.epMethod.Individual;
            profile.MethodProperties.Add("FileNaming", new Property(0, new string[] { "Source", "Subject", "Custom" }, Zaltenor.SmartFormats.Localizer.Desc_FileNaming));
            profile.MethodProperties.Add("PickString", new Property("<From:Email>_<Subject>_<Sent:Date>"));
			profile.MethodProperties.Add("InvalidNameHandler", new Property(0, new string[] { "Ask", "Fill" }, Zaltenor.SmartFormats.Localizer.Desc_InvalidNameHandler));
            profile.MethodProperties.Add("FillString", new Property("", Zaltenor.SmartFormats.Localizer.Desc_FillString));

            profile.MethodProperties.Add("SingleFileMethod", new Property(0, new string[] { "Ask", "Predefined" }, string.Empty));
            profile.MethodProperties.Add("SingleFileName", new Property("", Property.ValueType.File, string.Empty));


            profile.AttachmentPolicy = ExportAttachmentAction.DoNotExport;

            profile.Store = ExportProfile.epStore.Folder;
            profile.StoreProperties.Add("RootFolder", new Property("", Property.ValueType.Directory, Zaltenor.SmartFormats.Localizer.Desc_RootFolder));
            profile.StoreProperties.Add("ZipFile", new Property("", Property.ValueType.File, Zaltenor.SmartFormats.Localizer.Desc_ZipFile));
            profile.StoreProperties.Add("ZipLevel", new Property(2, new string[] { "None", "Low", "Medium", "High" }, Zaltenor.SmartFormats.Localizer.Desc_ZipLevel));
            profile.StoreProperties.Add("ZipPasswd", new Property("", Zaltenor.SmartFormats.Localizer.Desc_ZipPasswd));

            profile.AttachmentLabel = true;
            profile.ZipTarget = false;

            profile.ZipProperties.Add("ZipLevel", new Property(2, new string[] { "None", "Low", "Medium", "High" }, Zaltenor.SmartFormats.Localizer.Desc_ZipLevel));
            profile.ZipProperties.Add("ZipPasswd", new Property("", Zaltenor.SmartFormats.Localizer.Desc_ZipPasswd));

            profile.MiscProperties.Add("OnExistingFile", new Property(0, new string[] { "AddSuffix", "Overwrite", "Ask" }, Zaltenor.SmartFormats.Localizer.Desc_OnExistingFile));
            profile.MiscProperties.Add("StopOnError", new Property(true, Zaltenor.SmartFormats.Localizer.Desc_StopOnError));
            profile.MiscProperties.Add("CopyFailedTo", new Property("", Property.ValueType.Directory, Zaltenor.SmartFormats.Localizer.Desc_CopyFailedTo));

            return profile;
        }

        /// <summary>
        /// Load exports profiles from file
        /// </summary>
        private static void LoadProfiles()
        {
            // Loads profiles only while the cache is null. It reads ConfigPath if that file
            // exists, otherwise the embedded Profiles resource. A load error is shown as a
            // warning.
            if (_profiles == null)
            {
                _profiles = new Dictionary<string, ExportProfile>();

                string path;
                try
                {
                    path = ConfigPath;

					if (System.IO.File.Exists(path))
					{
						ExportProfilesXMLManager.Load(path, out _profiles);
					}
					else
					{
						ExportProfilesXMLManager.LoadString(Zaltenor.Export.Properties.Resources.Profiles, out _profiles);
					}
                }
                catch (Exception ex)
                {
                    NotifyBox.ShowWarning(ex.Message);
                }

                // An empty result is filled with the default profile. Otherwise every reference
                // profile is merged: missing ones are added and existing ones are passed to
                // UpdateWithProfile.
                if (_profiles.Count < 1)
                {
                    // Create default
                    var profile = CreateDefaultProfile();

                    _profiles.Add(profile.Name, profile);
                }
                else
                {
                    bool need_update = false;
                    foreach (ExportProfile refer_prof in ExportProfile.ReferenceProfiles.Values)
                    {
						// update
                        ExportProfile prof = null;
                        try
                        {
                            prof = _profiles[refer_prof.Name];
                        }
                        catch (KeyNotFoundException)
                        {
                        }

						if (prof == null)
						{
							_profiles.Add(refer_prof.Name, refer_prof);
							need_update = true;
						}
						else
						{
							if (prof.UpdateWithProfile(refer_prof))
								need_update = true;
						}
                    }

                    // Writes to ConfigPath whenever the merge changed anything, even when the
                    // profiles came from the embedded resource, so the next load reads the file.
                    if (need_update)
                    {
                        try
                        {
                            ExportProfilesXMLManager.Save(ConfigPath, _profiles);
                        }
                        catch (Exception ex)
                        {
                            NotifyBox.ShowWarning(ex.Message);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Get attachments file types serializator
		/// </summary>
		public static AttachmentFileTypesSerializator GetAttachmentFileTypesSerializator
		{
			get
			{
				// Created on first access and reused for every later load and save.
				if (attachmentFileTypesSerializator == null)
				{
					attachmentFileTypesSerializator = new AttachmentFileTypesSerializator();
				}

				return attachmentFileTypesSerializator;
			}
		}


        /// <summary>
        /// Follows the same pattern as LoadProfiles: the file at AttachmentFileTypesPath if
        /// present, otherwise the embedded resource, with errors shown as warnings. There is no
        /// merge and no save back.
        /// </summary>
        public static void LoadAttachmentFileTypes()
        {
            if (_attachmentFileTypes == null)
            {
                _attachmentFileTypes = new AttachmentFileTypes();

                try
                {
                    string path = AttachmentFileTypesPath;

					if (System.IO.File.Exists(path))
					{
						GetAttachmentFileTypesSerializator.Load(path, out _attachmentFileTypes);
					}
					else
					{
						GetAttachmentFileTypesSerializator.LoadString(Zaltenor.Export.Properties.Resources.AttachmentFileTypes, out _attachmentFileTypes);
					}
				}
                catch (Exception ex)
                {
                    // Show notify
                    NotifyBox.ShowWarning(ex.Message);
                }
            }
        }

        /// <summary>
        /// Save attachments file types to file
        /// </summary>
        public static void SaveAttachmentFileTypes()
        {
            // Does nothing if the types were never loaded, so an unloaded cache never writes a
            // file.
            if (_attachmentFileTypes == null)
            {
				return;
			}

            try
            {
                string path = AttachmentFileTypesPath;

				GetAttachmentFileTypesSerializator.Save(path, _attachmentFileTypes);
			}
            catch (Exception ex)
            {
                // Show notify
                NotifyBox.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Save profile
        /// </summary>
        /// <param name="profile">Profle to save</param>
        public static void SaveProfile(ExportProfile profile)
        {
            LoadProfiles();
            try
            {
                try
                {
                    // The profile is stored under its Name, replacing any profile with that name,
                    // and then the whole dictionary is written to ConfigPath.
                    _profiles[profile.Name] = profile;
                }
                catch (KeyNotFoundException)
                {
                    _profiles.Add(profile.Name, profile);
                }

                ExportProfilesXMLManager.Save(ConfigPath, _profiles);
            }
            catch (Exception ex)
            {
                // Show notify
                NotifyBox.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Delete profile f so exists
        /// </summary>
        /// <param name="name"> Name of profile to delete </param>
        public static void DeleteProfile(string name)
        {
            LoadProfiles();
            if (!string.IsNullOrEmpty(name))
            {
                try
                {
                    // Removing a name that is not present changes nothing, but the dictionary is
                    // still written back to ConfigPath.
                    _profiles.Remove(name);

                    ExportProfilesXMLManager.Save(ConfigPath, _profiles);
                }
                catch (Exception ex)
                {
                    // Show notify
                    NotifyBox.ShowWarning(ex.Message);
                }
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// These static caches are shared by all ExportManager instances and stay loaded until
        /// ReloadProfiles clears the profiles.
        /// </summary>
        private static Dictionary<string, ExportProfile> _profiles = null;

        private static AttachmentFileTypes _attachmentFileTypes = null;

        /// <summary>
        /// Relative default paths resolve against the process's current directory unless ConfigPath
        /// or AttachmentFileTypesPath is set.
        /// </summary>
        private static string _configPath = "Profiles.xml";

        private static string _attachmentFileTypesPath = "AttachmentFileTypes.xml";

		private static AttachmentFileTypesSerializator attachmentFileTypesSerializator = null;

		#endregion
	}
}
