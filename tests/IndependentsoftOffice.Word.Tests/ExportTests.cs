using System;
using System.IO;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Tables;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// HTML and RTF export of table cells and bookmarks. RTF keywords are hidden strings (placeholders here), so the
    /// tests name them through the same stand-in decoder the code uses.
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class ExportTests
    {
        [Fact]
        public void HtmlCellWithHorizontalTextIsNotRightAligned()
        {
            WordDocument document = new WordDocument();
            Table table = new Table();
            Row row = new Row();
            Cell cell = new Cell();
            cell.TextDirection = TextDirection.LeftRightTopBottom;
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Run("R0C0"));
            cell.Add(paragraph);
            row.Add(cell);
            table.Add(row);
            document.Body.Add(table);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");

            document.SaveAsHtml(file);

            string html = File.ReadAllText(file);
            File.Delete(file);
            Assert.DoesNotContain("text-align:right", html);
            Assert.Contains("<td style=\"text-align:left;\">", html);
        }

        [Fact]
        public void RtfBookmarkEndClosesItsStartByName()
        {
            WordDocument document = new WordDocument();
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new BookmarkStart { Name = "intro", ID = 3 });
            paragraph.Add(new Run("text"));
            paragraph.Add(new BookmarkEnd { ID = 3 });
            document.Body.Add(paragraph);
            string file = Path.GetTempFileName();

            document.SaveAsRtf(file);

            string rtf = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains(jv.vtr(6075) + "intro" + jv.vtr(32436), rtf);
            Assert.Contains(jv.vtr(6068) + "intro" + jv.vtr(32436), rtf);
        }
    }
}
