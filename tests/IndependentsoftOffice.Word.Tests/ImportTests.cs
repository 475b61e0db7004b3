using System;
using System.IO;
using System.Linq;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Tables;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// RTF and HTML import (WordDocument.LoadFromRtf.cs LoadFromRtf through RtfContentReader; WordDocument.LoadFromHtml.cs LoadFromHtml
    /// through .LoadFromRtf's MarkupParser). Behind WordDocument()'s evaluation check like the other Word tests. The HTML
    /// parser's void-element, comment and self-closing markers are hidden strings, so the HTML here closes every tag.
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class ImportTests
    {
        private static string TempFile(string extension, string content)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(file, content, Encoding.ASCII);
            return file;
        }

        private static string Text(Run run)
        {
            return string.Concat(run.Content.OfType<Text>().Select(t => t.Value));
        }

        private static Run[] Runs(IBlockElement paragraph)
        {
            return ((Paragraph)paragraph).Content.OfType<Run>().ToArray();
        }

        private static Row[] Rows(Table table)
        {
            return table.Content.OfType<Row>().ToArray();
        }

        private static Cell[] Cells(Row row)
        {
            return row.Content.OfType<Cell>().ToArray();
        }

        [Fact]
        public void RtfImportReadsParagraphsRunsAndTables()
        {
            WordDocument document = new WordDocument();
            string file = TempFile(".rtf", "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}{\\f1 Courier New;}}{\\colortbl;\\red255\\green0\\blue0;}\n"
                + "\\pard Plain {\\b bold} text\\par\n\\qc\\cf1\\f1 centered\\par\n"
                + "\\pard\\trowd\\cellx1000\\cellx2000\\intbl A1\\cell B1\\cell\\row\n\\intbl A2\\cell\\cell\\row\n\\pard after\\par}");

            document.LoadFromRtf(file);
            File.Delete(file);

            IBlockElement[] content = document.Body.Content.ToArray();
            Assert.Equal(4, content.Length);
            Run[] first = Runs(content[0]);
            Assert.Equal(new[] { "Plain ", "bold", " text" }, first.Select(Text));
            Assert.Equal(new[] { false, true, false }, first.Select(r => r.Bold == ExtendedBoolean.True));
            Assert.Equal("Arial", first[0].AsciiFont);
            Run centered = Assert.Single(Runs(content[1]));
            Assert.Equal(HorizontalAlignmentType.Center, ((Paragraph)content[1]).HorizontalTextAlignment);
            Assert.Equal("FF0000", centered.Color.Color);
            Assert.Equal("Courier New", centered.AsciiFont);
            Table table = Assert.IsType<Table>(content[2]);
            Assert.Equal(2, Rows(table).Length);
            Assert.All(Rows(table), row => Assert.Equal(2, Cells(row).Length));
            Assert.Equal("B1", Text(Runs(Cells(Rows(table)[0])[1].Content[0])[0]));
            Assert.Empty(Runs(Cells(Rows(table)[1])[1].Content[0]));
            Assert.Equal("after", Text(Assert.Single(Runs(content[3]))));
        }

        // Ignorable and skipped destinations give no text; formatting ends with its group; \u skips its fallback
        // character; \'hh decodes through the code page; \page and \tab become their own runs.
        [Fact]
        public void RtfImportSkipsDestinationsAndScopesGroups()
        {
            WordDocument document = new WordDocument();

            document.LoadFromRtfString("{\\rtf1{\\*\\generator Tool;}{\\info{\\title T}}a{\\i b}c\\u233?\\'e9\\tab d\\page}");

            Paragraph paragraph = (Paragraph)Assert.Single(document.Body.Content);
            Run[] runs = Runs(paragraph);
            Assert.Equal(new[] { "a", "b", "c\u00e9\u00e9", "", "d", "" }, runs.Select(Text));
            Assert.Equal(ExtendedBoolean.True, runs[1].Italic);
            Assert.NotEqual(ExtendedBoolean.True, runs[2].Italic);
            Assert.IsType<Tab>(Assert.Single(runs[3].Content));
            Assert.Equal(BreakType.Page, Assert.IsType<Break>(Assert.Single(runs[5].Content)).Type);
        }

        [Fact]
        public void HtmlImportReadsParagraphsRunsListsAndTables()
        {
            WordDocument document = new WordDocument();
            string file = TempFile(".html", "<html><head><title>x</title></head><body><h2>Title</h2>"
                + "<p style=\"text-align:center; margin-left:1in\">plain <b>bold <i>both</i></b> after</p>"
                + "<ul><li>one</li><li>two</li></ul><ol><li>three</li></ol>"
                + "<table><tbody><tr><th>H</th><td style=\"vertical-align:middle\">V</td></tr><tr><td></td><td><p>P</p></td></tr></tbody></table></body></html>");

            document.LoadFromHtml(file);
            File.Delete(file);

            IBlockElement[] content = document.Body.Content.ToArray();
            Assert.Equal(6, content.Length);
            Run[] heading = Runs(content[0]);
            Assert.Equal("Title", Text(heading[0]));
            Assert.All(heading, run => Assert.Equal(ExtendedBoolean.True, run.Bold));
            Assert.All(heading, run => Assert.Equal(20, run.FontSize));
            Paragraph paragraph = (Paragraph)content[1];
            Assert.Equal(HorizontalAlignmentType.Center, paragraph.HorizontalTextAlignment);
            Assert.Equal(1440, paragraph.Indentation.Left);
            Run[] runs = Runs(paragraph);
            Assert.Equal(new[] { "plain ", "bold ", "both", " after" }, runs.Select(Text));
            Assert.Equal(new[] { false, true, true, false }, runs.Select(r => r.Bold == ExtendedBoolean.True));
            Assert.Equal(new[] { false, false, true, false }, runs.Select(r => r.Italic == ExtendedBoolean.True));
            Assert.Equal(new[] { 2, 2, 1 }, content.Skip(2).Take(3).Select(p => ((Paragraph)p).NumberingReference.NumberingID));
            Table table = Assert.IsType<Table>(content[5]);
            Assert.Equal(2, Rows(table).Length);
            Assert.Equal(ExtendedBoolean.True, Assert.Single(Runs(Cells(Rows(table)[0])[0].Content[0])).Bold);
            Assert.Equal(VerticalAlignmentType.Center, Cells(Rows(table)[0])[1].VerticalAlignment);
            Assert.Empty(Runs(Assert.Single(Cells(Rows(table)[1])[0].Content)));
            Assert.Equal("P", Text(Assert.Single(Runs(Cells(Rows(table)[1])[1].Content[0]))));
        }

        // Without a body element the whole document is converted; loose text shares one paragraph until a block
        // element, and inline tags at body level are unwrapped without formatting. Inside a paragraph, the font
        // element's attributes and a span's style set the run's colour, size, font and script.
        [Fact]
        public void HtmlImportJoinsLooseTextAndAppliesFontAndStyle()
        {
            WordDocument document = new WordDocument();

            document.LoadFromHtmlString("loose <b>unwrapped</b><div>block</div>tail"
                + "<p><font color=\"ff0000\" size=\"5\" face=\"Arial\">red</font><span style=\"color:#00f; font-weight:700\">blue</span><sup>up</sup></p>");

            IBlockElement[] content = document.Body.Content.ToArray();
            Assert.Equal(4, content.Length);
            Run[] loose = Runs(content[0]);
            Assert.Equal(new[] { "loose ", "unwrapped" }, loose.Select(Text));
            Assert.All(loose, run => Assert.NotEqual(ExtendedBoolean.True, run.Bold));
            Assert.Equal("tail", Text(Assert.Single(Runs(content[2]))));
            Run[] runs = Runs(content[3]);
            Assert.Equal("FF0000", runs[0].Color.Color);
            Assert.Equal(36, runs[0].FontSize);
            Assert.Equal("Arial", runs[0].AsciiFont);
            Assert.Equal("0000FF", runs[1].Color.Color);
            Assert.Equal(ExtendedBoolean.True, runs[1].Bold);
            Assert.Null(runs[1].AsciiFont);
            Assert.Equal(VerticalAlignment.Superscript, runs[2].VerticalAlignment);
        }
    }
}
