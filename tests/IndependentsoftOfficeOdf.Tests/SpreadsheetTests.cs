using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Forms;
using Independentsoft.Office.Odf.Styles;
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

        internal static Spreadsheet Reopen(Spreadsheet spreadsheet)
        {
            byte[] saved = spreadsheet.GetBytes();
            Spreadsheet reopened = NewSpreadsheet();
            // A parser that runs past its element spins at the end of input: fail instead of hanging.
            Assert.True(Task.Run(() => reopened.Open(new MemoryStream(saved))).Wait(30000), "Open did not finish");
            return reopened;
        }

        [Fact]
        public void EmbeddedSpreadsheetUnderADotSlashHrefLoadsItsTables()
        {
            Spreadsheet spreadsheet = NewSpreadsheet();
            Table table = new Table();
            table.Name = "Sheet1";
            spreadsheet.Tables.Add(table);
            FileTable package = new FileTable();
            package.Add("Object 1/content.xml", Reopen(spreadsheet).inputFileTable["content.xml"]);

            // A draw:object names its folder as "./Object 1", and that href is what reaches the
            // embedded spreadsheet.
            Spreadsheet embedded = new Spreadsheet("./Object 1", package);

            Assert.Equal("Sheet1", embedded.Tables.Single().Name);
        }

        [Fact]
        public void SpreadsheetWithAScriptOpensWithItsTables()
        {
            Spreadsheet spreadsheet = NewSpreadsheet();
            spreadsheet.OfficeScripts.Scripts.Add(new Script());
            Table table = new Table();
            table.Name = "Sheet1";
            spreadsheet.Tables.Add(table);

            Spreadsheet reopened = Reopen(spreadsheet);

            Assert.Single(reopened.OfficeScripts.Scripts);
            Assert.Equal("Sheet1", reopened.Tables.Single().Name);
        }

        [Fact]
        public void ControlsAfterANestedFormSurviveSaveAndReopen()
        {
            Form inner = new Form();
            inner.Name = "inner";
            TextField field = new TextField();
            field.Name = "after";
            Form outer = new Form();
            outer.Name = "outer";
            outer.Content.Add(inner);
            outer.Content.Add(field);
            Table table = new Table();
            table.Forms = new OfficeForms();
            table.Forms.Content.Add(outer);
            Spreadsheet spreadsheet = NewSpreadsheet();
            spreadsheet.Tables.Add(table);

            Form reopened = (Form)Reopen(spreadsheet).Tables[0].Forms.Content.Single();

            Assert.Equal(2, reopened.Content.Count);
            Assert.Equal("inner", ((Form)reopened.Content[0]).Name);
            Assert.Equal("after", ((TextField)reopened.Content[1]).Name);
        }

        [Fact]
        public void NumberStyleKeepsItsEmbeddedTextOnSaveAndReopen()
        {
            DecimalNumber number = new DecimalNumber();
            NumberEmbeddedText dash = new NumberEmbeddedText();
            dash.Position = 4;
            dash.Text = "-";
            number.EmbeddedTexts.Add(dash);
            NumberStyle style = new NumberStyle("N1");
            style.Number = number;
            Spreadsheet spreadsheet = NewSpreadsheet();
            spreadsheet.AutomaticStyles.Styles.Add(style);

            NumberStyle reopened = Reopen(spreadsheet).AutomaticStyles.Styles.OfType<NumberStyle>().Single();

            NumberEmbeddedText text = ((DecimalNumber)reopened.Number).EmbeddedTexts.Single();
            Assert.Equal(4, text.Position);
            Assert.Equal("-", text.Text);
        }

        [Fact]
        public void FillImagesWithTheSameFileNameKeepTheirOwnPictures()
        {
            Spreadsheet spreadsheet = NewSpreadsheet();
            foreach (string name in new[] { "first", "second" })
            {
                FillImage image = new FillImage("pattern.png", new byte[] { (byte)name.Length, 1, 2 });
                image.Name = name;
                spreadsheet.commonStyles.FillImages.Add(image);
            }

            Spreadsheet reopened = Reopen(spreadsheet);

            Assert.Equal(new byte[] { 5, 1, 2 }, reopened.commonStyles.FillImages.Single(i => i.Name == "first").Buffer);
            Assert.Equal(new byte[] { 6, 1, 2 }, reopened.commonStyles.FillImages.Single(i => i.Name == "second").Buffer);
        }
    }
}
