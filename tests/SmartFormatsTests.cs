/*
 * Each test works in its own temporary folder, made by the constructor and deleted with everything
 * in it by Dispose, because xUnit builds a new instance for every test. The tests turn HTML into
 * text, PDF files, merged HTML and merged PDFs through the library's Factory. They then check the
 * results as strings. PDFs are read back by pulling the text-showing operators out of each page's
 * content stream. The last test writes one MSG and one EML file with MsgKit and MimeKit, reads
 * both through the mail reader, and compares the header fields that come back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using MsgKit;
using MsgKit.Enums;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.SmartFormats;
using Zaltenor.SmartFormats.Converters;
using Zaltenor.SmartFormats.Loader;
using Zaltenor.Toys;

namespace Tests
{
    // The conversion library as search, the exporters and the single-PDF export call it, and the
    // mail reading library as opening a file and the preview call it.
    public class SmartFormatsTests : IDisposable
    {
        private static readonly string NL = Environment.NewLine;
        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no hyphens, so every instance gets a folder
        /// name no other run uses.
        /// </summary>
        private readonly string folder = Path.Combine( Path.GetTempPath(), "smart-" + Guid.NewGuid().ToString( "N" ) );

        public SmartFormatsTests()
        {
            Directory.CreateDirectory( folder );
        }

        public void Dispose()
        {
            // The recursive delete also removes the PDFs, merged files and mail files the tests
            // wrote beside the HTML.
            Directory.Delete( folder, true );
        }

        private string Write( string name, string text )
        {
            string path = Path.Combine( folder, name );
            File.WriteAllText( path, text );
            return path;
        }

        // As PdfExporter does: the HTML file through the html-to-pdf converter, saved as the result.
        private string MakePdf( string name, string html, string author = null )
        {
            using( IConverter cnv = new Factory().GetConverter( "html", "pdf" ) )
            {
                if( author != null )
                    cnv.Properties.Add( "Author", new Property( author ) );
                // The deadline is a minute ahead, so the conversion has time to finish. The HTML
                // is first written to disk because the converter is fed from a file.
                IConvData pdf = cnv.Convert( ConvData.CreateFromFile( Write( name + ".html", html ), "" ), DateTime.Now.AddMinutes( 1 ) );
                string path = Path.Combine( folder, name + ".pdf" );
                pdf.Save( path );
                return path;
            }
        }

        // The text of each page, its lines joined by spaces (Latin text is written as plain strings).
        private static List<string> PdfPages( string path )
        {
            var pages = new List<string>();
            using( PdfDocument doc = PdfReader.Open( path, PdfDocumentOpenMode.Import ) )
            {
                foreach( PdfPage page in doc.Pages )
                {
                    // All content streams of the page are joined into one and their decompressed
                    // bytes are read as ASCII. Any byte above 127 becomes '?', so only Latin test
                    // text comes back intact.
                    string content = Encoding.ASCII.GetString( page.Contents.CreateSingleContent().Stream.UnfilteredValue );
                    // The pattern takes a parenthesised PDF string followed by Tj, letting escaped
                    // characters such as \) sit inside it. The inner replace then drops the
                    // backslashes, so "(a\)b) Tj" yields "a)b". Empty strings are skipped so they
                    // add no extra spaces.
                    pages.Add( string.Join( " ", Regex.Matches( content, @"\(((?:\\.|[^\\)])*)\)\s*Tj" ).Cast<Match>()
                        .Select( m => Regex.Replace( m.Groups[1].Value, @"\\(.)", "$1" ) ).Where( s => s.Length > 0 ) ) );
                }
            }
            return pages;
        }

        [Fact]
        public void SearchReadsTheTextOfAnHtmlBody()
        {
            string text = new Html2Txt().Convert( "<html><head><title>t</title><style>p { color: red }</style></head>"
                + "<body><p>Dear&nbsp;Bob &amp;   Alice,</p><div>first<br>second</div><script>var x;</script></body></html>" );
            // The expected text shows the rules: &nbsp; becomes a space, &amp; becomes '&', runs
            // of spaces shrink to one, a paragraph ends with a blank line, <br> gives one line
            // break, and title, style and script add nothing.
            Assert.Equal( "Dear Bob & Alice," + NL + NL + "first" + NL + "second", text );
        }

        [Fact]
        public void AnHtmlMailBecomesAPdfHoldingItsText()
        {
            string words = string.Join( " ", Enumerable.Range( 1, 1500 ).Select( i => "word" + i ) );
            string pdf = MakePdf( "message", "<html><body><h1>Quarterly report</h1><p>" + words + "</p></body></html>", "Alice Example" );

            List<string> pages = PdfPages( pdf );
            Assert.True( pages.Count > 1 );
            Assert.Equal( "Quarterly report " + words, string.Join( " ", pages ) );
            using( PdfDocument doc = PdfReader.Open( pdf, PdfDocumentOpenMode.Import ) )
                Assert.Equal( "Alice Example", doc.Info.Author );
        }

        [Fact]
        public void TheAccumulatorAppendsPdfsInOrder()
        {
            string merged = Path.Combine( folder, "merged.pdf" );
            IAccumulator accumulator = Factory.GetAccumulator( ".pdf", null );
            accumulator.AppendFile( MakePdf( "old", "<p>Old mail</p>" ) );
            accumulator.AppendFile( MakePdf( "new", "<p>New mail</p>" ) );
            accumulator.Save( merged );

            // Each one-line input makes one page, and the merged file keeps them in the order they
            // were appended.
            Assert.Equal( new[] { "Old mail", "New mail" }, PdfPages( merged ) );
        }

        [Fact]
        public void TheHtmlMergerPutsTheHeaderBeforeTheBodyUntilTheDeadline()
        {
            IMerger merger = new Factory().GetMerger( "html" );
            IConvData header = ConvData.CreateFromFile( Write( "header.html", "<table><tr><td>From: Alice</td></tr></table>" ), "" );
            IConvData body = ConvData.CreateFromBytes( Encoding.UTF8.GetBytes( "<html><head><style>p{}</style></head><body><p>Hello</p></body></html>" ) );
            string message = Path.Combine( folder, "message.html" );
            using( IConvData merged = merger.Merge( header, body, DateTime.Now.AddMinutes( 1 ) ) )
                merged.Save( message );

            Assert.Equal( "From: Alice" + NL + NL + "Hello", new Html2Txt().Convert( File.ReadAllText( message ) ) );
            // A deadline already in the past makes Merge return a result flagged with Timeout
            // instead of throwing.
            Assert.True( merger.Merge( header, body, DateTime.Now.AddSeconds( -1 ) ).Timeout );
        }

        [Fact]
        public void AnAttachmentGoesIntoTheMailsPdfAsPagesOrAsAnEmbeddedFile()
        {
            string mail = MakePdf( "mail", "<p>Mail text</p>" );
            string note = Write( "saved.tmp", "Attachment text" );
            PdfHelper helper = new PdfHelper();

            IConvData included = helper.IncludeAttachment( ConvData.CreateFromFile( mail, "" ), ConvData.CreateFromFile( note, "note.txt" ), DateTime.Now.AddMinutes( 1 ), true );
            included.Save( mail );
            Assert.Equal( new[] { "Mail text", "Attachment text note.txt" }, PdfPages( mail ) );

            // A kind that cannot become pages is refused, and the caller embeds it instead.
            Assert.Null( helper.IncludeAttachment( ConvData.CreateFromFile( mail, "" ), ConvData.CreateFromFile( note, "archive.zip" ), DateTime.Now.AddMinutes( 1 ), true ) );
            IConvData data = ConvData.CreateFromFile( mail, "" );
            // EmbedAttachmentList takes the data by ref and may hand back a new object. The checks
            // after it require that it still points at the mail file and that the raw PDF holds
            // the disk name of the attachment as a PDF string.
            helper.EmbedAttachmentList( ref data, new List<string> { note }, mail );
            Assert.Equal( mail, data.FileName );
            Assert.Contains( "(saved.tmp)", File.ReadAllText( mail ) );
        }

        [Fact]
        public void NoKeyActivatesTheLibrary()
        {
            // Both an empty key and a made-up key must be refused.
            Assert.False( Factory.Activate( "" ) );
            Assert.False( Factory.Activate( "ABCD-1234" ) );
        }

        [Fact]
        public void MsgAndEmlFilesAreReadAndWrappedIntoHeaders()
        {
            string msg = Path.Combine( folder, "report.msg" );
            using( var email = new Email( new Sender( "alice@example.com", "Alice" ), "Quarterly report", false, false, false ) )
            {
                email.Recipients.AddTo( "bob@example.com", "Bob", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser );
                email.BodyText = "Numbers are up.";
                email.Save( msg );
            }
            string eml = Path.Combine( folder, "notes.eml" );
            var message = new MimeMessage();
            message.From.Add( new MailboxAddress( "Dan", "dan@example.com" ) );
            message.To.Add( new MailboxAddress( "Eve", "eve@example.com" ) );
            message.Subject = "Meeting notes";
            message.Body = new TextPart( "plain" ) { Text = "See the notes." };
            message.WriteTo( eml );

            foreach( var file in new[] { new[] { msg, "Quarterly report", "alice@example.com", "bob@example.com" }, new[] { eml, "Meeting notes", "dan@example.com", "eve@example.com" } } )
            {
                MailHeader header = MessageToMailHeader.Wrap( MailReaderManager.Instance.ReadMessage( file[0], null ), file[0] );
                Assert.Equal( new[] { file[1], file[2], file[3], file[0] }, new[] { header.Subject, header.From.Address, header.To[0].Address, header.SourcePath } );
            }
        }
    }
}
