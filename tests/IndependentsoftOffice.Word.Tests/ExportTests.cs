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
    }
}
