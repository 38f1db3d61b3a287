/*
 * Turns command-line arguments into values on this object's public fields through the CommandLine
 * library's attributes, then runs one command. Run(string, bool) splits a raw string into tokens,
 * treating double-quoted spans as single tokens, and hands them to Run(string[]). Run(string[])
 * prints the header, parses, hooks up logging when a log file is given, resets settings, and then
 * either reloads arguments from a file by calling Run again or runs the first matching command in
 * a fixed priority order, falling back to starting the GUI. The print and export commands gather
 * files into a MailCollection, optionally sort it, and pass it to an action. The fields are the
 * only state shared between parsing and the commands.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Zaltenor.Mail;
using Zaltenor.Toys;
using CommandLine;
using CommandLine.Text;
using System.Reflection;
using Zaltenor.MV.Actions;
using Zaltenor.MessageViewer.License;

namespace Zaltenor.MV.Detail
{
    public class CommandLineProcessor
    {
        /// <summary>
        /// Printed by _PrintHeader at the start of every run.
        /// </summary>
        internal static readonly CopyrightInfo _copyright = new CopyrightInfo(Application.CompanyName, 2009, 2019);

        /// <summary>
        /// Each field is bound by its attribute to a short and a long option name; the empty first
        /// name on some options means they have only a long form.
        /// </summary>
        [Option( "h", "help" )]
        public bool CommHelp;

        [Option( "a", "associate" )]
        public bool CommAssociate;

        [Option( "p", "print" )]
        public bool CommPrint;

        [Option( "e", "export" )]
        public string CommExport = string.Empty;

        [Option( "sb", "sortby" )]
        public string CommSortBy = string.Empty;

        [Option( "so", "sortorder" )]
        public string CommSortOrder = string.Empty;

        [Option( "r", "runprofile" )]
        public string CommRunProfile = string.Empty;

        [Option( "l", "log" )]
        public string CommLogFile = string.Empty;

        [Option( "i", "printer" )]
        public string CommPrinter = string.Empty;

        [Option( "o", "outputdir" )]
        public string CommOutputDir = string.Empty;

        [Option( "x", "exportconfig" )]
        public string CommExportConfig = string.Empty;


        [Option( "c", "command" )]
        public bool CommLoad;

        [Option( "w", "nobrowse" )]
        public bool CommNoBrowse;

        /// <summary>
        /// Takes a comma-separated list, such as -g MailClient,Attach.
        /// </summary>
        [OptionList( "g", "gui", ',' )]
        public IList<string> CommGuiVisible;

        /// <summary>
        /// Defaults to null, unlike the other string options, but every check uses IsNullOrEmpty,
        /// so null and empty behave alike.
        /// </summary>
        [Option( "k", "key" )]
        public string CommKey;
        [Option( "m", "mkey" )]
        public string CommMasterKey = null;

        [Option( "", "delkey" )]
        public bool CommDelKey;
        [Option( "", "delmkey" )]
        public bool CommDelMasterKey;

        [Option( "", "export.pdf.proxy.host" )]
        public string CommExportPdfProxyHost = string.Empty;

        /// <summary>
        /// Used only when a proxy host is given; see _InitExportProxy.
        /// </summary>
        [Option( "", "export.pdf.proxy.port" )]
        public int CommExportPdfProxyPort = 8080;

        [Option( "", "export.pdf.proxy.user" )]
        public string CommExportPdfProxyUser = string.Empty;

        [Option( "", "export.pdf.proxy.password" )]
        public string CommExportPdfProxyPassword = string.Empty;

        /// <summary>
        /// Collects the positional arguments, such as mail files, directories or extensions, that
        /// follow the options; most commands read their input only from here.
        /// </summary>
        [ValueList( typeof( List<string> ) )]
        public IList<string> CommValueList;

        [Option( "", "removelang" )]
        public bool CommRemoveLanguage;

        /// <summary>
        /// Forwarded to Tracer once -l is given; errors go through TraceDebug, while warnings and
        /// info go through TraceLine.
        /// </summary>
        private void _Logger_OnError(string message)
        {
            Tracer.TraceDebug( "Error - " + message );
        }
        private void _Logger_OnWarning(string message)
        {
            Tracer.TraceLine( "Warning - " + message );
        }
        private void _Logger_OnInfo(string message)
        {
            Tracer.TraceLine( "Info - " + message );
        }

        /// <summary>
        /// Splits on spaces outside quotes and keeps quoted text whole. Example: view.exe -e html
        /// "C:\My Mail\a.msg" yields view.exe, -e, html and C:\My Mail\a.msg; with ignore_first the
        /// first token is dropped. Runs of spaces produce no empty tokens, and an unclosed quote
        /// makes the rest of the string one token.
        /// </summary>
        public void Run(string args, bool ignore_first)
        {
            int previous_separator_pos = 0;
            int separator_pos;

            List<string> arr = new List<string>();

            char char_active_separator;
            char[] active_separators = new char[] { ' ', '\"' };

            previous_separator_pos = 0;
            char_active_separator = ' ';
            while (true)
            {
                // Inside quotes only the closing quote ends the token, so spaces are kept; after
                // it, splitting returns to spaces and quotes.
                if (char_active_separator == '\"')
                {
                    separator_pos = args.IndexOf( '\"', previous_separator_pos );
                    if (separator_pos < 0) separator_pos = args.Length;
                    else char_active_separator = ' ';
                }
                else
                {
                    separator_pos = args.IndexOfAny( active_separators, previous_separator_pos );
                    if (separator_pos < 0)
                    {
                        separator_pos = args.Length;
                    }
                    else
                    {
                        // Remembers which separator was found, so hitting an opening quote
                        // switches the next pass into quoted mode.
                        char_active_separator = args[separator_pos];
                    }
                }

                // add parameter
                if ((separator_pos - previous_separator_pos) > 0)
                {
                    arr.Add( args.Substring( previous_separator_pos, separator_pos - previous_separator_pos ) );
                }

                // Reaching the end is the only way out of the loop; the last token was added just
                // above.
                if (separator_pos == args.Length)
                {
                    break; // end of string reached
                }

                previous_separator_pos = separator_pos + 1;
            }// while

            if (arr.Count > 0)
            {
                // Drops the first token, typically the program path, when the caller says the
                // string starts with it.
                if (ignore_first)
                {
                    arr.RemoveAt( 0 );
                }
            }
            Run( arr.ToArray() );
        }

        /// <summary>
        /// Parses into this instance, sets up logging and settings, and then runs exactly one
        /// command branch.
        /// </summary>
        public void Run(string[] args)
        {
            _PrintHeader();

            ICommandLineParser parser = new CommandLineParser();

            try
            {
                // A false result and a thrown parser exception both end up as ErrorException, with
                // the cause attached in the second case.
                if (!parser.ParseArguments( args, this ))
                {
                    throw new ErrorException( "Error parsing command line" );
                }
            }
            catch (Exception exc)
            {
                throw new ErrorException( "Error parsing command line", exc );
            }

            // The Log events are hooked only when -l names a file, so logging output goes nowhere
            // otherwise.
            if (!string.IsNullOrEmpty( CommLogFile ))
            {
                Tracer.LogFile = CommLogFile;
                Log.LogInformationEvent += new Log.LogDelegate( _Logger_OnInfo );
                Log.LogWarningEvent += new Log.LogDelegate( _Logger_OnWarning );
                Log.LogErrorEvent += new Log.LogDelegate( _Logger_OnError );
            }

            AppContext.InitSettings();
            // Cleared on every run, then set only when there is exactly one raw argument with a
            // pst, ost or msg extension; "a.pst" alone qualifies, but "-w a.pst" does not, because
            // then args.Length is 2.
            AppContext.Settings.TreeModeSinglePST = string.Empty;

            // show single msg if single msg or container file was passed.
            if (1 == args.Length)
            {
                string file = args[0];
                MailFileFormat format = Helper.GetFileTypeByExtension( file );
                if (format == MailFileFormat.Pst || format == MailFileFormat.Ost || format == MailFileFormat.Msg)
                {
                    AppContext.Settings.TreeModeSinglePST = file;
                }
            }

            // Loading from a file is handled before the profile check and returns early;
            // AppContext.Done is then called by the nested Run instead.
            if (CommLoad)
            {
                _CommandLoad();
                return;
            }

            _CheckProfileStart();

            // Command processing follows
            if (CommHelp)
            {
                _PrintUsage();
            }
            else if (!string.IsNullOrEmpty( CommKey ))
            {
                _CommandKey();
            }
            else if (!string.IsNullOrEmpty( CommMasterKey ))
            {
                _CommandMasterKey();
            }
            else if (CommDelKey)
            {
                _CommandDelKey();
            }
            else if (CommDelMasterKey)
            {
                _CommandDelMasterKey();
            }
            else if (CommRemoveLanguage)
            {
                _CommandRemoveLanguage();
            }
            else if (CommAssociate)
            {
                _CommandAssociate();
            }
            else if (CommPrint)
            {
                _CommandPrintExecute();
            }
            else if (!string.IsNullOrEmpty( CommExport ))
            {
                _CommandExport();
            }
            else
            {
                _CommandGUIStart();
            }

            AppContext.Done();
        }

        /// <summary>
        /// When -r is absent, CommRunProfile becomes Helper.GUIProfileName on both branches of the
        /// mail-file test; a value given with -r is kept.
        /// </summary>
        private void _CheckProfileStart()
        {
            if (string.IsNullOrEmpty( CommRunProfile ))
            {
                if (CommValueList != null &&
                    1 == CommValueList.Count &&
                    true == Helper.IsMailFile( CommValueList[0], true ))
                {
                    CommRunProfile = Helper.GUIProfileName;
                }
                else
                {
                    CommRunProfile = Helper.GUIProfileName;
                }
            }

        }

        /// <summary>
        /// Runs before parsing, so the header appears even when the arguments are rejected.
        /// </summary>
        private void _PrintHeader()
        {
            Console.WriteLine( Application.ProductName + " - Version " + Application.ProductVersion.ToString() );
            Console.WriteLine( _copyright.ToString() );
            Console.WriteLine( "www.mail-viewer.example" );
        }

        private void _PrintUsage()
        {
            Console.Write( @"

End-User (see docs for examples):
  [-o 'OutputDir'] [-l 'LogFile'] profile['MailFile']

Params:
    [-o|/o] - output directory
    [-l|/l] - log file (only in command line modes)
    [-c|/c] - load the content for command line from file (alternative: use commands from clipboard when Viewer starts).
                IMPORTANT: this will select the commandline runmode (for example, silence) even if GUI arguments are in this file!
    profile - GetProfileList, Export or GUI
    -r|/r   - default: GUI
    -w|/w   - No browse dialog box shown


Profile 'GetProfileList' arguments:
None

Profile 'GUI' arguments:
    [MailFile] - allow direct display of a mail file
    [-g|/g 'MailClient','Attach','Designer'] - show specific GUI items
    -k|/k   - key
    -m|/mk  - masterkey
    --delkey - delete the current key
    --delmkey - delete the current masterkey

Profile 'Print' arguments:
    -p|/p   - print required (now is processed only in 'Print Profile')
    -i|/i   - printer name e.g. -i|/i'Microsoft Office Document Image Writer' (use double-quotes)
    MailFile - mail file to print

Profile 'Export' arguments:
    'MailFile' - mail file or dir to export (wild card allowable e.g. e:\directory\*.msg, d:\directory\pat*.eml) or a container file e.g. D:\directory\test.pst. If a directory is given, no traversing into subdirectories is done.
    [-e|/e 'MailFormatter'] - save with mail formatter
 
    [--export.pdf.proxy.host|/export.pdf.proxy.host 'proxy host'] - use with formatters that utilize pdfcrafter.com (PDF, PNG, JPG) to specify a proxy address
    [--export.pdf.proxy.port|/export.pdf.proxy.port 'port'] - use with formatters that utilize pdfcrafter.com (PDF, PNG, JPG) to specify a proxy port
    [--export.pdf.proxy.user|/export.pdf.proxy.user 'user'] - use with formatters that utilize pdfcrafter.com (PDF, PNG, JPG) to specify a proxy authentication username
    [--export.pdf.proxy.password|/export.pdf.proxy.password 'password'] - use with formatters that utilize pdfcrafter.com (PDF, PNG, JPG) to specify a proxy authentication password

    [-sb|/sb 'sort by'] - sort by field
    [-so|/so 'sort order'] - sort order

    [-o|/o 'Ouput directory'] - only in target mode 'file'

    [-x|/x 'eml-file-viewer.exe.export.config'] - path to alternative configuration file
" );
        }

        /// <summary>
        /// The license activator is initialized before the key is passed to LicManager.
        /// </summary>
        private void _CommandKey()
        {
            Console.Write( "Activating key [{0}]...", CommKey );

            AppContext.InitLicenseActivator();

            LicManager.Activate( CommKey );
        }

        private void _CommandMasterKey()
        {
        }

        private void _CommandDelKey()
        {
            Console.Write( "Deactivating key(s)..." );

            LicManager.Deactivate2();
        }

        private void _CommandRemoveLanguage()
        {
            // Clears the stored language setting.
            AppContext.Settings.Language = string.Empty;
        }

        private void _CommandDelMasterKey()
        {
        }


        /// <summary>
        /// Each positional value is upper-cased and tested with Contains against the msg, eml, pst
        /// and ost extension constants in that order, so the first match decides the registry
        /// entry. An unknown value sets ExitCode to -1 and stops the loop, and associations already
        /// made for earlier values stay in place.
        /// </summary>
        private void _CommandAssociate()
        {
            string progid;

            // At least one extension must be given.
            if (CommValueList.Count == 0)
            {
                throw new ErrorException( "Missing file-extension parameter." );
            }

            Console.WriteLine( "Creating file-associations ..." );

            FileAssociation.AssociationManager am = new FileAssociation.AssociationManager();
            foreach (string ext in CommValueList)
            {
                progid = FileAssociation.AssociationManager.ProgID;

                if (ext.ToUpper().Contains( Helper.MsgExtension ))
                {
                    am.SetAssociation( progid, FileAssociation.AssociationManager.MessageEntry );
                }
                else if (ext.ToUpper().Contains( Helper.EmlExtension ))
                {
                    am.SetAssociation( progid, FileAssociation.AssociationManager.EmailEntry );
                }
                else if (ext.ToUpper().Contains( Helper.PstExtension ))
                {
                    am.SetAssociation( progid, FileAssociation.AssociationManager.PstEntry );
                }
                else if (ext.ToUpper().Contains( Helper.OstExtension ))
                {
                    am.SetAssociation( progid, FileAssociation.AssociationManager.OstEntry );
                }
                else
                {
                    Console.WriteLine( "Error: Illegal file extension: only msg, eml, pst or ost are supported" );
                    Environment.ExitCode = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Sorts in place when the sort field names a known key, matched case-insensitively; an
        /// empty or unknown name leaves the order unchanged. Any sort-order text other than
        /// DESCENDING, in any case, means ascending. Example: -sb date -so descending sorts by
        /// SubmitTime, newest first.
        /// </summary>
        private void sortMails(string sortByStr, string sortOrderStr, MailCollection collection)
        {
            if (sortByStr != string.Empty)
            {
                MailSortBy sortBy = MailSortBy.None;

                switch (sortByStr.ToUpper())
                {
                    case "FROM": sortBy = MailSortBy.From; break;
                    case "TO": sortBy = MailSortBy.To; break;
                    case "CC": sortBy = MailSortBy.CC; break;
                    case "BCC": sortBy = MailSortBy.BCC; break;
                    case "SUBJECT": sortBy = MailSortBy.Subject; break;
                    case "DATE": sortBy = MailSortBy.SubmitTime; break;
                    case "RECEIVED": sortBy = MailSortBy.ReceivedTime; break;
                    case "ATTACH": sortBy = MailSortBy.HasAttachments; break;
                    case "SIZE": sortBy = MailSortBy.Size; break;
                    case "FILENAME": sortBy = MailSortBy.File; break;
                    case "MAILPATH": sortBy = MailSortBy.InternalPath; break;
                    case "TYPE": sortBy = MailSortBy.SourceFormat; break;
                }

                if (sortBy != MailSortBy.None)
                {
                    MailSortOrder sortOrder = MailSortOrder.Asc;
                    if (sortOrderStr.ToUpper() == "DESCENDING")
                    {
                        sortOrder = MailSortOrder.Des;
                    }
                    collection.Sort( sortBy, sortOrder );
                }
            }
        }

        /// <summary>
        /// Prints the positional mail files with no preview and no print dialog, on the printer
        /// given by -i; an empty CommPrinter is passed on as is.
        /// </summary>
        private void _CommandPrintExecute()
        {
            Context.ConsoleMode = true;

            if (CommValueList.Count == 0)
            {
                throw new ErrorException( "Missing Input parameters" );
            }

            Console.WriteLine( "Executing Printing..." );

            // The license check runs before settings, formats and the mail manager are
            // initialized.
            ActionCheckLicense licCheck = new ActionCheckLicense();
            licCheck.Run();

            AppContext.InitSettings();

            AppContext.InitSmartFormats();

            AppContext.InitMailManager();

            MailCollection mails = new MailCollection();

            mails.AddRange( CommValueList );

            // A single mail needs no sorting, so sortMails is skipped.
            if (mails.Count > 1)
            {
                sortMails( CommSortBy, CommSortOrder, mails );
            }

            ActionPrintMail apm = new ActionPrintMail( mails );
            apm.ShowPreview = false;
            apm.ShowPrintDialog = false;
            apm.PrinterName = CommPrinter;
            apm.Run();
        }

        /// <summary>
        /// Proxy port, user and password reach the factory only together with a non-empty host;
        /// otherwise none of them are set.
        /// </summary>
        void _InitExportProxy()
        {
            if (!string.IsNullOrEmpty( CommExportPdfProxyHost ))
            {
                Zaltenor.SmartFormats.Factory.PdfProxyHost = CommExportPdfProxyHost;
                Zaltenor.SmartFormats.Factory.PdfProxyPort = CommExportPdfProxyPort;
                Zaltenor.SmartFormats.Factory.PdfProxyUser = CommExportPdfProxyUser;
                Zaltenor.SmartFormats.Factory.PdfProxyPassword = CommExportPdfProxyPassword;
            }
        }

        void _InitSmartFormats()
        {
            AppContext.InitSmartFormats();
        }
        
        /// <summary>
        /// Export order: license check, then settings, formats, proxy, export configuration (from
        /// -x) and mail manager, before console mode is set and files are gathered.
        /// </summary>
        private void _CommandExport()
        {
            if (CommValueList.Count == 0)
            {
                throw new ErrorException( "Missing Input parameters" );
            }

            Console.WriteLine( "Exporting with profile [{0}]...", CommExport );

            ActionCheckLicense licCheck = new ActionCheckLicense();
            licCheck.Run();

            AppContext.InitSettings();

            _InitSmartFormats();

            _InitExportProxy();

            AppContext.InitExporting( CommExportConfig );

            AppContext.InitMailManager();

            Context.ConsoleMode = true;

            MailCollection mails = new MailCollection();

            foreach (string filepath in CommValueList)
            {
                // A plain file path gives null here, and its attributes are read directly; a path
                // into a container has its attributes read from the container's FilePath. Any
                // failure to read attributes aborts the whole export.
                MailContainerPath mailcontainerPath = MailContainerPath.Parse( filepath );
                FileAttributes filepathAttr;

                try
                {
                    if (null != mailcontainerPath)
                    {
                        filepathAttr = File.GetAttributes( mailcontainerPath.FilePath );
                    }
                    else
                    {
                        filepathAttr = File.GetAttributes( filepath );
                    }
                }
                catch (Exception exc)
                {
                    throw new ErrorException( "Cannot process parameter [" + filepath + "]. Internal error.", exc );
                }

                // A container file named without an inner path gets Helper.DefaultMailPath
                // appended so it is addressed at its default mail path; every other file is
                // enqueued as given.
                if ( (filepathAttr & FileAttributes.Directory) == 0)
                {
                    bool isContainer = Helper.IsMailContainer( filepath ); 
                    if (isContainer && null == mailcontainerPath)
                    {
                        string formattedUrl = filepath + Helper.DefaultMailPath;
                        mails.Add( formattedUrl );
                        Console.WriteLine( "File [{0}] enqueued...", filepath );
                    }
                    else
                    {
                        mails.Add( filepath );
                        Console.WriteLine( "File [{0}] enqueued...", filepath );
                    }
                }
                else
                {
                    // Each file returned by ActionEnumFiles for the directory is enqueued; the
                    // false argument is passed for every directory, and the usage text states that
                    // subdirectories are not entered.
                    Console.WriteLine( "Enumerating Directory [{0}]...", filepath );
                    ActionEnumFiles enumfiles = new ActionEnumFiles( filepath, false );

                    enumfiles.Run();

                    foreach (string file in enumfiles.Result)
                    {
                        mails.Add( file );
                        Console.WriteLine( "File [{0}] enqueued...", file );
                    }
                }
            } // foreach

            // Stops before the output directory, sorting or the item limit are touched.
            if (mails.Count == 0)
            {
                Console.WriteLine( "There aren't files to be exported..." );
                return;
            }

            // Stays empty when -o is missing or names a directory that does not exist; no
            // directory is created.
            string outputDir = string.Empty;
            if (Directory.Exists( CommOutputDir ))
            {
                outputDir = CommOutputDir;
            }

            // Called whatever the count; sortMails itself does nothing when -sb is empty. The list
            // copy is passed by reference so LimitItemsCheck can change it before the export
            // action sees it.
            sortMails( CommSortBy, CommSortOrder, mails );
            List<MailItem> items = new List<MailItem>( mails );
            Zaltenor.MV.License.Restrictions.LimitItemsCheck( ref items );
            ActionExportMails aem = new ActionExportMails( items, outputDir );
            aem.ExportProfileName = CommExport;
            aem.Run();
        }

        /// <summary>
        /// Exactly one positional argument, the file holding the command line, is required.
        /// </summary>
        private void _CommandLoad()
        {
            Context.ConsoleMode = true;

            if (1 != CommValueList.Count)
            {
                throw new ErrorException( "Too many arguments, Input file expected" );
            }

            StreamReader sr = File.OpenText( CommValueList[0] );
            // The whole file is read as one command-line string with no program name, so Run is
            // called with ignore_first false.
            string args = sr.ReadToEnd();
            sr.Close();

            // execute our commands now including starting the GUI
            CommLoad = false;
            Context.ConsoleMode = false;
            this.Run( args, false );
        }

        private delegate void ThreadStartDelegate();

        /// <summary>
        /// Initializes settings, base GUI, formats, proxy, export configuration, mail manager and
        /// viewer in that order before running the viewer; AppContext.Done follows in Run once this
        /// returns.
        /// </summary>
        private void _CommandGUIStart()
        {
            // Call if commandline-processing has been done
            Context.ConsoleMode = false;

            AppContext.InitSettings();

            AppContext.InitBaseGUI();

            AppContext.InitSmartFormats();

            _InitExportProxy();

            AppContext.InitExporting( CommExportConfig );

            AppContext.InitMailManager();

            AppContext.InitViewer();

            AppContext.Viewer.Run();
        }
    }
}
