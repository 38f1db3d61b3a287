/*
 * Holds the switches bound by the CommandLine parser and carries out one action chosen from them.
 * ParseCommandLine splits a raw string into arguments, honoring double quotes, and hands them to
 * ExecuteArguments. ExecuteArguments binds the fields, optionally routes log events to a file,
 * initializes settings, and enables single-container tree mode when the only argument is a PST,
 * OST or MBOX file. It then dispatches in a fixed priority: command file, help, license key,
 * master key, key deletion, language reset, association, print, export, and otherwise the GUI.
 * Command mode reads a file and feeds its text back through ParseCommandLine, so the same instance
 * parses a second time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Activation;
using App.MailTools;
using App.Resources;
using CommandLine;
using CommandLine.Text;
using Zaltenor.MV;
using Zaltenor.MV.Detail;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.Toys.FileAssociation;
using AppContext = Zaltenor.MV.AppContext;

namespace Dialogs
{
	internal class CommandLineOptions
	{
		#region Options

		[Option("h", "help")]
		public bool ShowHelp;

		[Option("a", "associate")]
		public bool Associate;

		[Option("p", "print")]
		public bool Print;

		[Option("c", "command")]
		public bool CommandMode;

		[Option("w", "nobrowse")]
		public bool NoBrowse;

		/// <summary>
		/// A non-empty value selects export and is also used as the export profile name.
		/// </summary>
		[Option("e", "export")]
		public string ExportFormat = string.Empty;

		/// <summary>
		/// Comma-separated values, also exposed through HiddenFeatures.
		/// </summary>
		[OptionList("g", "gui", ',')]
		public IList<string> GuiOptions;

		[Option("k", "key")]
		public string LicenseKey;

		[Option("m", "mkey")]
		public string MasterKey;

		/// <summary>
		/// Matched case-insensitively against string-table names in SortMailCollection; an
		/// unmatched name leaves the order unchanged.
		/// </summary>
		[Option("sb", "sortby")]
		public string SortBy = string.Empty;

		/// <summary>
		/// Only the descending key gives a descending sort; any other value sorts ascending.
		/// </summary>
		[Option("so", "sortorder")]
		public string SortOrder = string.Empty;

		/// <summary>
		/// Filled with the default profile name by ApplyContextMode when left empty; also exposed
		/// through Edition.
		/// </summary>
		[Option("r", "runprofile")]
		public string RunProfile = string.Empty;

		[Option("l", "log")]
		public string LogPath = string.Empty;

		[Option("i", "printer")]
		public string PrinterName = string.Empty;

		[Option("", "delkey")]
		public bool DeleteKey;

		[Option("", "delmkey")]
		public bool DeleteMasterKey;

		/// <summary>
		/// Used only if the directory already exists; otherwise the export receives an empty output
		/// directory.
		/// </summary>
		[Option("o", "outputdir")]
		public string OutputDir = string.Empty;

		[Option("", "removelang")]
		public bool RemoveLanguage;

		/// <summary>
		/// Positional arguments. Print, export, association and command mode each require entries
		/// here.
		/// </summary>
		[ValueList(typeof(List<string>))]
		public IList<string> InputFiles;

		/// <summary>
		/// Passed to AppContext.InitExporting on both the export path and the GUI path.
		/// </summary>
		[Option("x", "exportconfig")]
		public string ExportConfig = string.Empty;

		/// <summary>
		/// The four proxy values are copied to the PDF factory only when a host is given; the port
		/// then defaults to 8080.
		/// </summary>
		[Option("", "export.pdf.proxy.host")]
		public string PdfProxyHost = string.Empty;

		[Option("", "export.pdf.proxy.port")]
		public int PdfProxyPort = 8080;

		[Option("", "export.pdf.proxy.user")]
		public string PdfProxyUser = string.Empty;

		[Option("", "export.pdf.proxy.password")]
		public string PdfProxyPassword = string.Empty;

		public IList<string> StartUpFileNames => InputFiles;

		public string Edition => RunProfile;

		public IList<string> HiddenFeatures => GuiOptions;

		#endregion

		#region Logging

		/// <summary>
		/// Attached to Log events only when a log path is supplied. Errors go to TraceDebug, while
		/// warnings and information go to TraceLine, each with its own prefix.
		/// </summary>
		private void WriteErrorLine(string message)
		{
			Tracer.TraceDebug(StringTable.ErrorLogPrefix() + message);
		}

		private void WriteWarningLine(string message)
		{
			Tracer.TraceLine(StringTable.WarningLogPrefix() + message);
		}

		private void WriteInfoLine(string message)
		{
			Tracer.TraceLine(StringTable.InfoLogPrefix() + message);
		}

		#endregion

		/// <summary>
		/// Printed as part of the banner by PrintCopyRight.
		/// </summary>
		internal static readonly CopyrightInfo Copyright = new CopyrightInfo(Application.CompanyName, 2009, 2023);

		private delegate void ActionCallback();

		/// <summary>
		/// Splits on spaces outside quotes. For app.exe "C:\My Mail\a.msg" -p, the first pass takes
		/// app.exe at the first space, the next pass meets the opening quote and yields nothing,
		/// quote mode then takes C:\My Mail\a.msg up to the closing quote, and the last pass takes
		/// -p. An unterminated quote runs to the end of the string, and an empty string yields no
		/// arguments.
		/// </summary>
		public void ParseCommandLine(string strCommandLine, bool skipProgramFile)
		{
			var lsCommandLine = new List<string>();

			var startFilter = 0;

			var separSymbol = new[]
			{
				' ',
				'"'
			};
			var separIndex = ' ';

			
			while (true)
			{
				int nextIndex;

				// Inside a quote, only the closing quote ends the token, so spaces are kept.
				if (separIndex == '"')
				{
					// Quoting index, searching inside
					nextIndex = strCommandLine.IndexOf('"', startFilter);
					if (nextIndex < 0)
					{
						nextIndex = strCommandLine.Length;
					}
					else
					{
						// Quote ends - switch to base search
						separIndex = ' ';
					}
				}
				else
				{
					// Outside a quote, a space or a quote ends the token, and a quote glued to
					// text splits it: a"b c" gives a, then b c.
					nextIndex = strCommandLine.IndexOfAny(separSymbol, startFilter);
					if (nextIndex < 0)
					{
						nextIndex = strCommandLine.Length;
					}
					else
					{
						// Remembering which character ended the token decides whether the next
						// pass starts inside a quote.
						separIndex = strCommandLine[nextIndex];
					}
				}

				// Zero-length tokens from adjacent separators, such as a space right after a
				// closing quote, are dropped.
				if (nextIndex - startFilter > 0)
				{
					lsCommandLine.Add(strCommandLine.Substring(startFilter, nextIndex - startFilter));
				}

				if (nextIndex == strCommandLine.Length)
				{
					break;
				}

				// Steps past the separator; the quote characters themselves never reach a token.
				startFilter = nextIndex + 1;
			}

			// Command files pass false here, because their text has no program name.
			if (lsCommandLine.Count > 0 && skipProgramFile)
			{
				// Skip program name
				lsCommandLine.RemoveAt(0);
			}

			ExecuteArguments(lsCommandLine.ToArray());
		}

		public void ExecuteArguments(string[] args)
		{
			// The banner is printed before parsing, so it appears even when the arguments are
			// rejected.
			PrintCopyRight();

			var parser = new CommandLineParser();

			try
			{
				// A false result throws inside the try, so it is caught and rewrapped; callers
				// only ever see the outer ErrorException.
				if (
					!parser.ParseArguments(args, this))
				{
					throw new ErrorException(StringTable.InvalidArgumentsMessage());
				}
			}
			catch (Exception ex)
			{
				throw new ErrorException(StringTable.InvalidArgumentsMessage(), ex);
			}

			if (!String.IsNullOrEmpty(LogPath))
			{
				// Setup logging components

				Tracer.LogFile = LogPath;

				Log.LogInformationEvent += WriteInfoLine;
				Log.LogWarningEvent += WriteWarningLine;
				Log.LogErrorEvent += WriteErrorLine;
			}

			// Settings must be initialized before the single-container setting below is written.
			AppContext.InitSettings();
			// Prepare single PST Mode
			AppContext.GetSettings().TreeModeSinglePST = StringTable.CachedString46();
			// The check counts raw arguments, not InputFiles, so box.pst alone enables
			// single-container mode but box.pst -w keeps the value set above.
			if (args.Length == 1)
			{
				string fileName = args[0];
				MailFileFormat fileFormat = Helper.GetFileTypeByExtension(fileName);
				if (fileFormat == MailFileFormat.PST || fileFormat == MailFileFormat.OST || fileFormat == MailFileFormat.MBOX)
				{
					AppContext.GetSettings().TreeModeSinglePST = fileName;
				}
			}

			// Returns before AppContext.Done; the nested pass started from the command file
			// reaches Done itself.
			if (CommandMode)
			{
				RunCommandFromFile();
				return;
			}
			else
			{
				ApplyContextMode();

				// Only the first matching switch acts, so, for example, -p together with -e prints
				// and does not export.
				if (ShowHelp)
				{
					PrintHelp();
				}
				else if (!String.IsNullOrEmpty(LicenseKey))
				{
					SetLicenseKey();
				}
				else if (!string.IsNullOrEmpty(MasterKey))
				{
					SetMasterLicenseKey();
				}
				else if (DeleteKey)
				{
					DeleteLicenseKey();
				}
				else if (DeleteMasterKey)
				{
					DeleteMasterLicenseKey();
				}
				else if (RemoveLanguage)
				{
					ClearLanguage();
				}
				else if (Associate)
				{
					AssociateExtensions();
				}
				else if (Print)
				{
					PrintMessage();
				}
				else if (!String.IsNullOrEmpty(ExportFormat))
				{
					ExportMail();
				}
				else
				{
					RunGUI();
				}

			}
			AppContext.Done();
		}

		/// <summary>
		///     Check if context mode active
		/// </summary>
		private void ApplyContextMode()
		{
			// Both branches assign the same default profile name, so the mail-file test does not
			// change the result.
			if (string.IsNullOrEmpty(RunProfile))
			{
				if (InputFiles != null && 1 == InputFiles.Count && Helper.IsMailFile(InputFiles[0], true))
				{
					RunProfile = StringTable.DefaultProfileName();
				}
				else
				{
					RunProfile = StringTable.DefaultProfileName();
				}
			}
		}

		/// <summary>
		///     Display banner
		/// </summary>
		private void PrintCopyRight()
		{
			Console.WriteLine(Application.ProductName + StringTable.VersionSeparator() + Application.ProductVersion);
			Console.WriteLine(Copyright.ToString());
			Console.WriteLine(StringTable.CachedString66());
		}

		/// <summary>
		///     Display help
		/// </summary>
		private void PrintHelp()
		{
			Console.Write(UiResources.Label01());
		}

		/// <summary>
		///     Import key file
		/// </summary>
		private void SetLicenseKey()
		{
			Console.Write(StringTable.LicenseKeyPrefix() + LicenseKey + StringTable.ProgressSuffix());
			// The activator is initialized before the key is registered.
			AppContext.InitLicenseActivator();
			Activation.LicenseService.Register(LicenseKey);
		}

		private void SetMasterLicenseKey()
		{
		}

		/// <summary>
		///     Delete key
		/// </summary>
		private void DeleteLicenseKey()
		{
			Console.Write(StringTable.DeletingLicenseKeyMessage());
			Activation.LicenseService.WriteLog();
		}

		private void DeleteMasterLicenseKey()
		{
		}

		/// <summary>
		///     Remove language
		/// </summary>
		private void ClearLanguage()
		{
			AppContext.GetSettings().Language = StringTable.CachedString46();
		}

		/// <summary>
		///     Associate mail extensions
		/// </summary>
		private void AssociateExtensions()
		{
			// Needs at least one input file. Each upper-cased name is tested by substring
			// containment in the order MSG, EML, PST, OST, and the first match sets the
			// association.
			var app = UiResources.Label10();
			if (InputFiles.Count == 0)
			{
				throw new ErrorException(StringTable.NoFilesToAssociateMessage());
			}

			Console.WriteLine(StringTable.AssociatingMessage());
			var manager = new AssociationManager();
			foreach (var file in InputFiles)
			{
				// select by extension
				if (file.ToUpper()
				         .Contains(Helper.MsgExtension))
				{
					manager.SetAssociation(app, UiResources.Label07());
				}
				else if (file.ToUpper()
				         .Contains(Helper.EmlExtension))
				{
					manager.SetAssociation(app, UiResources.Label03());
				}
				else if (file.ToUpper()
				         .Contains(Helper.PstExtension))
				{
					manager.SetAssociation(app, UiResources.Label09());
				}
				else if (file.ToUpper()
				         .Contains(Helper.OstExtension))
				{
					manager.SetAssociation(app, UiResources.Label08());
				}
				else
				{
					// An unrecognized file stops the loop with exit code -1; associations already
					// set for earlier files remain in place.
					Console.WriteLine(StringTable.UnknownExtensionMessage());
					Environment.ExitCode = -1;
					return;
				}
			}
		}

		private void SortMailCollection(string sortBy, string sortOrder, MailCollection mailCollection)
		{
			// An empty sort name skips sorting entirely, and so does a name that matches none of
			// the keys, because it leaves MailSortBy.None.
			if (sortBy != String.Empty)
			{
				var mcSortBy = MailSortBy.None;
				var sortByUp = sortBy.ToUpper();
				if (sortByUp == StringTable.SortByFrom()) mcSortBy = MailSortBy.From;
				else if (sortByUp == StringTable.SortByTo()) mcSortBy = MailSortBy.To;
				else if (sortByUp == StringTable.CachedString351()) mcSortBy = MailSortBy.CC;
				else if (sortByUp == StringTable.SortByBcc()) mcSortBy = MailSortBy.BCC;
				else if (sortByUp == StringTable.SortBySubject()) mcSortBy = MailSortBy.Subject;
				else if (sortByUp == StringTable.SortBySubmitTime()) mcSortBy = MailSortBy.SubmitTime;
				else if (sortByUp == StringTable.SortByReceivedTime()) mcSortBy = MailSortBy.ReceivedTime;
				else if (sortByUp == StringTable.SortByHasAttachments()) mcSortBy = MailSortBy.HasAttachments;
				else if (sortByUp == StringTable.SortBySize()) mcSortBy = MailSortBy.Size;
				else if (sortByUp == StringTable.SortByFile()) mcSortBy = MailSortBy.File;
				else if (sortByUp == StringTable.SortByInternalPath()) mcSortBy = MailSortBy.InternalPath;
				else if (sortByUp == StringTable.SortBySourceFormat()) mcSortBy = MailSortBy.SourceFormat;
				if (mcSortBy != MailSortBy.None)
				{
					var mcSortOrder = MailSortOrder.Asc;
					if (
						sortOrder.ToUpper() == StringTable.DescendingOrderKey())
					{
						mcSortOrder = MailSortOrder.Des;
					}
					mailCollection.Sort(mcSortBy, mcSortOrder);
				}
			}
		}

		/// <summary>
		///     Print mesages
		/// </summary>
		private void PrintMessage()
		{
			// Console mode is set before the empty check; then the license check, settings and
			// formats are initialized, in that order, before printing.
			Context.ConsoleMode = true;
			if (InputFiles.Count == 0)
			{
				throw new ErrorException(StringTable.NoFilesToPrintMessage());
			}

			Console.WriteLine(StringTable.PrintingMessage());
			new LicenseCheckAction().Run();
			AppContext.InitSettings();
			AppContext.InitSmartFormats();

			var mailCollection = new MailCollection();
			mailCollection.AddRange(InputFiles);
			// A single message needs no sorting.
			if (mailCollection.Count > 1)
			{
				SortMailCollection(SortBy, SortOrder, mailCollection);
			}

			var printAction = new PrintMailAction(mailCollection);
			// Both dialog and default printer are turned off, so the job goes to PrinterName
			// without prompting.
			printAction.UseDefaultPrinter = false;
			printAction.ShowPrintDialog = false;
			printAction.PrinterName = PrinterName;
			printAction.Run();
		}

		/// <summary>
		/// Runs after InitSmartFormats on both the export path and the GUI path.
		/// </summary>
		private void ApplyPdfProxySettings()
		{
			if (!string.IsNullOrEmpty(PdfProxyHost))
			{
				Zaltenor.SmartFormats.Factory.PdfProxyHost = PdfProxyHost;
				Zaltenor.SmartFormats.Factory.PdfProxyPort = PdfProxyPort;
				Zaltenor.SmartFormats.Factory.PdfProxyUser = PdfProxyUser;
				Zaltenor.SmartFormats.Factory.PdfProxyPassword = PdfProxyPassword;
			}
		}

		private void InitExportDependedLibs()
		{
			AppContext.InitSmartFormats();
		}

		/// <summary>
		///     Export messages
		/// </summary>
		private void ExportMail()
		{
			if (InputFiles.Count == 0)
			{
				throw new ErrorException(StringTable.NoFilesToExportMessage());
			}

			Console.WriteLine(StringTable.ExportStartPrefix() + ExportFormat + StringTable.ExportStartSuffix());
			new LicenseCheckAction().Run();
			AppContext.InitSettings();
			InitExportDependedLibs();
			ApplyPdfProxySettings();
			AppContext.InitExporting(ExportConfig);
			Context.ConsoleMode = true;

			var mailCollection = new MailCollection();
			// For a container path, the container file is probed. A failure to read attributes
			// aborts the whole export with an error that names the file.
			foreach (var file in InputFiles)
			{
				var containerPath = MailContainerPath.Parse(file);
				FileAttributes attributes;
				try
				{
					if (containerPath != null)
					{
						attributes = File.GetAttributes(containerPath.FilePath);
					}
					else
					{
						attributes = File.GetAttributes(file);
					}
				}
				catch (Exception ex)
				{
					throw new ErrorException(StringTable.FileAccessErrorPrefix() + file + StringTable.FileAccessErrorSuffix(), ex);
				}

				if ((attributes & FileAttributes.Directory) == 0)
				{
					// A plain container file gets the root suffix appended, so its whole content
					// is exported from the container root.
					if (Helper.IsMailContainer(file) && containerPath == null)
					{
						var rootPath = file + StringTable.ContainerRootSuffix();
						mailCollection.Add(rootPath);
						Console.WriteLine(StringTable.AddedFilePrefix() + file + StringTable.AddedFileSuffix());
					}
					else
					{
						mailCollection.Add(file);
						Console.WriteLine(StringTable.AddedFilePrefix() + file + StringTable.AddedFileSuffix());
					}
				}
				else
				{
					// A directory contributes every file that EnumerateFilesAction reports for it.
					Console.WriteLine(StringTable.ScanningFolderPrefix() + file + StringTable.ProgressSuffix());
					var enumerateAction = new EnumerateFilesAction(file, false);
					enumerateAction.Run();
					foreach (var foundFile in enumerateAction.GetMatchingFiles())
					{
						mailCollection.Add(foundFile);
						Console.WriteLine(StringTable.AddedFilePrefix() + foundFile + StringTable.AddedFileSuffix());
					}
				}
			}

			// Nothing matched, so the run ends after a message without creating an export action.
			if (mailCollection.Count == 0)
			{
				Console.WriteLine(StringTable.NothingToExportMessage());
				return;
			}

			var outputDir = string.Empty;
			if (Directory.Exists(OutputDir))
			{
				outputDir = OutputDir;
			}

			// Unlike printing, export sorts even a single-item collection; the sort method itself
			// ignores empty or unknown keys.
			SortMailCollection(SortBy, SortOrder, mailCollection);

			var mailItems = new List<IMailItem>(mailCollection);
			// The list is passed by reference and may be shortened, with a warning, before the
			// export.
			ListLimiter.TrimWithWarning(ref mailItems);
			var exportAction = new ExportMailsAction(mailItems, outputDir);
			exportAction.ProfileName = ExportFormat;
			exportAction.Run();
		}

		/// <summary>
		///     Run commands from file
		/// </summary>
		private void RunCommandFromFile()
		{
			Context.ConsoleMode = true;
			// Exactly one input file is accepted: the command file itself.
			if (1 != InputFiles.Count)
			{
				throw new ErrorException(StringTable.CommandFileExpectedMessage());
			}

			// The whole file is read as one command line, so its arguments can span several lines
			// only if spaces separate them.
			var reader = File.OpenText(InputFiles[0]);
			var commandLine = reader.ReadToEnd();
			reader.Close();

			// Clearing the flag lets the nested pass reach the normal dispatch, unless the file
			// itself contains the command switch.
			CommandMode = false;
			Context.ConsoleMode = false;
			ParseCommandLine(commandLine, false);
		}

		/// <summary>
		///     Ru GUI part
		/// </summary>
		private void RunGUI()
		{
			// Settings, GUI base, formats, proxy, exporting and viewer are initialized in this
			// order before the viewer runs.
			Context.ConsoleMode = false;
			AppContext.InitSettings();
			AppContext.InitBaseGUI();
			AppContext.InitSmartFormats();
			ApplyPdfProxySettings();
			AppContext.InitExporting(ExportConfig);
			AppContext.InitViewer();
			AppContext.GetViewer().Run();
		}
	}
}
