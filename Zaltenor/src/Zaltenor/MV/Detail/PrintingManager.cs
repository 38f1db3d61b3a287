/*
 * Builds a printable report of mail items on an XtraReport whose data source is an in-memory list
 * of records, each carrying an RTF string. Begin groups the report by IndexBase64 and adds a
 * rich-text label bound to that member, plus a page break, to the detail band. AddMail and
 * AddMailHeader then convert each mail's header and body to RTF and append records. They do this
 * only between Begin and End. End renders the document from the collected records and empties the
 * list, leaving the pages for Print and PrintPreview.
 */
namespace Zaltenor.MV.Detail
{
	#region Usings...

	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Windows.Forms;

	using DevExpress.Data;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraReports.UI;
	using Zaltenor.Mail;
	using Zaltenor.Toys;
	using Localizer = Zaltenor.MV.Localizer;
	using Zaltenor.Export.Exporters;

	#endregion Usings...

	public class PrintingManager : XtraReport
	{
		public int DefaultEmfWidth = 800;

		/// <summary>
		/// Set by Begin and cleared by End; while false, AddMail and AddMailHeader return without
		/// adding anything.
		/// </summary>
		private bool _allowChange;
		private string _docName;
		/// <summary>
		/// Counts mails whose body was converted; it decides the document name and is reset to zero
		/// by Clear and End.
		/// </summary>
		private int mailCounter;
		private string dateFormat;
		private string _tempFolder = TempFolder.CreateFolder();
		private XRPageBreak xrPageBreak;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
		private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
		private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
		private DevExpress.XtraReports.UI.GroupFooterBand groupFooter;
		private DevExpress.XtraReports.UI.GroupHeaderBand groupHeader;

		/// <summary>
		/// This same list object is assigned as DataSource, so records added or cleared later are
		/// what CreateDocument reads.
		/// </summary>
		private ArrayList listDataSource = new ArrayList();

		public PrintingManager( string dateFormat )
		{
			this.dateFormat = dateFormat;
			this.DataSource = listDataSource;
			this.InitializeComponent();
			this.PrintingSystem.ShowPrintStatusDialog = false;
			this.ShowPrintStatusDialog = false;

			// Hides the listed export and send formats; formats not named in these arrays keep
			// their default visibility.
			this.PrintingSystem.SetCommandVisibility( new PrintingSystemCommand[]
				{
					PrintingSystemCommand.ExportRtf, PrintingSystemCommand.ExportGraphic,
					PrintingSystemCommand.ExportXls, PrintingSystemCommand.ExportHtm,
					PrintingSystemCommand.ExportTxt, PrintingSystemCommand.ExportMht,
					PrintingSystemCommand.ExportXlsx, PrintingSystemCommand.ExportCsv,
					PrintingSystemCommand.ExportXps
				}, CommandVisibility.None );
			this.PrintingSystem.SetCommandVisibility( new PrintingSystemCommand[]
				{
					PrintingSystemCommand.SendXls, PrintingSystemCommand.SendXlsx,
					PrintingSystemCommand.SendMht, PrintingSystemCommand.SendGraphic,
					PrintingSystemCommand.SendRtf, PrintingSystemCommand.SendCsv,
					PrintingSystemCommand.SendTxt, PrintingSystemCommand.SendXps
				}, CommandVisibility.None );
			this.PrintingSystem.SetCommandVisibility(
				PrintingSystemCommand.FillBackground, CommandVisibility.None );

			// Only a full licence prints without the demo watermark; any other licence level also
			// loses the export-file command.
			if( Activation.LicenseService.GetLicenseLevel() == Activation.LicenseStatus.Full )
				this.Watermark.Text = string.Empty;
			else
			{
				this.Watermark.Text = Application.ProductName + Localizer.Message_WatermarkDemo;
				this.PrintingSystem.SetCommandVisibility(
					PrintingSystemCommand.ExportFile, CommandVisibility.None );
			}

			this.PrintingSystem.SetCommandVisibility(
				PrintingSystemCommand.Parameters, CommandVisibility.None );
			this.PrintingSystem.SetCommandVisibility(
				PrintingSystemCommand.Save, CommandVisibility.None );
		}

		/// <summary>
		/// Designer constructor; it leaves DataSource unset and hides no commands, unlike the other
		/// constructor.
		/// </summary>
		public PrintingManager( System.ComponentModel.IContainer container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			//
			container.Add( this );

			InitializeComponent();
		}

		/// <summary>
		/// Adds a full-width, auto-sizing rich-text label to the detail band, bound through its Rtf
		/// property to the given member of each data row.
		/// </summary>
		public void AddBoundLabel( string bindingMember )
		{
			XRRichText label = new XRRichText();
			label.CanShrink = true;
			label.CanGrow = true;

			// Monospaced family at the label's existing size, so plain-text bodies keep their
			// column alignment.
			label.Font = new Font( FontFamily.GenericMonospace, label.Font.Size );

			label.LocationFloat = new DevExpress.Utils.PointFloat( 0, 0 );
			// Usable width minus a 4-unit gap; with the margins set in InitializeComponent (left
			// 100, right 50), a page 850 wide gives 850 - 100 - 50 - 4 = 696.
			float width = PageSize.Width - Margins.Left - Margins.Right - 4;
			// Height 1 is only a starting value; CanGrow stretches the label to fit its RTF.
			label.SizeF = new SizeF( width, 1 );
			label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			label.BeforePrint += new System.Drawing.Printing.PrintEventHandler( Label_BeforePrint );
			this.Detail.Controls.Add( label );
			// A null data source makes the binding use the report's own DataSource, the record
			// list.
			label.DataBindings.Add( "Rtf", null, bindingMember );
		}

		/// <summary>
		/// Casts the sender to the preview form, so it only works when attached to a
		/// PrintPreviewFormEx, and sets both its printing system and print control to 100% zoom.
		/// </summary>
		void PreviewFormEx_Load( object sender, EventArgs e )
		{
			using( Log _log = new Log( "PrintingManager.PreviewFormEx_Load" ) )
			{
				DevExpress.XtraPrinting.Preview.PrintPreviewFormEx pf =
					(DevExpress.XtraPrinting.Preview.PrintPreviewFormEx)sender;
				pf.PrintingSystem.ExecCommand( PrintingSystemCommand.Zoom100Percent, new object[] { true } );
				pf.PrintControl.ExecCommand( PrintingSystemCommand.Zoom100Percent, new object[] { true } );
			}
		}

		#region Properties...

		public string DocumentName
		{
			set
			{
				_docName = value;
			}

			get
			{
				return _docName;
			}
		}

		#endregion Properties...

		public void Clear()
		{
			using( Log _log = new Log( "PrintingManager.Clear" ) )
			{
				// Removes the label and page break added by Begin, then renders the empty report
				// so stale pages disappear before the list is reset.
				this.Detail.Controls.Clear();
				base.CreateDocument();
				this.mailCounter = 0;
				listDataSource.Clear();
			}
		}

		public void Begin()
		{
			using( Log _log = new Log( "PrintingManager.Begin" ) )
			{
				_allowChange = true;
				// Grouping on IndexBase64 starts a new group per distinct value, and groupFooter's
				// AfterBand page break ends each group on its own page.
				GroupField groupField = new GroupField( "IndexBase64" );
				this.groupHeader.GroupFields.Add( groupField );
				this.AddBoundLabel( "IndexBase64" );

				// Starts at 0,0 in the detail band, and Label_BeforePrint flips its visibility
				// each time a label prints.
				this.xrPageBreak = new XRPageBreak();

				this.xrPageBreak.Name = "xrPageBreak";
				this.xrPageBreak.LocationF = new System.Drawing.PointF( 0F, 0F );

				this.Detail.Controls.Add( this.xrPageBreak );

			}
		}

		public void End()
		{
			using( Log _log = new Log( "PrintingManager.End" ) )
			{
				// Renders first and clears afterwards, because the list must still hold the
				// records while the document is generated.
				base.CreateDocument();
				this.mailCounter = 0;
				listDataSource.Clear();
				_allowChange = false;

			}
		}

		public void AddMailHeader( MailHeader header )
		{
			using( Log _log = new Log( "PrintingManager.AddMailHeader" ) )
			{
				if( !_allowChange )
					return;
				// Loads the full mail from its header and disposes it once AddMail has copied what
				// it needs.
				using( MailItem mail = new Zaltenor.Mail.MailManager( dateFormat ).LoadMail( header ) )
					AddMail( mail );
			}
		}

		public void AddMail( MailItem mail )
		{
			using( Log _log = new Log( "PrintingManager.AddMail" ) )
			{
				if( !_allowChange )
					return;
				_log.Info( "mail.Header.Index is {0}." );
				
				string bodyHtmlPath = string.Empty;
				_log.Info( "mail.Header:{{{0}}}" );
				// The header is rendered to an HTML file, converted to RTF and stored as its own
				// record, ahead of the body record.
				string headerHtmlPath = MailHTMLHeader.Save( mail,
					MailHTMLConfiguration.Printable, dateFormat );
				bodyHtmlPath = _AddPartHtmlFile( headerHtmlPath );

				listDataSource.Add( new Record( bodyHtmlPath ) );
				try
				{
					var attachmentCount = mail.AttachmentCount;
					bool isMHT = Helper.IsMHT( mail );
					// An MHT source never takes the plain-text branch, even when the
					// UsePlainTextBody setting is on.
					if( ( Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody ||
						( mail.BodyType == BodyType.PlainText ) ) && !isMHT )
					{
						// Print Plain Text body without attachments.
						_log.Info( "!UsePlainTextBody" );
						bodyHtmlPath = _AddPartTxt( mail.BodyAsPlainText );
					}
					else if( ( mail.BodyType == BodyType.Html ) || isMHT )
					{
						_log.Info( "UseHtmlBody with attachments" );
						// Each HTML or MHT body gets a new temp folder holding a uniquely named
						// .htm file that is then loaded as RTF.
						string TempFolderName = TempFolder.CreateFolder();
						string fileName = Path.Combine(
							TempFolderName, Guid.NewGuid().ToString() + ".htm" );
						if( isMHT )
						{
							HtmlExporterHelper helper = new HtmlExporterHelper();
							helper.MHT2HTML(
								mail.Header.SourcePath, fileName );
						}
						else
						{
							mail.SaveBody( fileName );
						}

						bodyHtmlPath = _AddPartHtmlFile( fileName );
					}
					else if( mail.BodyType == BodyType.Rtf )
					{
						_log.Info( "UseRtfBody with attachments" );
						// An RTF body is already in the bound format, so it is stored as is.
						bodyHtmlPath = mail.Body;
					}
					else
					{
						Tracer.TraceLine( "Can't export body to HTML..." );
						// Returning here skips the body record and the counter, so such a mail
						// contributes only its header record.
						return;
					}

					// The first mail names the document by subject (message files) or source file
					// name; with two mails, the second call replaces that with the many-items
					// text.
					if( mailCounter == 0 )
					{
						if( mail.Header.SourceFormat == MailFileFormat.MessageFile )
							_docName = mail.Header.Subject;
						else
							_docName = Path.GetFileName( mail.Header.SourcePath );
					}
					else
						_docName = Localizer.Message_ManyItemsWasSelected;

					this.mailCounter++;
				}
				catch( Exception ex )
				{
					Tracer.TraceException( ex, true, ErrorLevel.Error );
				}
				// Also runs after a caught exception, appending whatever bodyHtmlPath last held,
				// starting with the header's RTF.
				listDataSource.Add( new Record( bodyHtmlPath ) );
			}
		}

		public void Print( bool print_dialog )
		{
			using( Log _log = new Log( "PrintingManager.Print" ) )
			{
				PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
				// With no installed printer the user gets a warning and nothing is sent to print.
				if( printers.Count == 0 )
				{
					NotifyBox.ShowWarning( Localizer.Action_PrintMail_DefaultPrinterIsAbsent );
					return;
				}

				Context.Yield();
				try
				{
					if( string.IsNullOrEmpty( _docName ) )
						this.PrintingSystem.Document.Name = Localizer.Message_Untitled;
					else
						this.PrintingSystem.Document.Name = _docName;

					// True shows the printer dialog first; false prints straight to the default
					// printer.
					if( print_dialog )
						this.PrintDialog();
					else
						this.Print();
				}
				catch( Exception ex )
				{
					Tracer.TraceException( ex, true, ErrorLevel.Error );
				}
			}
		}

		public void PrintPreview()
		{
			using( Log _log = new Log( "PrintingManager.PrintPreview" ) )
			{
				Context.Yield();
				try
				{
					if( string.IsNullOrEmpty( _docName ) )
						this.PrintingSystem.Document.Name = Localizer.Message_Untitled;
					else
						this.PrintingSystem.Document.Name = _docName;

					ReportPrintTool ReportPrintTool =
						new DevExpress.XtraReports.UI.ReportPrintTool( this );

					PrintingSystemCommand[] visibleCommands = new PrintingSystemCommand[]
		    		{ PrintingSystemCommand.Save, PrintingSystemCommand.Parameters };
					// Hides Save and Parameters again before the preview opens, despite the
					// array's name.
					PrintingSystem.SetCommandVisibility(
						visibleCommands, CommandVisibility.None );

					PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
					// Without printers the preview still opens, but its print commands are hidden.
					if( printers.Count == 0 )
					{
						visibleCommands = new PrintingSystemCommand[]
		    			{ PrintingSystemCommand.Print, PrintingSystemCommand.PrintDirect };
						PrintingSystem.SetCommandVisibility(
							visibleCommands, CommandVisibility.None );
					}


					this.ShowRibbonPreviewDialog();
				}
				catch( Exception ex )
				{
					Tracer.TraceException( ex, true, ErrorLevel.Error );
				}
			}
		}
		/// <summary>
		/// Converts plain text to RTF by passing it through a temporary rich-text control.
		/// </summary>
		private string _AddPartTxt( string text )
		{
			XRRichText richText = new XRRichText();
			richText.Text = text;
			return richText.Rtf;
		}

		private string _AddPartHtmlFile( string htmlPath )
		{
			XRRichText richText = new XRRichText();
			richText.LoadFile( htmlPath, XRRichTextStreamType.HtmlText );
			return richText.Rtf;
		}

		/// <summary>
		/// Copies margins and paper settings from the printing system into the report, widens each
		/// detail control to the new usable width, and regenerates the document so the preview
		/// reflects the change.
		/// </summary>
		private void _ChangeReportSettings( PrintingSystemBase ps )
		{
			using( Log _log = new Log( "PrintingManager._ChangeReportSettings" ) )
			{
				this.Margins.Top = ps.PageMargins.Top;
				this.Margins.Bottom = ps.PageMargins.Bottom;
				this.Margins.Left = ps.PageMargins.Left;
				this.Margins.Right = ps.PageMargins.Right;
				this.PaperKind = ps.PageSettings.PaperKind;
				this.PaperName = ps.PageSettings.PaperName;
				this.Landscape = ps.PageSettings.Landscape;

				foreach (XRControl control in Detail.Controls)
				{
					float width = PageSize.Width - Margins.Left - Margins.Right - 4;
					control.SizeF = new SizeF( width, control.SizeF.Height );
				}
				this.CreateDocument();
			}
		}

		private void _PrintingSystem_AfterMarginsChange( object sender,
			MarginsChangeEventArgs e )
		{
			_ChangeReportSettings( sender as PrintingSystemBase );
		}

		private void _PrintingSystem_PageSettingsChanged( object sender,
			EventArgs e )
		{
			_ChangeReportSettings( sender as PrintingSystemBase );
		}

		private void Label_BeforePrint( object sender, PrintEventArgs e )
		{
			// Alternates the break between visible and hidden on each label print.
			this.xrPageBreak.Visible = !xrPageBreak.Visible;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit dispose, not from a finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
			this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.groupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.groupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			//
			// Detail
			//
			this.Detail.HeightF = 1F;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo( 0, 0, 0, 0, 100F );
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			//
			// xrControlStyle1
			//
			this.xrControlStyle1.Name = "xrControlStyle1";
			this.xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo( 0, 0, 0, 0, 100F );
			//
			// topMarginBand1
			//
			this.topMarginBand1.HeightF = 50F;
			this.topMarginBand1.Name = "topMarginBand1";
			//
			// bottomMarginBand1
			//
			this.bottomMarginBand1.HeightF = 50F;
			this.bottomMarginBand1.Name = "bottomMarginBand1";
			//
			// groupFooter
			//
			this.groupFooter.HeightF = 0F;
			this.groupFooter.Name = "groupFooter";
			this.groupFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
			//
			// groupHeader
			//
			this.groupHeader.HeightF = 1F;
			this.groupHeader.Name = "groupHeader";
			//
			// PrintingManager
			//
			this.Bands.AddRange( new DevExpress.XtraReports.UI.Band[] {
            this.topMarginBand1,this.Detail,this.bottomMarginBand1,this.groupFooter,this.groupHeader} );
			this.Margins = new System.Drawing.Printing.Margins( 100, 50, 50, 50 );
			this.StyleSheet.AddRange( new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlStyle1} );
			this.Version = "9.0";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
	}
}
