/*
 * Maps internal names of property-editor rows and drop-down values to the text shown for them, and
 * holds the English strings for the export dialogs, wizard, errors and hints as public static
 * fields. GetPEItemLocalization turns a row name into a caption and a description. Most of those
 * come from SmartFormats.Localizer, and the CSV rows come from this class's own fields.
 * GetPEDropDownLocalization tests a value name first against EnumHelper descriptions of
 * ExportAttachmentAction and ZipCompressLevel values, then against literal names, and returns the
 * matching caption field. Because the strings are writable static fields rather than constants,
 * any code can reassign them, and both lookups read the current values on every call.
 * LocalizedItemPair keeps an internal name together with its displayed caption.
 */
using System;
using System.Collections.Generic;
using System.Text;
 
using Zaltenor.Toys;

namespace Zaltenor.Export 
{
	/// <summary>
	/// Provides localized names of PropertyEditors, Controls in Export
	/// </summary>
	static public class Localizer
	{		
		/// <summary>
		/// Matching uses C# string switch equality, so it is case-sensitive and exact. "PageSize"
		/// and "Pagesize" are two separate keys, and "pagesize" falls through to the default
		/// branch. The default branch treats any unlisted name as its own caption. A null itemName
		/// matches no case and reaches the default branch as well, so itemCaption comes back null.
		/// </summary>
		public static void GetPEItemLocalization( string itemName, out string itemCaption,
												 out string itemDescription )
		{
			// Both out parameters must be assigned on every path. Starting them empty means that
			// branches which set only one of the two leave the other as String.Empty rather than
			// unassigned.
			itemDescription = String.Empty; itemCaption = String.Empty;
			switch ( itemName )
			{
				// IMAGES
				case "Title":
					// The image, page, file and zip rows read their text from
					// SmartFormats.Localizer, not from this class. Changing their wording means
					// changing it there.
					itemCaption = SmartFormats.Localizer.Caption_Title;
					itemDescription = SmartFormats.Localizer.Desc_Title;
					break;
				case "Quality":
					itemCaption = SmartFormats.Localizer.Caption_Quality;
					itemDescription = SmartFormats.Localizer.Desc_Quality;
					break;
				case "Scale":
					itemCaption = SmartFormats.Localizer.Caption_Scale;
					itemDescription = SmartFormats.Localizer.Desc_Scale;
					break;
				case "LockAspectRatio":
					itemCaption = SmartFormats.Localizer.Caption_LockAspectRatio;
					itemDescription = SmartFormats.Localizer.Desc_LockAspectRatio;
					break;
				case "Height":
					itemCaption = SmartFormats.Localizer.Caption_Height;
					itemDescription = SmartFormats.Localizer.Desc_Height;
					break;
				case "Width":
					itemCaption = SmartFormats.Localizer.Caption_Width;
					itemDescription = SmartFormats.Localizer.Desc_Width;
					break;
				case "PageSize":
					itemCaption = SmartFormats.Localizer.Caption_PageSize;
					itemDescription = SmartFormats.Localizer.Desc_PageSize;
					break;
				case "CustomPageWidth":
					itemCaption = SmartFormats.Localizer.Caption_CustomPageWidth;
					itemDescription = SmartFormats.Localizer.Desc_CustomPageWidth;
					break;
				case "CustomPageHeight":
					itemCaption = SmartFormats.Localizer.Caption_CustomPageHeight;
					itemDescription = SmartFormats.Localizer.Desc_CustomPageHeight;
					break;
				case "Orientation":
					itemCaption = SmartFormats.Localizer.Caption_Orientation;
					itemDescription = SmartFormats.Localizer.Desc_Orientation;
					break;
				case "RootFolder":
					itemCaption = SmartFormats.Localizer.Caption_RootFolder;
					itemDescription = SmartFormats.Localizer.Desc_RootFolder;
					break;
				case "OnExistingFile":
					itemCaption = SmartFormats.Localizer.Caption_OnExistingFile;
					itemDescription = SmartFormats.Localizer.Desc_OnExistingFile;
					break;
				case "StopOnError":
					itemCaption = SmartFormats.Localizer.Caption_StopOnError;
					itemDescription = SmartFormats.Localizer.Desc_StopOnError;
					break;
				case "CopyFailedTo":
					itemCaption = SmartFormats.Localizer.Caption_CopyFailedTo;
					itemDescription = SmartFormats.Localizer.Desc_CopyFailedTo;
					break;
				// CSV
				case "Encoding":
					// The three CSV rows read fields declared further down in this class.
					// Reassigning Encoding_Caption, CSVSeparator_Caption or their _Desc partners
					// changes what this method returns from then on.
					itemCaption = Encoding_Caption;
					itemDescription = Encoding_Desc;
					break;
				case "Separator":
					itemCaption = CSVSeparator_Caption;
					itemDescription = CSVSeparator_Desc;
					break;
				case "ExportBody":
					itemCaption = CSVExportBody_Caption;
					itemDescription = CSVExportBody_Desc;
					break;
				// The zip and file-naming rows sit under the CSV heading but go back to
				// SmartFormats.Localizer for their text.
				case "ZipFile":
					itemCaption = SmartFormats.Localizer.Caption_ZipFile;
					itemDescription = SmartFormats.Localizer.Desc_ZipFile;
					break;
				case "ZipLevel":
					itemCaption = SmartFormats.Localizer.Caption_ZipLevel;
					itemDescription = SmartFormats.Localizer.Desc_ZipLevel;
					break;
				case "ZipPasswd":
					itemCaption = SmartFormats.Localizer.Caption_ZipPasswd;
					itemDescription = SmartFormats.Localizer.Desc_ZipPasswd;
					break;
				case "FileNaming":
					itemCaption = SmartFormats.Localizer.Caption_FileNaming;
					itemDescription = SmartFormats.Localizer.Desc_FileNaming;
					break;
				case "InvalidNameHandler":
					itemCaption = SmartFormats.Localizer.Caption_InvalidNameHandler;
					itemDescription = SmartFormats.Localizer.Desc_InvalidNameHandler;
					break;
				case "FillString":
					itemCaption = SmartFormats.Localizer.Caption_FillString;
					itemDescription = SmartFormats.Localizer.Desc_FillString;
					break;
				case "SingleFile":
					itemCaption = SmartFormats.Localizer.Caption_SingleFile;
					itemDescription = SmartFormats.Localizer.Desc_SingleFile;
					break;
				// IMAGES
				case "ImagesOutPath":
					itemCaption = SmartFormats.Localizer.Caption_ImagesOutPath;
					itemDescription = SmartFormats.Localizer.Desc_ImagesOutPath;
					break;
				// This key differs from "PageSize" only in letter case. Because the switch is
				// case-sensitive, each spelling reaches its own caption and description pair.
				case "Pagesize":
					itemCaption = SmartFormats.Localizer.Caption_Pagesize;
					itemDescription = SmartFormats.Localizer.Desc_Pagesize;
					break;
				case "CustomPagesize":
					itemCaption = SmartFormats.Localizer.Caption_CustomPagesize;
					itemDescription = SmartFormats.Localizer.Desc_CustomPagesize;
					break;
				case "SinglePage":
					itemCaption = SmartFormats.Localizer.Caption_SinglePage;
					itemDescription = SmartFormats.Localizer.Desc_SinglePage;
					break;
				case "ImagesFileNamePattern":
					itemCaption = SmartFormats.Localizer.Caption_ImagesFileNamePattern;
					itemDescription = SmartFormats.Localizer.Desc_ImagesFileNamePattern;
					break;
				case "ExtractedImages":
					itemCaption = SmartFormats.Localizer.Caption_ExtractedImages;
					itemDescription = SmartFormats.Localizer.Desc_ExtractedImages;
					break;
				// The key contains spaces and parentheses and must match exactly. This branch sets
				// only the description, so the caption stays String.Empty from the first line of
				// the method.
				case "ISO 19005-1 (PDF/A)":
					itemDescription = SmartFormats.Localizer.Desc_ISO_19005_1;
					break;
				default:
				{
					// An unknown name is echoed back unchanged, and its description stays empty.
					// For example, "Margins" yields caption "Margins" and description "".
					itemCaption = itemName;
					break;
				}
			}
		}

		/// <summary>
		/// Dialog button labels. Since these fields are writable, an assignment anywhere changes
		/// the label for every later reader.
		/// </summary>
		public static string Button_OK = "OK";
		public static string Button_Cancel = "Cancel";
		public static string Button_Ignore = "Ignore";
		public static string Button_Abort = "Abort";
		public static string Button_Retry = "Retry";

		/// <summary>
		/// Names of the special tags offered in the file naming schema editor. The TagHelp_ fields
		/// below give the tooltip for the tag of the same name.
		/// </summary>
		public static string From = "From";
		public static string To = "To";
		public static string Subject = "Subject";
		public static string Sent = "Sent";
		public static string Received = "Received";
		public static string Exported = "Exported";
		public static string Increment = "Increment";
		public static string Source = "Source";
		public static string InternalPath = "Internal path";

		public static string ExportMailForm_AdvFormat = "Output Format Properties";
		public static string ExportMailForm_AdvMethod = "Output Method Properties";
		public static string ExportMailForm_AdvStore = "Advanced Store Properties";
		public static string ExportMailForm_AdvFolderTree = "Advanced Folder Tree Properties";
		public static string ExportMailForm_ArchiveSettings = "Archive Settings";

		/// <summary>
		/// The embedded \n splits the hint into two lines where it is displayed.
		/// </summary>
		public static string ExportMailForm_Hint_ProfilesBox = "Create/Select predefined settings to provide quick export \nSimple to use: edit profile name and press Save button";
		public static string ExportMailForm_Hint_ProfilesSave = "Save current profile";
		public static string ExportMailForm_Hint_ProfilesDelete = "Delete current profile";
		public static string ExportMailForm_Hint_FormatBox = "Select export file format";
		public static string ExportMailForm_Hint_FormatAdvanced = "Export format advanced settings";
		public static string ExportMailForm_Hint_MethodBox = "Specify how to export messages";
		public static string ExportMailForm_Hint_MethodAdvanced = "Advanced settings i.e. File name, Naming schema, etc";
		public static string ExportMailForm_Hint_AttachmentsBox = "What to do with attachments";
		public static string ExportMailForm_Hint_AttachmentsAdvanced = "Advanced settings for attachments export";
		public static string ExportMailForm_Hint_StoreBox = "Specify how to save exported messages";
		public static string ExportMailForm_Hint_StoreAdvanced = "Advanced settings for saving";
		public static string ExportMailForm_Hint_FolderTreeBox = "Generate folder tree for messages export";
		public static string ExportMailForm_Hint_FolderTreeAdvanced = "Advanced settings for message tree generation";
		public static string ExportMailForm_Hint_ShowPanelBox = "Show hint panel";
		public static string ExportMailForm_Hint_ShowPanelCtrl = "Hover mouse over UI element to see a hint about it";
		public static string ExportMailForm_Hint_Start = "Begin export";
		public static string ExportMailForm_Hint_Cancel = "Leave this dialog";

		/// <summary>
		/// Placeholder text shown in angle brackets when a value has not been set.
		/// </summary>
		public static string Export_PromptIfNotDefined = "<Prompt if not defined>";

		// Tooltips about special tags for Naming schema.
		public static string TagHelp_Exported = "Date and Time of the export operation";
		/// <summary>
		/// The tooltip texts are aligned with spaces and tabs in the source only. The string values
		/// themselves carry no padding apart from the trailing space in TagHelp_Source.
		/// </summary>
		public static string TagHelp_From     = "Name and Address of message sender";
		public static string TagHelp_Increment = "'Bates Stamp'-style naming convention of files";
		public static string TagHelp_Internal  = "Internal path of message, for example /Inbox folder in email client";
		public static string TagHelp_Received  = "Date and Time when the message was received";
		public static string TagHelp_Sent    = "Date and Time when the message was submitted";
		public static string TagHelp_Source = "Transfer name of email file or email file format (EML, MSG or PST) ";
		public static string TagHelp_Subject	= "Subject field of message";
		public static string TagHelp_To		= "List of message recipients. Can be adjusted to use CC or BCC lists";

		// Names for PropertyEditorControl items
		public static string ExportNamePickControl_Elements = "Elements";
		/// <summary>
		/// The escaped "\\" yields a single backslash inside the B tags. That backslash is the
		/// character users type to start a new folder level in the naming schema.
		/// </summary>
		public static string ExportNamePickControl_DragNDrop = "Drag and drop elements to edit box above or double click, " +
												"use symbol <B>\\</B> to define folders";
		public static string ExportNamePickControl_TypeText = "Type text and drop elements to create exported folder tree and file naming schema";

		// Names for properties editors
		public static string PE_ExportNamePickControl_Title = "Export File Naming Schema Editor";
		/// <summary>
		/// Help texts describe a property row, while the PE_Caption_ fields below give its title.
		/// The suffixes after editorRow or categoryRow name the row a string belongs to, spelled
		/// exactly as they stand.
		/// </summary>
		public static string PE_Help_editorRowname = "Export profile name";
		public static string PE_Help_editorRowFormat = "File format of the exported messages";
		public static string PE_Help_editorRowAttach = "Message attachments export type";
		public static string PE_Help_editorRowAttachFileTypes = "Attachment file types";
		public static string PE_Help_editorRowAttachmentLabel = "Add attachment file name on the side of the page";

		/// <summary>
		/// Describes zipping each exported item on its own, which is separate from the zip-file
		/// repository captions below.
		/// </summary>
		public static string PE_Help_editorRowZipTarget = "Compress each exported item into zip archive";
		public static string PE_Help_editorRowGroup = "Message grouping style";

		public static string PE_Help_editorRowStore = "Exported items location";
		public static string PE_Help_editorRowNaming = "Exported items file name";
		public static string PE_Help_editorRowPickString = "Setup the advanced file naming schema (click ... button)";
		public static string PE_Help_editorRowEmptyName = "Action for empty generated file name";
		public static string PE_Help_editorRowPredefinedFolder = "Predefined folder";
		public static string PE_Help_editorRowFillEmpty = "Incrementally number files, starting at. Also you can input a text prefix before number";

		/// <summary>
		/// Row and category titles for the property grid, grouped under Target, Grouping,
		/// Repository and Misc.
		/// </summary>
		public static string PE_Caption_editorRowName = "ProfileName";
		public static string PE_Caption_categoryRowTarget = "Target";
		public static string PE_Caption_editorRowFormat = "Format";
		public static string PE_Caption_editorRowAttach = "Attachments";
		public static string PE_Caption_editorRowAttachFileTypes = "Attachment file types";
		public static string PE_Caption_editorRowAttachmentLabel = "Attachment label";
		public static string PE_Caption_editorRowZipTarget = "Zip target";

		public static string PE_Caption_categoryRowGroup = "Grouping";
		public static string PE_Caption_editorRowGroup = "Group messages";

		public static string PE_Caption_editorRowNaming = "File naming";
		public static string PE_Caption_editorRowPickString = "File naming schema";
		public static string PE_Caption_editorRowEmptyName = "Action on empty name";
		public static string PE_Caption_editorRowFillEmpty = "Index string";

		public static string PE_Caption_categoryRowStore = "Repository";
		public static string PE_Caption_editorRowStore = "Repository for result files";
		public static string PE_Caption_editorRowPredefinedFolder = "Export root folder";
		public static string PE_Caption_editorRowZipStoreFile = "Zip file name";

		public static string PE_Caption_categoryRowMisc = "Misc";

		// Property editor items for combo boxes
		public static string PE_Item_Folder = "Folder";
		/// <summary>
		/// Combo box entries for storage, naming and grouping choices. Several texts repeat
		/// elsewhere under other names, such as Add suffix and Predefined folder, so each field
		/// must be edited on its own.
		/// </summary>
		public static string PE_Item_Zip = "Zip";
		public static string PE_Item_Rewrite = "Rewrite";
		public static string PE_Item_Ask = "Ask";
		public static string PE_Item_AddSuffix = "Add suffix";
		public static string PE_Item_SeparateFolder = "Each message to separate folder";
		public static string PE_Item_SeparateFile = "Each message to separate file";
		public static string PE_Item_SingleFile = "All messages in one file";
		public static string PE_Item_OrigFilename = "Same filename as email file";
		public static string PE_Item_Subject = "Same filename as subject";
		public static string PE_Item_CustomNamingSchema = "Custom naming schema";
		public static string PE_Item_FillIndex = "Fill with index string";
		public static string PE_Item_PromptFolder = "Prompt for export folder";
		public static string PE_Item_PredefinedFolder = "Predefined folder";
		
		/// <summary>
		/// Returned by GetPEDropDownLocalization for the literal values "Portrait" and "Landscape".
		/// </summary>
		public static string PE_Item_Orientation_Portrait = "Portrait";
		public static string PE_Item_Orientation_Landscape = "Landscape";

		/// <summary>
		/// Despite the GroupMessages prefix, these are what GetPEDropDownLocalization returns for
		/// the descriptions of the seven ExportAttachmentAction values it tests, in the same order.
		/// </summary>
		public static string PE_Item_GroupMessages_DontExport = "Do not export";
		public static string PE_Item_GroupMessages_AttachInSubfolder = "As file attachments in subfolder";
		public static string PE_Item_GroupMessages_AttachInSameFolder = "As file attachments in same folder";
		public static string PE_Item_GroupMessages_Include = "Convert and include as a part of the document";
		public static string PE_Item_GroupMessages_EmbedInDocument = "Embed as an attachment in the exported document";
		public static string PE_Item_GroupMessages_InSubFolderLink = "As file attachments in subfolder and insert link";
		public static string PE_Item_GroupMessages_InSameFolderLink = "As file attachments in same folder and insert link";

		/// <summary>
		/// Returned by GetPEDropDownLocalization when the value equals the EnumHelper description
		/// of the matching ZipCompressLevel value.
		/// </summary>
		public static string PE_Item_ZipLevel_None = "None";
		public static string PE_Item_ZipLevel_Low = "Low";
		public static string PE_Item_ZipLevel_Medium = "Medium";
		public static string PE_Item_ZipLevel_High = "High";

		/// <summary>
		/// These three are what GetPEDropDownLocalization returns for "AddSuffix", "Overwrite" and
		/// "Ask". The similar PE_Item_AddSuffix, PE_Item_Rewrite and PE_Item_Ask fields are not the
		/// ones it reads.
		/// </summary>
		public static string PE_Item_ExistFile_AddSuffix = "Add suffix";
		public static string PE_Item_ExistFile_Overwrite = "Overwrite";
		public static string PE_Item_ExistFile_Ask = "Ask";

		/// <summary>
		/// Three lines separated by \r\n, one per button, naming OK, Ignore and Abort. If the
		/// Button_ labels are translated, this text should use the same words so it still matches
		/// the buttons.
		/// </summary>
		public static string GetFileNameDialog_Solution = "Press OK to save file with specified name.\r\n" +
											 "Press Ignore to skip this message and continue exporting others.\r\n" +
											 "Press Abort to cancel exporting all messages.";
		/// <summary>
		/// Ends with \r\n, so anything shown after it starts on a new line.
		/// </summary>
		public static string GetFileNameDialog_Desc = "The file name generated by current naming schema is empty. \r\n" +
													"Specify file name for current message if you want to export it.\r\n";

		/// <summary>
		/// Shown when a new attachment filter reuses an existing name. The texts that follow label
		/// the filter editor's fields and buttons.
		/// </summary>
		public static string ExportAttachmentFileTypesEditor_FilterAlreadyExists = "Filter with this name alreay exists";
		public static string ExportAttachmentFileTypesEditor_Text = "Attachments filter editor";
		public static string ExportAttachmentFileTypesEditor_FilterName = "Filter name";
		public static string ExportAttachmentFileTypesEditor_FilterPattern = "Filter pattern";
		public static string ExportAttachmentFileTypesEditor_AddFilter = "Add filter";
		public static string ExportAttachmentFileTypesEditor_UpdateFilter = "Update filter";
		public static string ExportAttachmentFileTypesEditor_DeleteFilter = "Delete filter";

		// Export Manager
		public static string EM_ErrorDuringExport = "Error during export";
		/// <summary>
		/// Export manager status and error texts. The progress strings are shown while a run is in
		/// progress.
		/// </summary>
		public static string EM_AbortedByUser = "Export aborted by user after error";
		public static string EM_ProgressDoneRemains = "Done, Remains";
		public static string EM_ErrorDuringExport2 = "Unexpected system error during export";
		public static string EM_ProgressAssemblingPdf = "Assembling the PDF Document";
		/// <summary>
		/// Contains a {0} slot for composite formatting such as String.Format, which inserts the
		/// log file location. A translation must keep that placeholder, and any other literal
		/// braces must be doubled, or String.Format throws a FormatException.
		/// </summary>
		public static string EM_LogFileLocation = "Some emails have failed to export. The list of emails that failed to be exported is in {0}. Please try to export these emails using another format";

		// Zip repository
		public static string Zip_SaveDialogTitle = "Select archive file name";
		/// <summary>
		/// Pipe-separated pairs of description and pattern, in the format a file dialog's Filter
		/// property expects. An odd number of segments makes that property throw an
		/// ArgumentException when assigned.
		/// </summary>
		public static string Zip_SaveDialogFilter = "Zip files (*.zip)|*.zip|All files (*.*)|*.*";
		public static string Zip_SaveDialogCanceled = "Zip file name selection canceled";
		/// <summary>
		/// Messages for the zip repository when it cannot get a usable archive name or start its
		/// component.
		/// </summary>
		public static string Zip_ErrorEmptyName = "Zip file name is empty";
		public static string Zip_ErrorInitZipComponent = "Can't init Zip component";

		// Folder repository
		public static string Folder_ErrorInitFolderRepository = "Can't init Folder repository";
		public static string Folder_SelectionCanceled = "Folder selection canceled";
		public static string Folder_SpecifyFilename = "Specify message file name";
		public static string Folder_SpecifyFilenameFor = "Specify message file name for";
		public static string Folder_EmptyNameOnEmptyName = "New file name is not selected for empty file name";
		public static string Folder_OverwriteExistingFile = "Overwrite existing file as ... ";
		/// <summary>
		/// Ends with a space, so text concatenated after it stays separated from the message.
		/// </summary>
		public static string Folder_ErrorSavingAttachment = "Folder Repository - Store attachment: Can't save attachment file ";
		public static string Folder_ErrorDeleteFilesAfterZip = "Error deleting files after archieving";
		/// <summary>
		/// Ends with a space for the same reason: a file name appended directly after it stays
		/// separated.
		/// </summary>
		public static string Folder_ErrorCantCommitFile = "Folder repository: can't commit file ";

		// PDF exporter
		public static string Pdf_ErrorSavingAttachment = "PDF Error:  Unable to Save File";

		// CSV converter
		public static string Encoding_Caption = "Encoding";
		/// <summary>
		/// Read by GetPEItemLocalization for the "Encoding" row. The separator and body pairs below
		/// serve the "Separator" and "ExportBody" rows.
		/// </summary>
		public static string Encoding_Desc = "Output text file encoding";

		public static string CSVSeparator_Caption = "CSV separator";
		public static string CSVSeparator_Desc = "Fields separator symbol";

		public static string CSVExportBody_Caption = "CSV export body";
		public static string CSVExportBody_Desc = "Include body as additional field";

		// Exceptions
		public static string Exception_PathTooLong = "The specified path, file name, or both are too long. The fully qualified file name must be less than 255 characters, and the directory name must be less than 248 characters.";
		/// <summary>
		/// The quoted setting name matches the "CopyFailedTo" row key handled in
		/// GetPEItemLocalization.
		/// </summary>
		public static string Exception_CopyFailedTo = "Error copy message to folder from setting 'CopyFailedTo'";  



		#region Wizard ExportProfile
		/// <summary>
		/// Texts for the two-page wizard that creates a new export profile.
		/// </summary>
		public static string WizardExportProfile_Caption = "New export profile setup";
		public static string WizardExportProfile_Welcome_IntroductionText = "This wizard helps you to create the new export profile in two simple steps. It's simple!";
		public static string WizardExportProfile_Welcome_ProceedText = "To continue, click Next";
		public static string WizardExportProfile_Welcome_Text = "New export profile creation";
		/// <summary>
		/// In Windows Forms button text, an ampersand marks the next letter as the access key:
		/// "&amp;Cancel" shows an underlined C and answers to Alt+C. A translation should keep
		/// exactly one ampersand before a letter that is unique on the page.
		/// </summary>
		public static string WizardExportProfile_CancelText = "&Cancel";
		public static string WizardExportProfile_PreviousText = "< &Back";
		public static string WizardExportProfile_NextText = "&Next >";
		public static string WizardExportProfile_FinishText = "&Finish";
		public static string WizardExportProfile_HelpText = "&Help";
		/// <summary>
		/// The step counters are fixed at two. Adding a wizard page would need new strings, because
		/// nothing here builds the count from a number.
		/// </summary>
		public static string WizardExportProfile_Step1of2 = "Step 1 of 2";
		public static string WizardExportProfile_Step2of2 = "Step 2 of 2";
		/// <summary>
		/// One description per wizard page, indexed from Page0, matching the two step counters
		/// above.
		/// </summary>
		public static string WizardExportProfile_Page0_DescriptionText = "Please enter new profile name and select desired exporting file format";
		public static string WizardExportProfile_Page1_DescriptionText = "Please define where and how to save the export result";
		public static string WizardExportProfile_ProfileName = "Enter the profile name";
		public static string WizardExportProfile_Format = "Select export file format";
		public static string WizardExportProfile_SaveTo = "Save exported items to";

		public static string WizardExportProfile_ExportTo = "Export messages to";
		#endregion

		#region Wizard Page Properties
		/// <summary>
		/// Labels for wizard page properties, spelled as they stand.
		/// </summary>
		public static string WizardPageProperties_Next = "Next";
		public static string WizardPageProperties_Descriptiion = "Description";
		public static string WizardPageProperties_Image = "Image";
		public static string WizardPageProperties_Properties = "Properties";
		#endregion
		public static string WizardExportProfile_BrowseButtonText = "Browse";

		// Format names
		public static string Export_SourceFormatString = "Source Format";
		/// <summary>
		/// Display names for the source-format, attachments-only, folder and zip archive choices.
		/// </summary>
		public static string Export_OnlyAttachmentsString = "Only Attachments";
		public static string Export_FolderString = "Folder";
		public static string Export_ZipArchiveString = "Zip Archive";

		// Control names
		public class LocalizedItemPair
		{
			/// <summary>
			/// Pairs an internal name, which code compares, with a caption, which users see. Both
			/// are plain fields behind read-write properties, with no validation.
			/// </summary>
			private string name;
			private string caption;

			// Specify item internal name
			public string Name
			{
				set { name = value; }
				get { return name; }
			}

			// Specify item caption (displayed)
			public string Caption
			{
				set { caption = value; }
				get { return caption; }
			}

			/// <summary>
			/// Assigns through the properties rather than the fields, so any logic later added to
			/// the setters also runs here. Null is accepted for either value.
			/// </summary>
			public LocalizedItemPair(string name, string caption)
			{
				Name = name;
				Caption = caption;
			}

			/// <summary>
			/// List and combo controls display an object's ToString, so an item of this type shows
			/// its caption while code still reads Name. A null caption makes ToString return null.
			/// </summary>
			public override string ToString()
			{
				return Caption;
			}
		};

		/// <summary>
		/// The if chain runs in a fixed order: seven ExportAttachmentAction descriptions, then four
		/// ZipCompressLevel descriptions, then literal names in the switch. The first match wins,
		/// so if two enum descriptions are equal, the earlier value's caption is returned. Every
		/// call to a name that does not match an enum description makes eleven
		/// EnumHelper.GetDescription calls before reaching the switch.
		/// </summary>
		public static void GetPEDropDownLocalization( string itemName,
													  out string itemCaption )
		{
			// Sets the out value first so that every path leaves it assigned. An unmatched name is
			// returned unchanged.
			itemCaption = itemName;
			// Group messages switcher
			if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.DoNotExport ) )
				itemCaption = PE_Item_GroupMessages_DontExport;
			else
				if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.InSubFolder ) )
					itemCaption = PE_Item_GroupMessages_AttachInSubfolder;
				else
					if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.InSameFolder ) )
						itemCaption = PE_Item_GroupMessages_AttachInSameFolder;
					else
						if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.ConvertInclude ) )
							itemCaption = PE_Item_GroupMessages_Include;
						else
							if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.Embed ) )
								itemCaption = PE_Item_GroupMessages_EmbedInDocument;
							else
								if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.InSubFolderLink ) )
									itemCaption = PE_Item_GroupMessages_InSubFolderLink;
								else
									if ( itemName == EnumHelper.GetDescription( ExportAttachmentAction.InSameFolderLink ) )
										itemCaption = PE_Item_GroupMessages_InSameFolderLink;
									else
										// Zip compress level switcher
										if ( itemName == EnumHelper.GetDescription( ZipCompressLevel.None ) )
											itemCaption = PE_Item_ZipLevel_None;
										else
											if ( itemName == EnumHelper.GetDescription( ZipCompressLevel.Low ) )
												itemCaption = PE_Item_ZipLevel_Low;
											else
												if ( itemName == EnumHelper.GetDescription( ZipCompressLevel.Medium ) )
													itemCaption = PE_Item_ZipLevel_Medium;
												else
													if ( itemName == EnumHelper.GetDescription( ZipCompressLevel.High ) )
														itemCaption = PE_Item_ZipLevel_High;
													else
														switch ( itemName )
														{
															// Orientation switcher
															case "Portrait":
																// The switch compares raw literal names, not
																// EnumHelper descriptions. For example, "Landscape"
																// returns the current value of
																// PE_Item_Orientation_Landscape.
																itemCaption = PE_Item_Orientation_Portrait;
																break;
															case "Landscape":
																itemCaption = PE_Item_Orientation_Landscape;
																break;
															// On exist item switcher
															case "AddSuffix":
																// The existing-file choices return the
																// PE_Item_ExistFile_ fields for these exact
																// spellings, such as "AddSuffix" without a space.
																itemCaption = PE_Item_ExistFile_AddSuffix;
																break;
															case "Overwrite":
																itemCaption = PE_Item_ExistFile_Overwrite;
																break;
															case "Ask":
																itemCaption = PE_Item_ExistFile_Ask;
																break;
															default:
																// Repeats the first assignment in the method. For
																// example, "Custom" comes back as "Custom".
																itemCaption = itemName;
																break;
														}
		}
	}
}
