using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.Tables;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// Table rows and cells (and the section's note numbering) read from standard WordprocessingML. Like WordTests,
    /// these run behind the evaluation check (LicensedJobs). Revision kinds are read through hidden strings, so the
    /// markup names them through the same stand-in decoder the code uses.
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class TableTests
    {
        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        // Opens a document with one table of one row and one cell, with the given row attributes and cell properties.
        private static WordDocument OpenTable(string rowAttributes, string cellProperties)
        {
            string body = "<w:tbl><w:tr" + rowAttributes + "><w:tc><w:tcPr>" + cellProperties + "</w:tcPr><w:p><w:r><w:t>cell</w:t></w:r></w:p></w:tc></w:tr></w:tbl>"
                + "<w:p><w:r><w:t>after</w:t></w:r></w:p>";
            Task<WordDocument> reading = Task.Run(() => new WordDocument(new MemoryStream(WordTests.MakePackage(body))));
            Assert.True(reading.Wait(10000), "reading the table did not end");
            return reading.Result;
        }

        [Fact]
        public void CellDeletionMarkerReadsItsAttributesAndStopsAtItsOwnElement()
        {
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(
                "<w:tcPr xmlns:w=\"" + W + "\"><w:cellDel w:id=\"3\" w:author=\"Ann\"/><w:shd w:val=\"clear\"/></w:tcPr>")));
            reader.XmlReader.Read();

            CellDeletion deletion = new CellDeletion(reader);

            Assert.Equal((3L, "Ann"), (deletion.ID, deletion.Author));
            Assert.Equal(("cellDel", false), (reader.XmlReader.LocalName, reader.XmlReader.EOF));
        }

        [Fact]
        public void CellMergeKeepsRevisedAndRemovedVerticalMergeApart()
        {
            WordDocument document = OpenTable("", "<w:cellMerge w:id=\"1\" w:author=\"Ann\" w:vMerge=\"" + jv.vtr(56607) + "\" w:vMergeOrig=\"" + jv.vtr(56580) + "\"/>");

            CellMerge merge = document.GetContentElements().OfType<Cell>().Single().Merge;
            Assert.Equal((1L, "Ann"), (merge.ID, merge.Author));
            Assert.Equal((VerticalMergeRevisionType.VerticallySplitCell, VerticalMergeRevisionType.VerticallyMergedCell), (merge.RevisedVerticalMergeSetting, merge.RemovedVerticalMergeSetting));
            Assert.Equal(new[] { "cell", "after" }, document.GetTexts().Select(t => t.Value));
        }

        [Fact]
        public void DiagonalCellBordersAreReadIntoTheirOwnFields()
        {
            Cell cell = OpenTable("", "<w:tcBorders><w:tl2br w:val=\"single\" w:sz=\"4\"/><w:tr2bl w:val=\"single\" w:sz=\"12\"/></w:tcBorders>").GetContentElements().OfType<Cell>().Single();

            Assert.Equal((4, 12), (cell.TopLeftBottomRightDiagonalBorder.Width, cell.TopRightBottomLeftDiagonalBorder.Width));
        }

        [Fact]
        public void RowKeepsItsDeletionRevisionIdWhenWrittenAgain()
        {
            Row row = (Row)OpenTable(" w:rsidDel=\"00AB12CD\"", "").GetTables().Single().Content[0];

            Assert.Equal("00AB12CD", row.DeletionRevisionID);
            Assert.StartsWith("<w:tr w:rsidDel=\"00AB12CD\">", row.ToString());
        }

        [Fact]
        public void NoteNumberingRestartReadsEachPageAndEachSection()
        {
            string body = "<w:p/><w:sectPr><w:footnotePr><w:numRestart w:val=\"eachPage\"/></w:footnotePr><w:endnotePr><w:numRestart w:val=\"eachSect\"/></w:endnotePr></w:sectPr>";
            WordDocument document = new WordDocument(new MemoryStream(WordTests.MakePackage(body)));

            Assert.Equal((RestartNumber.EachPage, RestartNumber.EachSection), (document.Body.Section.FootnoteProperties.RestartNumber, document.Body.Section.EndnoteProperties.RestartNumber));
            Assert.Contains("<w:numRestart w:val=\"eachPage\"/>", document.Body.Section.FootnoteProperties.ToString());
        }
    }
}
