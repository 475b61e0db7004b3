using System.Linq;
using System.Text.RegularExpressions;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class ExportTests
    {
        [Fact]
        public void TextExportPutsEachBlockOnItsOwnLine()
        {
            Assert.Equal("\r\nReport\r\nFirst paragraph\r\nalpha\r\nbeta\r\na1\r\nb1\r\nIn the section",
                TextDocumentTests.Sample().ToText());
        }

        [Fact]
        public void MarkdownExportWritesHeadingListTableAndNumberedFootnotes()
        {
            TextDocument document = TextDocumentTests.Sample();
            Paragraph paragraph = document.GetParagraphs().First();
            Note note = new Note();
            note.NoteClass = NoteClass.Footnote;
            Paragraph noteParagraph = new Paragraph();
            noteParagraph.Add("see_here");
            note.Content.Add(noteParagraph);
            paragraph.Add(note);

            // AppendLine writes the platform's newline.
            string markdown = document.ToMarkdown().Replace("\r\n", "\n");

            Assert.StartsWith("# Report\n", markdown);
            Assert.Contains("First paragraph[^1]", markdown);
            Assert.Contains("* alpha\n* beta", markdown);
            Assert.Contains("| a1 | b1 |", markdown);
            Assert.EndsWith("---\n\n[^1]: see_here\n", markdown);
        }

        [Fact]
        public void RtfExportWritesOneGroupWithHeadingListAndTableRows()
        {
            string rtf = TextDocumentTests.Sample().ToRtf();

            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.Equal(rtf.Count(c => c == '{'), rtf.Count(c => c == '}'));
            Assert.Contains(@"\b\fs32 Report", rtf);
            Assert.Contains(@"\bullet\tab alpha", rtf);
            Assert.Contains(@"\intbl a1\cell\pard\intbl b1\cell\row", rtf);
        }

        [Fact]
        public void RtfExportPointsColouredTextAtItsColourTableEntry()
        {
            TextDocument document = TextDocumentTests.NewDocument();
            Independentsoft.Office.Odf.Styles.TextStyle style = new Independentsoft.Office.Odf.Styles.TextStyle("Red");
            style.Color = "#FF0000";
            document.AutomaticStyles.Styles.Add(style);
            AttributedText span = new AttributedText();
            span.Style = "Red";
            span.Add("red");
            Paragraph paragraph = new Paragraph();
            paragraph.Add(span);
            document.Body.Add(paragraph);

            string rtf = document.ToRtf();

            // Entry 0 of the colour table is the automatic colour, so red is \cf1.
            Assert.Contains(@"{\colortbl;\red255\green0\blue0;", rtf);
            Assert.Contains(@"{\cf1 red}", rtf);
        }

        [Fact]
        public void HtmlExportWritesHeadingAndParagraphs()
        {
            string html = TextDocumentTests.Sample().GetHtml();

            Assert.Contains("<h1>Report</h1>", html);
            // The body paragraph, the two table cells and the section paragraph; list item
            // paragraphs are written inline.
            Assert.Equal(4, Regex.Matches(html, "<p>").Count);
            Assert.Contains("<p>In the section</p>", html);
        }
    }
}
