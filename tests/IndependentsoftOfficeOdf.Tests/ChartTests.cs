using System.IO;
using System.Linq;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Charts;
using Independentsoft.Office.Odf.Drawing;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class ChartTests
    {
        internal static Chart BarChart()
        {
            Chart chart = new Chart();
            chart.Type = ChartType.Bar;
            chart.Table = new Table();

            string[][] cells = { new[] { "", "Units" }, new[] { "North", "3" }, new[] { "South", "5" } };

            foreach (string[] values in cells)
            {
                Row row = new Row();

                foreach (string value in values)
                {
                    Cell cell = new Cell();
                    double number;

                    if (double.TryParse(value, out number))
                    {
                        cell.Type = CellValueType.Float;
                        cell.Value = value;
                    }

                    Paragraph paragraph = new Paragraph();
                    paragraph.Add(value);
                    cell.Content.Add(paragraph);
                    row.Cells.Add(cell);
                }

                chart.Table.Rows.Add(row);
            }

            return chart;
        }

        [Fact]
        public void EmbeddedChartIsSavedOpenedAndDrawn()
        {
            TextDocument document = TextDocumentTests.NewDocument();
            Frame frame = new Frame();
            Object chartObject = new Object();
            chartObject.Document = BarChart();
            frame.Add(chartObject);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(frame);
            document.Body.Add(paragraph);
            // A binary part in the object's folder is carried through a second save as its bytes.
            byte[] picture = { 0x89, 0x50, 0x4E, 0x47, 0xFF, 0xFE, 0x00, 0x80 };
            document.CustomFileTable.Add("Object1/Pictures/p.png", picture);

            TextDocument reopened = TextDocumentTests.NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));
            TextDocument saved = TextDocumentTests.NewDocument();
            saved.Open(new MemoryStream(reopened.GetBytes()));
            Assert.Equal(picture, saved.inputFileTable["Object1/Pictures/p.png"]);

            Chart chart = (Chart)reopened.GetContentElements().OfType<Object>().Single().Document;
            Assert.Equal(ChartType.Bar, chart.Type);
            Assert.Equal("5", chart.Table.GetAllRows()[2].Cells[1].Value);

            string html = chart.GetHtml();
            Assert.Contains("<svg", html);
            Assert.Contains("South", html);
        }

        [Fact]
        public void ChartSavedAloneOpensAgain()
        {
            Chart chart = new Chart();
            chart.Open(new MemoryStream(BarChart().GetBytes()));

            Assert.Equal(ChartType.Bar, chart.Type);
            Assert.Equal("5", chart.Table.GetAllRows()[2].Cells[1].Value);
        }

        [Fact]
        public void ChartSavedAloneIsLabelledAsAChart()
        {
            byte[] package = BarChart().GetBytes();

            Assert.Equal("mimetype", System.Text.Encoding.ASCII.GetString(package, 30, 8));
            Assert.Equal("application/vnd.oasis.opendocument.chart", System.Text.Encoding.ASCII.GetString(package, 38, 40));
        }
    }
}
