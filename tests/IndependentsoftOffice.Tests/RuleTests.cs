using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.IO.StructuredStorage;
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.Xls;
using IndependentsoftOffice.Example;
using Xunit;

namespace IndependentsoftOffice.Tests
{
    /// <summary>
    /// The rules the spreadsheet jobs rest on: cell references, find options, BIFF record
    /// reading, the compound file reader and the RC4 decryptor's refusals.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void CellReferencesExpandRangesAndMapColumnLetters()
        {
            CellPosition position = new CellPosition("AB12");
            Assert.Equal(28, position.Column);
            Assert.Equal(12, position.Row);

            CellPosition[] range = new CellReference("$C$3:B2").Positions;
            Assert.Equal(4, range.Length);
            Assert.Equal(new[] { "2/2", "2/3", "3/2", "3/3" }, range.Select(p => p.Column + "/" + p.Row));

            Assert.Empty(new CellReference("A0").Positions);
            Assert.Throws<ArgumentNullException>(() => new CellReference(null));
        }

        [Fact]
        public void FindOptionsControlCaseWholeWordWildcardsAndLimit()
        {
            Workbook workbook = SpreadsheetJobTests.NewWorkbook();

            Assert.Single(workbook.Find("apple", new FindOptions()));
            Assert.Equal(2, workbook.Find("APPLE", new FindOptions(SearchScope.Cells) { MatchCase = false, WholeWord = true }).Count);
            Assert.Empty(workbook.Find("appl", new FindOptions() { MatchCase = false, WholeWord = true }));
            Assert.Equal(2, workbook.Find("?pple", new FindOptions() { MatchCase = false, UseWildcards = true }).Count);
            Assert.Single(workbook.Find("apple", new FindOptions() { MatchCase = false, MaxResults = 1 }));
            Assert.Single(workbook.Find("SUM", new FindOptions(SearchScope.Formulas)));
            Assert.Empty(workbook.Find("SUM", new FindOptions(SearchScope.Comments)));
        }

        [Fact]
        public void WholeWordFindSkipsAPartOfAnAccentedWord()
        {
            Workbook workbook = SpreadsheetJobTests.NewWorkbook();
            ((Worksheet)workbook.Sheets[0])["A5"] = new Cell("Café crème");

            Assert.Empty(workbook.Find("caf", new FindOptions() { MatchCase = false, WholeWord = true }));
            Assert.Equal(0, workbook.Replace("caf", "x", new FindOptions() { MatchCase = false, WholeWord = true }));
            Assert.Equal("Café crème", ((Worksheet)workbook.Sheets[0])["A5"].Value);
        }

        [Fact]
        public void BiffRecordsAreReadInOrderAndCutAtTheEnd()
        {
            byte[] data = { 0x09, 0x08, 0x02, 0x00, 0xAA, 0xBB, 0x0A, 0x00, 0x05, 0x00, 0x01, 0x02, 0xFF };
            int position = 0;

            BiffRecord first = BiffReader.Read(data, ref position);
            Assert.Equal(0x0809, first.Sid);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, first.Data);
            Assert.Equal(6, position);

            BiffRecord truncated = BiffReader.Read(data, ref position);
            Assert.Equal(10, truncated.Sid);
            Assert.Equal(6, truncated.Offset);
            Assert.Equal(new byte[] { 0x01, 0x02, 0xFF }, truncated.Data);

            Assert.Null(BiffReader.Read(data, ref position));
            Assert.Equal(-2, BiffReader.GetInt16(new byte[] { 0xFE, 0xFF }, 0));
        }

        [Fact]
        public void CompoundFileReaderFindsStreamsAndRejectsOtherFiles()
        {
            byte[] file = XlsWriter.Write("Book", "S", "x", 1);
            CompoundFile compoundFile = new CompoundFile(new MemoryStream(file));
            Independentsoft.IO.StructuredStorage.Stream stream = (Independentsoft.IO.StructuredStorage.Stream)compoundFile.Root.DirectoryEntries["Book"];
            Assert.Equal(4096, stream.Buffer.Length);
            Assert.Equal(0x0809, BitConverter.ToUInt16(stream.Buffer, 0));

            Assert.Throws<InvalidFileFormatException>(() => new CompoundFile(new MemoryStream(new byte[600])));
            Workbook workbook = new Workbook();
            Assert.Throws<InvalidFileFormatException>(() => workbook.LoadFromXls(new MemoryStream(new byte[100])));
        }

        [Fact]
        public void PictureReadsAStreamThatGivesFewBytesPerRead()
        {
            byte[] image = Enumerable.Range(0, 1000).Select(i => (byte)(i % 251 + 1)).ToArray();
            Independentsoft.Office.Drawing.Picture picture = new Independentsoft.Office.Drawing.Picture("a.png", new TrickleStream(image));

            MemoryStream copy = new MemoryStream();
            picture.GetStream().CopyTo(copy);
            Assert.Equal(image, copy.ToArray());
        }

        [Fact]
        public void SpreadsheetPictureKeepsItsMacroAndPublishedFlagOnSave()
        {
            string xml = "<xdr:pic xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" macro=\"Module1.Run\" fPublished=\"1\"/>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Independentsoft.Office.Spreadsheet.Drawing.Picture picture = new Independentsoft.Office.Spreadsheet.Drawing.Picture(reader);

            Assert.StartsWith("<xdr:pic macro=\"Module1.Run\" fPublished=\"1\">", picture.ToString());
        }

        [Fact]
        public void TableStyleFontKeepsScriptFontsAndEndsAtItsOwnEndTag()
        {
            string xml = "<a:font xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><a:latin typeface=\"Arial\"/><a:ea typeface=\"SimSun\"/>"
                + "<a:cs typeface=\"Mangal\"/><a:font script=\"Jpan\" typeface=\"MS Mincho\"/></a:font>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Independentsoft.Office.Drawing.TableStyles.Font font = new Independentsoft.Office.Drawing.TableStyles.Font(reader);

            Assert.Equal("Arial", font.LatinFont.Typeface);
            Assert.Equal("SimSun", font.EastAsianFont.Typeface);
            Assert.Equal("Mangal", font.ComplexScriptFont.Typeface);
            Assert.Equal("MS Mincho", font.SupplementalFont.Typeface);
            Assert.Equal(XmlNodeType.EndElement, reader.XmlReader.NodeType);
            Assert.Equal(0, reader.XmlReader.Depth);
        }

        [Fact]
        public void Rc4DecryptorRefusesPlainUnsupportedAndWrongPasswordStreams()
        {
            byte[] bof = { 0x09, 0x08, 0x00, 0x00 };
            Assert.Null(XlsDecryptor.TryDecrypt(bof));

            byte[] xor = { 0x2F, 0x00, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            Assert.Null(XlsDecryptor.TryDecrypt(xor));

            byte[] rc4 = new byte[4 + 54];
            rc4[0] = 0x2F;
            rc4[2] = 54;
            rc4[4] = 1;
            rc4[6] = 1;
            rc4[8] = 1;
            Assert.Null(XlsDecryptor.TryDecrypt(rc4));

            byte[] shortRecord = { 0x2F, 0x00, 0x06, 0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0x00 };
            Assert.Null(XlsDecryptor.TryDecrypt(shortRecord));
        }

        [Fact]
        public void XlsFormulaKeepsAUnionOfTwoReferences()
        {
            byte[] rpn = { 0x24, 0, 0, 0, 0xC0, 0x24, 0, 0, 2, 0xC0, 0x10 };

            Assert.Equal("A1,C1", Independentsoft.Office.Doc.Internal.FormulaBiff8Formatter.Format(rpn, 0, rpn.Length));
        }

        [Fact]
        public void PictureReadsAStreamFromItsCurrentPosition()
        {
            MemoryStream stream = new MemoryStream(new byte[] { 9, 9, 1, 2, 3 });
            stream.Position = 2;
            Independentsoft.Office.Drawing.Picture picture = new Independentsoft.Office.Drawing.Picture("a.png", stream);

            MemoryStream copy = new MemoryStream();
            picture.GetStream().CopyTo(copy);
            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ToArray());
        }

        [Fact]
        public void EmbeddedObjectReadsAStreamFromItsCurrentPosition()
        {
            MemoryStream stream = new MemoryStream(new byte[] { 9, 9, 1, 2, 3 });
            stream.Position = 2;
            EmbeddedObject embedded = new EmbeddedObject();
            embedded.Load("a.bin", stream);

            MemoryStream copy = new MemoryStream();
            embedded.Save(copy);
            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ToArray());
        }

        [Fact]
        public void SharedFormulaRelocatesEachReferenceAroundAnOperator()
        {
            MasterSharedFormula master = new MasterSharedFormula("C1", "A1+B1*2", "C1:C3");

            Assert.Equal("A3+B3*2", master.GetFormula("C3"));
        }

        [Fact]
        public void FileTableAddsAStreamFromItsCurrentPosition()
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(new byte[] { 9, 9, 1, 2, 3 }, 0, 5);
            stream.Position = 2;
            FileTable table = new FileTable();
            table.Add("media/a.png", stream);

            Assert.Equal(new byte[] { 1, 2, 3 }, table["media/a.png"]);
        }

        [Fact]
        public void CompoundFileStreamAndBackgroundImageReadAStreamThatGivesFewBytesPerRead()
        {
            byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)(i % 251 + 1)).ToArray();

            Independentsoft.IO.StructuredStorage.Stream stream = new Independentsoft.IO.StructuredStorage.Stream("Data", new TrickleStream(data));
            Assert.Equal(data, stream.Buffer);

            BackgroundImage image = new BackgroundImage("a.png", new TrickleStream(data));
            Assert.Equal(data, image.Buffer);
        }

        [Fact]
        public void SheetsAndChartSheetViewsWriteTheirChildrenInSchemaOrder()
        {
            CustomChartSheetView view = new CustomChartSheetView();
            view.HeaderFooterSettings.OddHeader = "Head";
            view.PageMargins = new PageMargins();
            string viewXml = view.ToString();
            Assert.True(viewXml.IndexOf("<pageMargins") < viewXml.IndexOf("<headerFooter"), viewXml);

            DialogSheet dialogSheet = new DialogSheet("Dialog");
            dialogSheet.CustomSheetViews.Add(new CustomSheetView());
            dialogSheet.SheetProtection = new SheetProtection();
            string dialogXml = dialogSheet.ToString();
            Assert.True(dialogXml.IndexOf("<sheetProtection") < dialogXml.IndexOf("<customSheetViews>"), dialogXml);

            ChartSheet chartSheet = new ChartSheet("Chart");
            chartSheet.CustomSheetViews.Add(new CustomChartSheetView());
            chartSheet.PageMargins = new PageMargins();
            string chartXml = chartSheet.ToString();
            Assert.True(chartXml.IndexOf("<customSheetViews>") < chartXml.IndexOf("<pageMargins"), chartXml);

            AutoFilter autoFilter = new AutoFilter("A1:B4") { SortState = new SortState() };
            autoFilter.FilterColumns.Add(new FilterColumn());
            string filterXml = autoFilter.ToString();
            Assert.True(filterXml.IndexOf("<filterColumn") < filterXml.IndexOf("<sortState"), filterXml);
        }

        [Fact]
        public void ClonesDoNotShareThePivotCacheSourceOrTheUnderline()
        {
            Independentsoft.Office.Spreadsheet.PivotTables.PivotCache cache = new Independentsoft.Office.Spreadsheet.PivotTables.PivotCache();
            cache.Source = new Independentsoft.Office.Spreadsheet.PivotTables.PivotCacheSource();
            cache.Source.ConnectionIndex = 1;
            cache.Clone().Source.ConnectionIndex = 2;
            Assert.Equal(1, cache.Source.ConnectionIndex);

            Font font = new Font();
            font.Underline = new Underline(UnderlineType.Single);
            font.Clone().Underline.Type = UnderlineType.Double;
            Assert.Equal(UnderlineType.Single, font.Underline.Type);

            RunProperties runProperties = new RunProperties();
            runProperties.Underline = new Underline(UnderlineType.Single);
            runProperties.Clone().Underline.Type = UnderlineType.Double;
            Assert.Equal(UnderlineType.Single, runProperties.Underline.Type);
        }
    }
}
