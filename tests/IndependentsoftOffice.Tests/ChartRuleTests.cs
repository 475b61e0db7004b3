using System.IO;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Charts;
using Xunit;

namespace IndependentsoftOffice.Tests
{
    /// <summary>
    /// The rules chart parts rest on: what a chart drawing keeps when it is read and written
    /// back, and the schema order of chart elements.
    /// </summary>
    public class ChartRuleTests
    {
        [Fact]
        public void ChartDrawingFrameKeepsItsPictureOnSave()
        {
            string xml = "<cdr:graphicFrame xmlns:cdr=\"http://schemas.openxmlformats.org/drawingml/2006/chartDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">"
                + "<cdr:nvGraphicFramePr><cdr:cNvPr id=\"2\" name=\"Frame 1\"/><cdr:cNvGraphicFramePr/></cdr:nvGraphicFramePr>"
                + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">"
                + "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:nvPicPr><pic:cNvPr id=\"4\" name=\"Photo 1\"/><pic:cNvPicPr/></pic:nvPicPr>"
                + "<pic:blipFill/><pic:spPr/></pic:pic></a:graphicData></a:graphic></cdr:graphicFrame>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Independentsoft.Office.Charts.Drawing.GraphicFrame frame = new Independentsoft.Office.Charts.Drawing.GraphicFrame(reader);

            Assert.IsType<Independentsoft.Office.Drawing.Picture>(frame.GraphicObject);
            Assert.Equal("Frame 1", frame.Name);
            Assert.Contains("<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic", frame.ToString());
            Assert.Contains("name=\"Photo 1\"", frame.ToString());
        }

        [Fact]
        public void GroupShapePropertiesAreReadToTheirOwnEndTag()
        {
            string xml = "<a:grpSpPr xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" bwMode=\"auto\"><a:noFill/></a:grpSpPr>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            System.Threading.Tasks.Task<Independentsoft.Office.Drawing.GroupShapeProperties> reading = System.Threading.Tasks.Task.Run(() => new Independentsoft.Office.Drawing.GroupShapeProperties(reader));

            Assert.True(reading.Wait(System.TimeSpan.FromSeconds(10)), "grpSpPr was not read to its end tag");
            Assert.NotNull(reading.Result.NoFill);
        }

        [Fact]
        public void ChartElementsAreWrittenInSchemaOrder()
        {
            UpDownBars bars = new UpDownBars();
            bars.GapWidth = 150;
            bars.UpBars.NoFill = new Independentsoft.Office.Drawing.NoFill();
            bars.DownBars.NoFill = new Independentsoft.Office.Drawing.NoFill();
            string barsXml = bars.ToString();
            Assert.True(barsXml.IndexOf("<c:gapWidth") < barsXml.IndexOf("<c:upBars>"));
            Assert.True(barsXml.IndexOf("<c:upBars>") < barsXml.IndexOf("<c:downBars>"));

            PictureOptions options = new PictureOptions();
            options.ApplyToEnd = true;
            options.ApplyToFront = true;
            options.ApplyToSides = false;
            Assert.Equal("<c:pictureOptions><c:applyToFront val=\"1\" /><c:applyToSides val=\"0\" /><c:applyToEnd val=\"1\" /></c:pictureOptions>", options.ToString());
        }
    }
}
