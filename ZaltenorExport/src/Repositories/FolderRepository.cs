/*
 * Exports mail items to files under a root folder or to one single file, and handles each item's
 * attachments according to the profile's attachment policy. Init settles the target folder first,
 * taking OutputDir, the profile's RootFolder or a folder or file dialog. For each item, Store
 * builds a path and SaveImpl reserves it by picking a free name and, except for
 * SingleCSVRepository, writing a .mrk marker and an empty placeholder file, while StoreAttachments
 * only records the item and its attachment folder. Commit then writes the item through its export
 * data, saves, converts or embeds the attachments, zips the results when the profile asks for it
 * and removes the marker. The current* fields carry one item's state from Store to Commit and are
 * cleared by CleanUp, so a second Store before Commit replaces the first item's state.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zaltenor.Toys;
using Zaltenor.Mail;
using Zaltenor.Export.Exporters;
using Zaltenor.SmartFormats.Converters;
using Zaltenor.SmartFormats;
using Zaltenor.SmartFormats.Loader;
using Zaltenor.Forms;


namespace Zaltenor.Export.Repositories
{
    /// <summary>
    /// Repository that writes each exported item as a file on disk, either in a root folder, in a
    /// subfolder per item or in one single file, depending on the profile's method.
    /// </summary>
    public class FolderRepository : IRepository, ICloneable
	{
        /// <summary>
        /// Export settings read throughout: method, attachment policy, zip target and the method,
        /// store, misc and attachment property sets.
        /// </summary>
        private readonly ExportProfile profile;
        /// <summary>
        /// Set only by the two-argument constructor; used only for the recursive export of attached
        /// mail files under the ConvertInclude policy.
        /// </summary>
        private readonly ExportManager exportManager;
        protected ExportProfile Profile { get { return profile; } }
        /// <summary>
        /// Item and attachment folder recorded by StoreAttachments and read by Commit, which saves
        /// the attachments only when both are non-null.
        /// </summary>
        private MailItem currentItem = null;
        protected MailItem CurrentItem { get { return currentItem; } }
        /// <summary>
        /// Export data and target path of the item being stored, set inside SaveImpl and consumed
        /// by Commit and StoreAttachmentsImpl; CleanUp resets both to null.
        /// </summary>
        protected IExportData currentData = null;
        protected string currentFileName = null;
        private string currentAttachmentPlace = null;
        protected string CurrentAttachmentPlace { get { return currentAttachmentPlace; } }

        // RootFolder where items will be saved
        protected string rootFolder = null;

        // This variable is used when only one file is exported.
        protected string singleFile = null;

        /// <summary>Output Dir specified in Export method call</summary>
        private string outputDirParam = null;
      
        /// <summary>
        /// List of the saved items.
        /// </summary>
        private List<FileData> storedFiles;

        /// <summary>
        /// MemberwiseClone gives a shallow copy: the current* strings and item references are
        /// copied as values, so a clone can take on its own current item without disturbing this
        /// instance, while reference fields such as exportHelper, profile and the storedFiles list
        /// stay shared.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


        /// <summary>
        /// Templates for the default name in the "Ask" dialog; the second is tried when the first
        /// expands to nothing but underscores.
        /// </summary>
        private static readonly string _emptyNamingSchema1 = "<From:Email>_<Subject>_<Received:Date>_<To>";
        private static readonly string _emptyNamingSchema2 = "<Source:Filename>";
        /// <summary>
        /// The lock objects are static, so they serialise work across every instance and every
        /// clone, not only within one repository.
        /// </summary>
        private static object fileMarkerLocker = new object();
        private static object lockerSaveImpl = new object();
        private static object storeAttachmentsLocker = new object();
        //messages have embedded attachments that are actually external images (and not real attachments)
        //we don't add these embedded attachments to list of embedded attachments and embed them
        //to avoid duplication
        private static string[] _embedded_extensions_reg = new string[] {};
        private static object saveAttachmentsImplLocker = new object();
        

        /// <summary>
        /// Returns null until SaveAttachmentsImpl has assigned the list of saved attachment files.
        /// </summary>
        public List<FileData> GetStoredFilesList()
        {
            return storedFiles;
        }

        /// <summary>
        /// When set, this folder takes priority over the profile's RootFolder and over the folder
        /// part of an absolute SingleFileName.
        /// </summary>
        public virtual string OutputDir
        {
            get { return outputDirParam; }
            set { outputDirParam = value; }
        }

		/// <summary>
		/// This is used with InvalidNameHandler="Fill".
		/// </summary>
		private string fillString = "0000";


		/// <summary>
		///  Helper for Zip files and file system names.
		/// </summary>
		internal ExportHelper exportHelper = new ExportHelper();

		//messages have embedded attachments that are actually external images (and not real attachments)
		//we don't add these embedded attachments to list of embedded attachments and embed them
		//to avoid duplication
        private List<string> _embedded_extensions = new List<string>(_embedded_extensions_reg);


		
		/// <summary>
		/// Constructor.
		/// </summary>
		public FolderRepository(ExportProfile profile)
		{
			// The exportManager field stays null with this constructor, so ConvertInclude handling
			// of attached mail files needs the other constructor.
			this.profile = profile;

		}
		
		public FolderRepository(ExportProfile profile,ExportManager exportManager)
		{
			this.profile = profile;
			this.exportManager = exportManager;
		}

        /// <summary>
        /// Returns the dialog result, with Cancel as the default when nothing sets it.
        /// </summary>
        private DialogResult ShowModalDialog(CommonDialog dlg)
        {
            RibbonBaseForm mainForm = Context.MainForm as RibbonBaseForm;
            DialogResult res = System.Windows.Forms.DialogResult.Cancel;
            if (mainForm != null)
            {
                // Invoke runs the lambda on the main form's UI thread and waits for it, so res
                // holds the dialog's answer before the method returns.
                mainForm.Invoke(new MethodInvoker(() => { res = mainForm.ShowModalDialog(dlg); }));
            }
            else
            {
                // Without a RibbonBaseForm main form, the dialog is shown directly on the calling
                // thread.
                res = dlg.ShowDialog();
            }
            return res;
        }


        /// <summary>
        /// Asks for the single output file with a save dialog. On OK it sets singleFile and
        /// rootFolder and remembers the folder in settings. On cancel it clears rootFolder without
        /// throwing, which makes Init return false. Any exception is shown and rethrown as
        /// CancelException.
        /// </summary>
        private void InitSingleFile()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Select file name for export to";
                // The profile format becomes the default extension, for example a format of "PDF"
                // gives "pdf" and a filter of "(*.pdf)|*.pdf|(*.*)|*.*".
                dlg.DefaultExt = profile.Format.ToLower();

                // OutputDir overrides any rootFolder set earlier, so the dialog opens there;
                // otherwise it opens in the last used folder.
                if (!String.IsNullOrEmpty(OutputDir)) // priority to OutputDir
                {
                    rootFolder = OutputDir;
                }
                if (!String.IsNullOrEmpty(rootFolder))
                {
                    dlg.InitialDirectory = rootFolder;
                }
                else if (!String.IsNullOrEmpty(Properties.Settings.Default.LastUsedFolder))
                {
                    dlg.InitialDirectory = Properties.Settings.Default.LastUsedFolder;
                }
                dlg.OverwritePrompt = true;
                dlg.Filter = String.Format("(*.{0})|*.{0}|(*.*)|*.*", dlg.DefaultExt);

                DialogResult res = ShowModalDialog(dlg);

                if (res == DialogResult.OK)
                {
                    singleFile = dlg.FileName;
                    rootFolder = Path.GetDirectoryName(singleFile);
                    Properties.Settings.Default.LastUsedFolder = rootFolder;
                }
                else
                {
                    rootFolder = null;
                }
            }
            catch (Exception ex)
            {
                NotifyBox.ShowError(ex.Message);
                throw new CancelException(ex.Message);
            }
        }

        /// <summary>
        /// Resolves singleFile for the SingleFile method after rootFolder is known. Example:
        /// SingleFileName "D:\a\all.pdf" with OutputDir "E:\x" gives "E:\x\all.pdf" and rootFolder
        /// "E:\x"; with no OutputDir it stays "D:\a\all.pdf" and rootFolder becomes "D:\a".
        /// </summary>
        protected virtual void CheckSingleFile()
        {
            if (profile.Method == ExportProfile.epMethod.SingleFile)
            {
                string singleFileName = profile.MethodProperties.GetPropertyValue("SingleFileName");

                if (!String.IsNullOrEmpty(singleFileName))
                {
                    if (Path.IsPathRooted(singleFileName))
                    {
                        if (String.IsNullOrEmpty(OutputDir))  // OutputDir is empty - singleFileName contains full path
                        {
                            singleFile = singleFileName;
                            rootFolder = Path.GetDirectoryName(singleFile);
                        }
                        else
                        {
                            singleFile = Path.Combine(OutputDir, Path.GetFileName(singleFileName));
                            rootFolder = OutputDir;
                        }
                    }
                    else
                    {
                        // A relative name is placed under OutputDir when one is given, else under
                        // the current rootFolder; if neither is set, singleFile stays unset.
                        if (!String.IsNullOrEmpty(OutputDir))
                        {
                            rootFolder = OutputDir;
                        }
                        if (!String.IsNullOrEmpty(rootFolder))
                            singleFile = Path.Combine(rootFolder, singleFileName);
                    }
                }
                else
                {
                    // No name is configured, so the user picks the file.
                    InitSingleFile();
                }
            }
        }


        /// <summary>
        /// Sets rootFolder from OutputDir, the profile's RootFolder or a dialog, creates the folder
        /// when it is configured, and resolves the single file. Cancelling the folder dialog throws
        /// CancelException, and other failures are wrapped in ExportException.
        /// </summary>
        protected virtual void InitRootFolder()
        {
            try
            {
                string outputRootFolder;
                if (!String.IsNullOrEmpty(OutputDir))
                {
                    outputRootFolder = OutputDir;
                }
                else
                {
                    outputRootFolder = profile.StoreProperties.GetPropertyValue("RootFolder");
                }
                if (!String.IsNullOrEmpty(outputRootFolder))
                {
                    // A relative root folder is resolved against the user's Personal (Documents)
                    // folder, so "Exports" becomes "<Documents>\Exports".
                    if (!Path.IsPathRooted(outputRootFolder))
                        outputRootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), outputRootFolder);
                    rootFolder = outputRootFolder;
                    if (!Directory.Exists(rootFolder))
                        Directory.CreateDirectory(rootFolder);

                    CheckSingleFile();
                }
                else // Need to display file dialog
                {
                    // The folder dialog is skipped for the SingleFile method when the name is
                    // empty, since the file dialog then supplies the folder, or absolute, since
                    // the name carries its own folder.
                    bool ask_folder = true;
                    string singleFileName = null;
                    if (profile.Method == ExportProfile.epMethod.SingleFile)
                    {
                        singleFileName = profile.MethodProperties.GetPropertyValue("SingleFileName");
                        if (String.IsNullOrEmpty(singleFileName) || Path.IsPathRooted(singleFileName))
                            ask_folder = false;
                    }
                    if (ask_folder)
                    {
                        FolderBrowserDialog dlg = new FolderBrowserDialog();
                        dlg.SelectedPath = Properties.Settings.Default.LastUsedFolder;
                        DialogResult res = ShowModalDialog(dlg);

                        if (res == DialogResult.OK)
                        {
                            rootFolder = dlg.SelectedPath;
                            Properties.Settings.Default.LastUsedFolder = dlg.SelectedPath;
                        }
                        else
                        {
                            throw new CancelException(Localizer.Folder_SelectionCanceled);
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(singleFileName))
                            InitSingleFile();
                    }

                    // Repeats the single-file resolution of CheckSingleFile for the dialog path,
                    // without OutputDir, because OutputDir is empty on this branch.
                    if (profile.Method == ExportProfile.epMethod.SingleFile && !String.IsNullOrEmpty(singleFileName))
                    {
                        if (Path.IsPathRooted(singleFileName)) // file path is absolute
                        {
                            singleFile = singleFileName;
                            rootFolder = Path.GetDirectoryName(singleFile);
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(rootFolder))
                                singleFile = Path.Combine(rootFolder, singleFileName);
                        }
                    }
                }
            }
            catch (CancelException cancelEx)
            {
                throw cancelEx;
            }
            catch (Exception ex)
            {
                throw new ExportException(Localizer.Folder_ErrorInitFolderRepository, ex);
            }
        }


        /// <summary>
		///  Initializes the root folder and the fill string used for invalid names.
		/// </summary>
		public virtual bool Init()
		{
			// Any failure in folder setup, including a user cancel, is reported only as a false
			// return.
			try
			{
                InitRootFolder();
            }
			catch
			{
				return false;
			}
			// With InvalidNameHandler "Fill", the configured FillString, or "0000" when it is
			// empty, becomes the base name for items whose name template yields nothing.
			string invalid_name_handler = profile.MethodProperties.GetPropertyValue("InvalidNameHandler");
			if(invalid_name_handler == "Fill")
			{
				fillString = profile.MethodProperties.GetPropertyValue("FillString");
				if(String.IsNullOrEmpty(fillString))
				{
					fillString = "0000";
				}
			}
          
            // Init succeeds only when a root folder was chosen and exists on disk, so a cancelled
            // single-file dialog, which leaves rootFolder null, returns false.
            if(!String.IsNullOrEmpty(rootFolder))
            {
                return Directory.Exists(rootFolder);
			}
			
			return false;
		}


		public virtual string PreStore(string place)
		{
			// in Folders repository there is no need to simulate
			// so we do not revert and
			// do not release the object
			return place;
		}


        /// <summary>
        /// Turns a place name into a reserved output path and returns it. The Mbox exporter gets an
        /// empty string and nothing is reserved. With no data and no place it returns the single
        /// file; with no data but a place it reserves rootFolder\place as given.
        /// </summary>
        public virtual string Store(string place, IExportData data, bool processAttachment = false, IExporter exporter = null)
        {

			if(exporter is MboxExporter)
			{
				return string.Empty;
			}

            if (data == null)
            {
                if (place == null)
                {
                    // if there is no place and there is only one file - return that file
                    return singleFile;
                }
                else
                {
                    string filePath = Path.Combine(rootFolder, place);

                    filePath = SaveImpl(filePath, data, processAttachment);
                    return filePath;
                }
            }

            string extension = data.FileExtension;

			// An empty place, or one ending in a backslash, means the naming template gave a
			// folder but no file name, so the InvalidNameHandler setting decides the name.
			if(String.IsNullOrEmpty(place) || place[place.Length - 1] == '\\')
			{
				string invalid_name_handler = profile.MethodProperties.GetPropertyValue("InvalidNameHandler");
				
				string dir = Path.Combine(rootFolder, place);

				if(invalid_name_handler == "Fill")
				{
					// Fill names the file from fillString plus the data's extension, for example
					// dir\0000.pdf, and leaves any clash with an existing file to SaveImpl's
					// OnExistingFile rule.
					string tmpFile = Path.Combine(dir, fillString + extension);
					fillString = Path.GetFileNameWithoutExtension(tmpFile);

					tmpFile = Path.Combine(dir, tmpFile);
					place = SaveImpl(tmpFile, data, false);
				}
				else if(invalid_name_handler == "Ask")
				{
                    // For "Ask", the dialog is prefilled with a name built from the item's header
                    // fields, then from its source file name, then a random name when both expand
                    // to nothing but underscores.
                    MessageCenter.GetFileNameDialog dlg = new MessageCenter.GetFileNameDialog();
                        
                    if (data.Item.Header.Subject == null)
                    {
                        dlg.Text = Localizer.Folder_SpecifyFilename;
                    }
                    else
                    {
                        dlg.Text = Localizer.Folder_SpecifyFilenameFor + " '" + Path.GetFileName(data.Item.Header.SourcePath) + "'";
                    }
                    GroupingManager.TemplateParser tp = new GroupingManager.TemplateParser(data.Item, null, true);


                    string defFilename = tp.Parse(_emptyNamingSchema1);
                    if (String.IsNullOrEmpty(defFilename.Replace("_", String.Empty)))
                    {
                        defFilename = tp.Parse(_emptyNamingSchema2);
                        if (String.IsNullOrEmpty(defFilename.Replace("_", String.Empty)))
                        {
                            defFilename = Path.GetRandomFileName();
                        }
                    }
                
                    dlg.FileName =defFilename;
					
					// OK stores under the typed name plus the data's extension. Ignore skips this
					// item through an ExportItemException created with false, and any other answer
					// cancels the export.
					if(DialogResult.OK == dlg.ShowDialog())
					{
						string tmpFile = Path.Combine(dir, dlg.FileName);
						tmpFile += data.FileExtension;
						
						place = SaveImpl(tmpFile, data, false);
					}
					else if(DialogResult.Ignore == dlg.DialogResult)
					{ 
						throw new ExportItemException(Localizer.Folder_EmptyNameOnEmptyName, false);
					}
					else
					{
						throw new CancelException();
					}
				}
				else
				{
					// Any other InvalidNameHandler value fails only the current item.
					throw new ExportItemException(invalid_name_handler + " - Unknown InvalidNameHandler");
				}
				
			}
			else
			{
				// Only the SeparateFolder method adds a subfolder: for rootFolder "C:\Out" and
				// place "Report", the path becomes C:\Out\<checked folder name>\Report plus the
				// extension.
				string subFolder = string.Empty;

				if(profile.Method == ExportProfile.epMethod.SeparateFolder)
				{
					subFolder = place;
					subFolder = exportHelper.CheckFileSystemObject(rootFolder, subFolder, true, ExportHelper.TargetType.Folder);                    
				}

				string filePath = Path.Combine(rootFolder, subFolder);
				filePath = Path.Combine(filePath, place);

				// When attachments go into a subfolder, the path is shortened with a limit of 200
				// before the extension is appended.
				if (profile.AttachmentPolicy == ExportAttachmentAction.InSubFolder)
				{
					Folders folders = new Folders();
					filePath = folders.TruncateDirName(filePath, 0, 200);
				}
				filePath += extension;
				
				place = SaveImpl(filePath, data, false);
			}
			return place;
		}


		/// <summary>
		/// Reserves the final output path under a static lock shared by all repositories. It
		/// normalises and shortens the name, applies the OnExistingFile rule when the name is
		/// taken, then creates the parent folder, a ".mrk" marker and an empty placeholder so later
		/// calls see the name as taken. Returns the chosen path, or an empty string when Overwrite
		/// finds a marker.
		/// </summary>
		private string SaveImpl(string fileName, IExportData data, bool processAttachment=false)
		{
          
			lock(lockerSaveImpl)
			{
				currentData = data;

                if (Path.GetExtension(fileName).Equals(".pst", StringComparison.InvariantCultureIgnoreCase)
                    || Path.GetExtension(fileName).Equals(".ost", StringComparison.InvariantCultureIgnoreCase))
                { // pst and ost files are saved as msg

                    fileName = Path.ChangeExtension(fileName, ".msg");
                }
     
                Folders folders = new Folders();
				fileName = folders.NormalizePath(fileName); 
				// The name is kept within 242 so the ".mrk" marker built from it stays within the
				// same limit after its four extra characters.
				fileName = folders.TruncateFileName(fileName, 0, 242);

				// With ZipTarget the final output is a .zip of the same name, so an existing zip
				// also counts as a clash.
				if (File.Exists(fileName) || (profile.ZipTarget && File.Exists(Path.ChangeExtension(fileName, ".zip"))))
				{
					
					string onExistingFile = profile.MiscProperties["OnExistingFile"].Value;
					
					if ("Ask".Equals(onExistingFile, StringComparison.InvariantCultureIgnoreCase))
					{
						SaveFileDialog dlg = new SaveFileDialog();
						dlg.FileName = fileName;
						dlg.Title = Localizer.Folder_OverwriteExistingFile;
						dlg.Filter = String.Format("(*{0})|*{0}|All files (*.*)|*.*", Path.GetExtension(fileName));

						if(DialogResult.OK == ShowModalDialog(dlg))
						{
							currentFileName = dlg.FileName;
						}
						else
						{
							throw new ExportItemException(Localizer.Folder_EmptyNameOnEmptyName, false);
						}
					}
					else if ("Overwrite".Equals(onExistingFile, StringComparison.InvariantCultureIgnoreCase))
					{
						// A marker next to the existing file means that file is still being
						// written by an export, so Overwrite skips it and returns an empty path
						// instead of overwriting it.
						if (File.Exists(fileName + ".mrk"))
						{
							return string.Empty;
						}
						else
						{
							currentFileName = fileName;
						}
					}
					else
					{
						// The default rule keeps both files by asking ExportHelper for a name with
						// a "_0000"-style suffix, checked against ".zip" names when zipping is on.
						string dir = Path.GetDirectoryName(fileName);
						if (profile.ZipTarget)
						{
							fileName = exportHelper.AddSuffixToFilename(dir, Path.GetFileName(fileName), "_0000", ".zip", false, ExportHelper.TargetType.File);
						}
						else
						{
							fileName = exportHelper.AddSuffixToFilename(dir, Path.GetFileName(fileName), "_0000", null, false, ExportHelper.TargetType.File);
						}
						currentFileName = Path.Combine(dir, fileName);
                    }
				}
				else
				{
					currentFileName = fileName;
				}

                // SingleCSVRepository gets no marker or placeholder file and only receives the
                // chosen name.
                if (!(this is SingleCSVRepository))
                {
                    string parent = Path.GetDirectoryName(currentFileName);
                    if (!File.Exists(parent))
                    {
                        Directory.CreateDirectory(parent);
                    }

                    string markerFile = folders.TruncateFileName(currentFileName + ".mrk", 0, 242);
                    lock (fileMarkerLocker)
                    {
                        File.WriteAllText(markerFile, "");
                    }
                    // Attachment-only data gets a marker but no empty placeholder for the item
                    // itself.
                    if (!(data is AttachmentsExportData))
                    {
                        FileStream fs = File.Create(currentFileName);
                        fs.Close();
                    }
                }
			}
			
			return currentFileName;
		}


        /// <summary>
        /// Only records the item and the attachment folder; the attachments are written later by
        /// Commit through StoreAttachmentsImpl.
        /// </summary>
        public virtual void StoreAttachments(string place, IExportData data, bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime)
        {
            if (data != null)
            {
                currentItem = data.Item;
            }
            currentAttachmentPlace = place;

        }
        /// <summary>
        /// Saves the item's FILE and OLE attachments into place and adds them to storedFiles. A
        /// .zip attachment is replaced by its unpacked files when unpacking succeeds. Under
        /// ConvertInclude, saved mail files are removed from the list and their messages are
        /// exported again through a clone of this repository.
        /// </summary>
        protected void SaveAttachmentsImpl(string place, MailItem item, ref List<FileData> storedFiles, ref DateTime maxExportTime, int exportTimeout = 0)
        {
            using (Log log = new Log("SaveAttachmentsImpl"))
            {
                if (!String.IsNullOrEmpty(place))
                {
                    for (int i = 0; i < item.AttachmentCount; i++)
                    {
                        AttachmentType type = item.GetAttachmentType(i);
                        // The filter is read and parsed again for every attachment, so an
                        // attachment counts against the AttachmentFileTypes value as it is when
                        // that attachment is checked.
                        string value = profile.AttachmentProperties.GetPropertyValue("AttachmentFileTypes");
                        string strFilter = exportHelper.GetAttachmentFilterValue(value);
                        string[] strarrFilterExt = exportHelper.ExtractExtensionFilterAr(strFilter);
                        string attachmentFilename = item.GetAttachmentFileName(i);
                        //find if the file extension is in the filter
                        bool Export = true;
                        foreach (string valFilter in strarrFilterExt)
                        {
                            // Wildcard filters are turned into regular expressions: "." becomes
                            // literal, "*" becomes ".*" and "?" becomes ".". A match sets Export
                            // to false, and only matching attachments go on to be saved below. The
                            // pattern is anchored, so "*.pdf" does not match "a.pdf.txt".
                            Regex regex = new Regex("^" + valFilter.Replace(".", "[.]").Replace("*", ".*").Replace("?", ".") + "$", RegexOptions.IgnoreCase);
                            bool bMatch = regex.IsMatch(attachmentFilename);
                            if (bMatch)
                            {
                                Export = false;
                                break;
                            }
                        }
                        if (!Export)
                        {
                            // An embedded attachment whose content id does not appear in the body
                            // is treated as a normal file, provided its lower-cased extension is
                            // non-empty and not in _embedded_extensions. That list starts from an
                            // empty array, so as initialised any such extension qualifies.
                            if (type == AttachmentType.EMBEDDED)
                            {
                                string cid = item.GetAttachmentCID(i);
                                if (!string.IsNullOrEmpty(cid))
                                {
                                    if (!item.Body.Contains(cid)) //attachments' file name not in Body
                                    {
                                        string fileName = item.GetAttachmentFileName(i);
                                        if (!string.IsNullOrEmpty(fileName))
                                        {
                                            string ext = Path.GetExtension(fileName).ToLower();
                                            if (!string.IsNullOrEmpty(ext) && !_embedded_extensions.Contains(ext))
                                            {
                                                type = AttachmentType.FILE;
                                            }
                                        }
                                    }
                                }
                            }


                            if (type == AttachmentType.FILE || type == AttachmentType.OLE)
                            {

                                string attachmentName = string.Empty;

                                try
                                {
                                    attachmentName = item.GetAttachmentFileName(i);

                                    // The attachment folder is created only once an attachment
                                    // will really be saved, so items without saved attachments
                                    // leave no folder behind.
                                    if (!Directory.Exists(place))
                                    {
                                        Directory.CreateDirectory(place);
                                    }
                                    
                                    string storeAttachmentName = string.Empty;

                                    // The static lock keeps the free-name check and the write
                                    // together, so two exports cannot pick the same attachment
                                    // name in one folder.
                                    lock (storeAttachmentsLocker)
                                    {
                                        storeAttachmentName = exportHelper.CheckFileSystemObject(place, attachmentName, false, ExportHelper.TargetType.File);

                                        item.SaveAttachment(i, storeAttachmentName);

                                        bool save = false;
                                        if (Path.GetExtension(storeAttachmentName) == ".zip")
                                        {
                                            XceedZipLib.XceedZip ZipClass_ = new XceedZipLib.XceedZip();

                                            // The license string is chosen by pointer size:
                                            // IntPtr.Size is 8 in a 64-bit process.
                                            string zipLicense = (IntPtr.Size == 8) ? "<XCEED_ZIP_LICENSE_X64>" : "<XCEED_ZIP_LICENSE_X86>";
                                            ZipClass_.License(zipLicense);
                                            ZipClass_.ZipFilename = storeAttachmentName;
                                            string dirName = TempFolder.CreateFolder();
                                            ZipClass_.UnzipToFolder = dirName;
                                            // A zero return from Unzip means success: each
                                            // unpacked file is moved into place under a checked
                                            // name, replacing any existing file at that path, and
                                            // the zip itself is deleted. On any other result the
                                            // zip is kept and recorded as it is.
                                            if (ZipClass_.Unzip() == 0)
                                            {
                                                string[] createdFiles = Directory.GetFiles(dirName, "*.*", SearchOption.AllDirectories);
                                                foreach (string createdFile in createdFiles)
                                                {
                                                    string outName = Path.GetFileName(createdFile);
                                                    outName = exportHelper.CheckFileSystemObject(place, outName, true, ExportHelper.TargetType.File);
                                                    string sourcePath = Path.Combine(place, outName);
                                                    if (File.Exists(sourcePath))
                                                    {
                                                        File.Delete(sourcePath);
                                                    }
                                                    File.Move(createdFile, sourcePath);
                                                    storedFiles.Add(exportHelper.CreateFileInfoFromName(sourcePath, ""));
                                                }
                                                File.Delete(storeAttachmentName);
                                            }
                                            else
                                            {
                                                save = true;
                                            }
                                        }
                                        else
                                        {
                                            save = true;
                                        }
                                        if (save)
                                        {
                                            storedFiles.Add(exportHelper.CreateFileInfoFromName(storeAttachmentName, ""));
                                        }
                                    }
                                    // Publishes the caller's list through GetStoredFilesList.
                                    this.storedFiles = storedFiles;
                                }
                                catch (ExportItemException ex)
                                {
                                    throw ex;
                                }
                                catch (Exception ex)
                                {
                                    throw new ExportItemException(String.Concat(Localizer.Folder_ErrorSavingAttachment, ": ", attachmentName), ex);
                                }
                            }
                           
                        }
                    }

					// if directory doeasn't contain files - delete them
                    if (Directory.Exists(place) && Directory.GetFiles(place).Length == 0)
                    {
                        Directory.Delete(place);
                    }


					// The list is walked from the end because RemoveAt shifts later entries. For
					// example, with [a.pdf, b.msg] the loop sees b.msg first, removes it, exports
					// its messages, and leaves a.pdf at index 0.
					if (profile.AttachmentPolicy == ExportAttachmentAction.ConvertInclude)
					{
						List<FileData> attachmetFilesToHandle = new List<FileData>();
						MailManager imp = new MailManager(Context.DateFormat);
						string fileName = "";
						for (int i = storedFiles.Count - 1; i >= 0; i--)
						{
							fileName = storedFiles[i].name;
							string ext = Path.GetExtension(fileName);
							if (!String.IsNullOrEmpty(ext))
								ext = ext.Remove(0, 1);
							// The extension is stripped of its dot and mapped through ExtAlias
							// before it is compared against the mail container types.
							ext = SmartFormats.ExtAlias.GetExt(ext);

							if ((ext == "msg") || (ext == "eml") || (ext == "mht") || (ext == "mhtml")|| (ext == "pst") || (ext == "ost") || (ext == "mbx"))
							{
								storedFiles.RemoveAt(i);
								List<MailItem> voc;
								imp.GetMailItemsFromFile(fileName, out voc);
								foreach (MailItem mi in voc)
								{
									// Each message found in an attached mail file is exported
									// through a shallow clone, so this instance's currentFileName
									// and current item stay in place for the rest of this Commit.
									// Files that the nested exports report are collected in
									// attachmetFilesToHandle and added to storedFiles after the
									// loop.
									exportManager.ExportRecursive(this.Clone() as IRepository, exportManager.iexp, mi, DateTime.Now, true , ref attachmetFilesToHandle, ref maxExportTime);
								}
							}
						}
						foreach (FileData file in attachmetFilesToHandle)
							storedFiles.Add(exportHelper.CreateFileInfoFromName(file.name,file.sourceFileName));
					}

				}
			}
		}

		/// <summary>
		/// Saves the attachments of the item and handles them according to the attachment policy.
		/// </summary>
		protected void StoreAttachmentsImpl(string place, MailItem item, List<string> filesToZip, bool processAttachment, List<FileData> storedFiles, ref DateTime maxExportTime, int exportTimeout)
		{
            using (Log log = new Log("StoreAttachmentsImpl"))
            {
                string lastOpMessage = "Begin saving attachments";
                try
                {
                    // A null list is replaced only locally, so the caller's reference still sees
                    // null.
                    if (storedFiles == null)
                        storedFiles = new List<FileData>();
                    // copy attachments from the email to the local folder
                    SaveAttachmentsImpl(place, item, ref storedFiles, ref maxExportTime, exportTimeout);
                    // With processAttachment the attachments are only saved; the policy steps that
                    // follow are skipped.
                    if (processAttachment)
                        return;

                    lastOpMessage = storedFiles.Count + " attachment(s) saved";

                    if (storedFiles.Count > 0)
                    {
                        // handle attachments

                        List<string> fileListEmbed = new List<string>();

                        // Embed attchment
                        if (profile.AttachmentPolicy == ExportAttachmentAction.Embed)
                        {
                            foreach (FileData fileName in storedFiles)
                            {
                                fileListEmbed.Add(fileName.name);
                            }
                        }

                        PdfHelper pdfHelper = null;


                        // perform actions on attachments
                        foreach (FileData fileName in storedFiles)
                        {
                            // Under InSameFolder, each attachment is added to the delayed zip by
                            // bare file name, which matches how Commit shortens paths that sit
                            // beside the item.
                            if (filesToZip != null && profile.AttachmentPolicy == ExportAttachmentAction.InSameFolder)
                            {
                                filesToZip.Add(Path.GetFileName(fileName.name));
                            }
                            // Under ConvertInclude, each attachment is merged into the item's
                            // output file at currentFileName. A null result puts the file on the
                            // embed list instead; otherwise the output is rewritten and the source
                            // attachment is deleted, with delete errors ignored.
                            if (profile.AttachmentPolicy == ExportAttachmentAction.ConvertInclude)
                            {
                                if (pdfHelper == null)
                                {
                                    pdfHelper = new PdfHelper();
                                }

                                // Convert/Include
                                IConvData currentFileName_data = ConvData.CreateFromFile(currentFileName, "");
                                IConvData file_data = ConvData.CreateFromFile(fileName.name, fileName.sourceFileName); // convert

                                lastOpMessage = "Begin Convert/Include " + fileName;
                                IConvData result = pdfHelper.IncludeAttachment(currentFileName_data, file_data, maxExportTime, Profile.AttachmentLabel);

                                if (result == null)
                                {
                                    fileListEmbed.Add(fileName.name);
                                }
                                else
                                {
                                    // With UseIntermediateFile the result is a separate converted
                                    // file, copied over the output unless its path equals
                                    // currentFileName when compared without regard to case.
                                    if ((result.Status & ConvertStatus.UseIntermediateFile) != 0)
                                    {
                                        // mail was just converted, not included
                                        if (String.Compare(currentFileName, result.FileName, true) != 0) // we don't need to save converted file into the same file
                                        {
                                            using (FileHolderExportData fh = new FileHolderExportData(result.FileName))
                                            {
                                                fh.Save(currentFileName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        BaseExportData.EnsureDestinationDirectory(currentFileName);
                                        result.Save(currentFileName);
                                    }
                                    try
                                    {
                                        if (File.Exists(fileName.name))
                                            File.Delete(fileName.name);
                                    }
                                    catch { ; }
                                }
                            }
                        }

                        // Embedding runs once after the loop, for every file under Embed and for
                        // the files ConvertInclude could not include.
                        if (profile.AttachmentPolicy == ExportAttachmentAction.Embed
                            || profile.AttachmentPolicy == ExportAttachmentAction.ConvertInclude)
                        {
                            if (fileListEmbed.Count > 0)
                            {
                                IConvData currentFileName_data = ConvData.CreateFromFile(currentFileName, "");
                                lastOpMessage = "Begin Embed attachment count = " + fileListEmbed.Count;
                                EmbedFiles(ref currentFileName_data, fileListEmbed, currentFileName);
                            }
                        }
                    }

                    // if single zip file, add attachments to the list
                    if (filesToZip != null && profile.AttachmentPolicy == ExportAttachmentAction.InSubFolder && Directory.Exists(place))
                    {
                        filesToZip.Add(Path.Combine(Path.GetFileName(place), "*.*"));
                    }
                }
                catch (Exception exc)
                {
                    // The message names the output file and the last step reached, for example "3
                    // attachment(s) saved", to show how far processing got.
                    StringBuilder sb = new StringBuilder(Localizer.Folder_ErrorSavingAttachment + " " + currentFileName);
                    sb.AppendLine();
                    sb.AppendFormat("Last message: {0}", lastOpMessage);
                    sb.AppendLine();

                    throw new ExportItemException(sb.ToString(), exc);
                }
            }
        }

		/// <summary>
		/// Embeds the listed files into the output through PdfHelper and then deletes them from
		/// disk, ignoring any delete that fails.
		/// </summary>
		protected virtual void EmbedFiles(ref IConvData currentFileName_data, List<string> fileListEmbed, string currentFileName)
		{
			PdfHelper pdfHelper = new PdfHelper();
			pdfHelper.EmbedAttachmentList(ref currentFileName_data, fileListEmbed, currentFileName);

			foreach (string fileName in fileListEmbed)
			{
				try
				{
					if (File.Exists(fileName))
						File.Delete(fileName);
				}
				catch { ; }
			}
		}


		/// <summary>
		/// Finishes the current item: refreshes its marker, saves the item data into the reserved
		/// path, saves and processes the recorded attachments, zips the results when ZipTarget is
		/// set, and in finally deletes the marker and optionally clears the current state. With
		/// processAttachment the item save, zip list and marker steps are skipped.
		/// </summary>
		public virtual void Commit(bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime, bool cleanUp, int exportTimeout = 0)
		{
            string lastOpMessage = "Begin commit";
			Folders folders = new Folders();
			// Built with the same truncation as SaveImpl, so it names the marker that SaveImpl
			// created.
			string markerFile = folders.TruncateFileName(currentFileName + ".mrk", 0, 242);

            string parentDirectory = string.Empty;
            List<string> filesToZip = null;
			bool zipTargetFile = profile.ZipTarget;
			
			try
			{
				
				if (!processAttachment)
				{
                    if (!(this is SingleCSVRepository))
                    {
                        lock (fileMarkerLocker)
                        {

                            string dir = Path.GetDirectoryName(markerFile);
                            if (Directory.Exists(dir))
                            {
                                File.WriteAllText(markerFile, "");
                            }
                        }
                    }
					// A non-null filesToZip is what switches on delayed zipping in the save and
					// attachment steps that follow.
					if (zipTargetFile)
					{ // delayed zip - save files to be zipped
						filesToZip = new List<string>();
					}
			
					// Data marked SaveFileManually, or an item whose path was never reserved, is
					// not written here.
					if (currentData != null && !currentData.SaveFileManually && !String.IsNullOrEmpty(currentFileName))
					{
                        lastOpMessage = "Begin saving item";
                        currentData.Save(currentFileName, filesToZip);

						parentDirectory = Path.GetDirectoryName(currentFileName);
						// Entries are made relative to the item's folder. For example, with
						// parentDirectory "C:\Out", "C:\Out\Sub\a.pdf" becomes "Sub\a.pdf", while
						// "D:\x\b.pdf" outside it becomes "b.pdf".
						if (filesToZip != null)
						{
							for (int i = 0; i < filesToZip.Count; i++)
							{
								string shortName = string.Empty;
								if (filesToZip[i].StartsWith(parentDirectory + "\\", StringComparison.InvariantCultureIgnoreCase))
								{
									shortName = filesToZip[i].Substring(parentDirectory.Length + 1, filesToZip[i].Length - parentDirectory.Length - 1);
									if (!string.IsNullOrEmpty(shortName))
									{
										filesToZip[i] = shortName;
									}
									else
									{
										filesToZip[i] = Path.GetFileName(filesToZip[i]);
									}
								}
								else
								{
									filesToZip[i] = Path.GetFileName(filesToZip[i]);
								}
							}
						}
					}
				}

				// PST messages don't have their attachments saved until now
				// so this is an easiest place to do that
				if (currentItem != null && currentAttachmentPlace != null)
				{
                    lastOpMessage = "Begin saving attachments";
					StoreAttachmentsImpl(currentAttachmentPlace, currentItem, filesToZip , processAttachment, attachmentFiles, ref maxExportTime, exportTimeout);
					// When no item file was saved, the zip base falls back to the attachment
					// folder, or to the folder above it for InSubFolder so that the "<folder>\*.*"
					// entry resolves.
					if (string.IsNullOrEmpty(parentDirectory))
					{
						if (profile.AttachmentPolicy == ExportAttachmentAction.InSubFolder)
						{
							parentDirectory = Path.GetDirectoryName(currentAttachmentPlace);
						}
						else
						{
							parentDirectory = currentAttachmentPlace;
						}
					}
				}

				// The zip is named after the output file with a .zip extension and passed through
				// CheckFileSystemObject before the entries are written.
				if (zipTargetFile && filesToZip != null && filesToZip.Count > 0)
				{
					// do the actual zip of the file and possible attachments
					string zipTarget = Path.ChangeExtension(currentFileName, ".zip");
					zipTarget = exportHelper.CheckFileSystemObject(zipTarget, true, ExportHelper.TargetType.File);

					exportHelper.ZipTarget(profile, zipTarget, parentDirectory, filesToZip.ToArray());
				}

			}
			catch (ExportItemException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				StringBuilder sb = new StringBuilder(Localizer.Folder_ErrorCantCommitFile + currentFileName);
				sb.AppendLine();
				sb.AppendFormat("Last message: {0}", lastOpMessage);
				sb.AppendLine();

                throw new ExportItemException(sb.ToString(), ex);
			}
			finally
			{
                // The marker is removed even when the commit failed, so a later Overwrite run does
                // not skip the file.
                if (File.Exists(markerFile) && !processAttachment)
                {
                    lock (fileMarkerLocker)
                    {
                        File.Delete(markerFile);
                    }
                }
				if (cleanUp)
                    CleanUp();
			}
		}

		/// <summary>
		/// Turns the collected paths into zip entry names relative to basePath (the subclasses
		/// that zip later do this).
		/// </summary>
		protected virtual void PrepareZipFiles(List<string> filesToZip, string basePath)
		{
		}

		/// <summary>
		/// Zips the entries (relative to basePath, else to the output's folder) beside the output
		/// file, as Commit does; no entries, no zip.
		/// </summary>
		protected void ZipFiles(List<string> filesToZip, string basePath)
		{
			if (filesToZip.Count == 0)
				return;
			// Falls back to singleFile when no item path is set, for example "C:\Out\all.pdf"
			// becomes "C:\Out\all.zip" before the name is checked.
			string zipTarget = Path.ChangeExtension(currentFileName ?? singleFile, ".zip");
			zipTarget = exportHelper.CheckFileSystemObject(zipTarget, true, ExportHelper.TargetType.File);
			exportHelper.ZipTarget(profile, zipTarget, String.IsNullOrEmpty(basePath) ? Path.GetDirectoryName(zipTarget) : basePath, filesToZip.ToArray());
		}

		/// <summary>
		/// Only clears the current item state; files and markers already written to disk stay.
		/// </summary>
		public virtual void Revert()
		{
            CleanUp();
            
		}

        /// <summary>
        /// Resets the four fields that carry one item from Store to Commit; the root folder, single
        /// file and stored file list are kept.
        /// </summary>
        protected void CleanUp()
        {
            currentData = null;
            currentFileName = null;
            currentItem = null;
            currentAttachmentPlace = null;
        }

		/// <summary>
		/// Nothing to finish, since each item is completed in Commit.
		/// </summary>
		public virtual void Finish()
		{
		}

    }
}
