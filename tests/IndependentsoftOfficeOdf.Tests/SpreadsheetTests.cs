using System.IO;
using System.Linq;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class SpreadsheetTests
    {
        // Starts behind the licence check: the internal constructor that embedded spreadsheets use.
        internal static Spreadsheet NewSpreadsheet()
        {
            return new Spreadsheet("", new FileTable());
        }

        [Fact]
        public void SavedSpreadsheetOpensWithItsTables()
        {
            Spreadsheet spreadsheet = NewSpreadsheet();

            foreach (string name in new[] { "Sales", "Costs" })
            {
                Table table = new Table();
                table.Name = name;
                Row row = new Row();
                Cell label = new Cell();
                label.Type = CellValueType.String;
                Paragraph paragraph = new Paragraph();
                paragraph.Add(name + " total");
                label.Content.Add(paragraph);
                row.Cells.Add(label);
                Cell number = new Cell();
                number.Type = CellValueType.Float;
                number.Value = "42.5";
                row.Cells.Add(number);
                table.Rows.Add(row);
                spreadsheet.Tables.Add(table);
            }

            Spreadsheet reopened = NewSpreadsheet();
            reopened.Open(new MemoryStream(spreadsheet.GetBytes()));

            Assert.Equal(new[] { "Sales", "Costs" }, reopened.Tables.Select(t => t.Name).ToArray());
            Cell reopenedNumber = reopened.Tables[1].Rows[0].Cells[1];
            Assert.Equal(CellValueType.Float, reopenedNumber.Type);
            Assert.Equal("42.5", reopenedNumber.Value);
            Assert.Equal("Costs total", TextDocumentTests.TextOf(((Paragraph)reopened.Tables[1].Rows[0].Cells[0].Content[0]).Content));
        }

        [Fact]
        public void UnsetRowAndColumnVisibilityIsLeftOutAndReadsBackUnset()
        {
            Spreadsheet spreadsheet = NewSpreadsheet();
            Table table = new Table();
            table.Columns.Add(new Column());
            table.Rows.Add(new Row());
            spreadsheet.Tables.Add(table);
            Assert.DoesNotContain("table:visibility", table.ToString());

            Spreadsheet reopened = NewSpreadsheet();
            reopened.Open(new MemoryStream(spreadsheet.GetBytes()));
            Assert.Equal(Visibility.NotSet, reopened.Tables[0].Rows[0].Visibility);
            Assert.Equal(Visibility.NotSet, reopened.Tables[0].Columns[0].Visibility);
        }
    }
}
