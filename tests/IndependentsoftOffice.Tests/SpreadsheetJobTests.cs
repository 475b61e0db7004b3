using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Independentsoft.Office;
using Independentsoft.Office.Charts;
using Independentsoft.Office.Spreadsheet;
using IndependentsoftOffice.Example;
using Xunit;

namespace IndependentsoftOffice.Tests
{
    /// <summary>
    /// One test per spreadsheet job. The package's own part names, content types and the workbook
    /// part come from hidden strings (placeholders here), so the checks look at structure and at
    /// the worksheet part, whose markup the library writes in plain text.
    /// </summary>
    public class SpreadsheetJobTests
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        internal static Workbook NewWorkbook()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = new Worksheet("Fruit");
            Independentsoft.Office.Spreadsheet.Styles.CellFormat header = new Independentsoft.Office.Spreadsheet.Styles.CellFormat();
            header.Font = new Font() { Bold = true };
            sheet["A1"] = new Cell("Item") { Format = header };
            sheet["A2"] = new Cell("Apple");
            sheet["B2"] = new Cell(3);
            sheet["A3"] = new Cell("Green apple pie");
            sheet["B3"] = new Cell(4.5);
            sheet["B4"] = new Cell() { Formula = new Formula("SUM(B2:B3)") };
            workbook.Sheets.Add(sheet);
            return workbook;
        }

        private static byte[] SheetPart(Workbook workbook)
        {
            return Part(workbook, "<worksheet");
        }

        private static byte[] Part(Workbook workbook, string marker)
        {
            MemoryStream output = new MemoryStream();
            workbook.Save(output);

            using (ZipArchive archive = new ZipArchive(new MemoryStream(output.ToArray()), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    MemoryStream part = new MemoryStream();
                    using (Stream stream = entry.Open())
                    {
                        stream.CopyTo(part);
                    }

                    if (System.Text.Encoding.UTF8.GetString(part.ToArray()).Contains(marker))
                    {
                        return part.ToArray();
                    }
                }
            }

            return null;
        }

        [Fact]
        public void SaveWritesCellsFormulaAndStyleIntoThePackage()
        {
            byte[] part = SheetPart(NewWorkbook());
            Assert.NotNull(part);

            XDocument sheet = XDocument.Load(new MemoryStream(part));
            XElement[] cells = sheet.Descendants(Main + "c").ToArray();
            Assert.Equal(new[] { "A1", "A2", "B2", "A3", "B3", "B4" }, cells.Select(c => (string)c.Attribute("r")));
            Assert.Equal("1", (string)cells[0].Attribute("s"));
            Assert.Equal("Item", (string)cells[0].Element(Main + "v"));
            Assert.Equal("4.5", (string)cells[4].Element(Main + "v"));
            Assert.Equal("SUM(B2:B3)", (string)cells[5].Element(Main + "f"));
        }

        [Fact]
        public void SaveWritesACustomNumberFormatUnderItsOwnId()
        {
            Workbook workbook = NewWorkbook();
            Independentsoft.Office.Spreadsheet.Styles.CellFormat format = new Independentsoft.Office.Spreadsheet.Styles.CellFormat();
            format.NumberFormat = new Independentsoft.Office.Spreadsheet.Styles.NumberFormat(164, "0.000");
            ((Worksheet)workbook.Sheets[0])["B3"].Format = format;

            XDocument styles = XDocument.Load(new MemoryStream(Part(workbook, "<styleSheet")));
            Assert.Equal("164", (string)styles.Descendants(Main + "numFmt").Single().Attribute("numFmtId"));
            Assert.Equal("164", (string)styles.Descendants(Main + "cellXfs").Single().Elements(Main + "xf").Last().Attribute("numFmtId"));
        }

        [Fact]
        public void SaveWritesTheUnlockedCellsProtectionFlagUnderItsSchemaName()
        {
            Workbook workbook = NewWorkbook();
            ((Worksheet)workbook.Sheets[0]).SheetProtection = new SheetProtection() { SelectUnlockedCellsLocked = true };

            XElement protection = XDocument.Load(new MemoryStream(SheetPart(workbook))).Descendants(Main + "sheetProtection").Single();
            Assert.Equal("1", (string)protection.Attribute("selectUnlockedCells"));
            Assert.Null(protection.Attribute("selectUnlockedCell"));
        }

        [Fact]
        public void SaveWritesTheBackgroundPictureLinkInTheRelationshipsNamespace()
        {
            Workbook workbook = NewWorkbook();
            ((Worksheet)workbook.Sheets[0]).BackgroundImage = new BackgroundImage("bg.png", new byte[] { 1, 2, 3 });

            XElement picture = XDocument.Load(new MemoryStream(SheetPart(workbook))).Descendants(Main + "bgPicture").Single();
            XNamespace relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            Assert.NotNull(picture.Attribute(relationships + "id"));
        }

        [Fact]
        public void SavedWorksheetPartReadsBackThroughTheWorksheetParser()
        {
            Workbook workbook = NewWorkbook();
            byte[] part = SheetPart(workbook);

            SharedSpreadsheet.GetInstance().Workbook = workbook;
            Worksheet sheet = new Worksheet(part, null);

            Assert.Equal("Item", sheet["A1"].Value);
            Assert.True(sheet["A1"].Format.Font.Bold);
            Assert.Equal("3", sheet["B2"].Value);
            Assert.Equal(CellType.Number, sheet["B3"].Type);
            Assert.Equal("SUM(B2:B3)", sheet["B4"].Formula.Body);
        }

        [Fact]
        public void CustomWorkbookViewKeepsSwitchedOffSettingsOnSave()
        {
            string xml = "<customWorkbookView xmlns=\"" + Main.NamespaceName + "\" name=\"Print\" includeHiddenRowCol=\"0\" includePrintSettings=\"0\" showStatusbar=\"0\"/>";
            CustomWorkbookView view = new CustomWorkbookView(new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))));

            string saved = view.ToString();
            Assert.Contains(" includeHiddenRowCol=\"0\"", saved);
            Assert.Contains(" includePrintSettings=\"0\"", saved);
            Assert.Contains(" showStatusbar=\"0\"", saved);
        }

        [Fact]
        public void SaveListsEveryExternalLinkAsAnExternalReference()
        {
            Workbook workbook = NewWorkbook();
            workbook.ExternalLinks.Add(new Independentsoft.Office.Spreadsheet.ExternalLinks.ExternalLink());
            workbook.ExternalLinks.Add(new Independentsoft.Office.Spreadsheet.ExternalLinks.ExternalLink());

            string part = System.Text.Encoding.UTF8.GetString(Part(workbook, jv.vtr(124199)));
            Assert.Equal(2, part.Split(new[] { jv.vtr(124170) + "rId" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void CloneCopiesSheetsAndCellsIndependently()
        {
            Workbook workbook = NewWorkbook();
            Workbook copy = workbook.Clone();
            ((Worksheet)copy.Sheets[0])["A2"] = new Cell("Plum");

            Assert.Single(copy.Sheets);
            Assert.Equal("Apple", ((Worksheet)workbook.Sheets[0])["A2"].Value);
            Assert.Equal("Plum", ((Worksheet)copy.Sheets[0])["A2"].Value);
            Assert.Equal("4.5", ((Worksheet)copy.Sheets[0])["B3"].Value);
        }

        [Fact]
        public void CloneKeepsItsOwnContentTypeTable()
        {
            Workbook workbook = NewWorkbook();
            workbook.Save(new MemoryStream());
            Workbook copy = workbook.Clone();
            int overrides = workbook.ContentTypeTable.OverrideContentTypes.Count;

            copy.ContentTypeTable.OverrideContentTypes.Add("/xl/extra.xml", "application/xml");
            copy.ContentTypeTable.DefaultContentTypes.Add("bin", "application/octet-stream");

            Assert.Equal(overrides, workbook.ContentTypeTable.OverrideContentTypes.Count);
            Assert.False(workbook.ContentTypeTable.DefaultContentTypes.ContainsKey("bin"));
        }

        [Fact]
        public void FindAndReplaceChangeMatchingCells()
        {
            Workbook workbook = NewWorkbook();

            Assert.Equal(2, workbook.Find("apple", new FindOptions() { MatchCase = false }).Count);
            Assert.Equal(2, workbook.Replace("apple", "pear", new FindOptions() { MatchCase = false }));
            Assert.Equal("pear", ((Worksheet)workbook.Sheets[0])["A2"].Value);
            Assert.Equal("Green pear pie", ((Worksheet)workbook.Sheets[0])["A3"].Value);
            Assert.Empty(workbook.Find("apple", new FindOptions() { MatchCase = false }));
        }

        [Fact]
        public void LoadFromXlsImportsSheetSharedStringAndNumber()
        {
            Workbook workbook = new Workbook();
            workbook.LoadFromXls(new MemoryStream(XlsWriter.Write(jv.vtr(129671), "Imported", "hello", 12.5)));

            Worksheet sheet = (Worksheet)workbook.Sheets[0];
            Assert.Equal("Imported", sheet.Name);
            Assert.Equal("hello", sheet["A1"].Value);
            Assert.Equal("12.5", sheet["B1"].Value);
        }

        [Fact]
        public void SecondSaveWritesTheSamePartsAsTheFirst()
        {
            Workbook workbook = NewWorkbook();
            workbook.UseSharedStrings = true;
            string[] first = PartNames(workbook.GetBytes());

            Assert.NotEmpty(first);
            Assert.Equal(first, PartNames(workbook.GetBytes()));
        }

        private static string[] PartNames(byte[] package)
        {
            using (ZipArchive archive = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
            {
                return archive.Entries.Select(e => e.FullName + ":" + e.Length).ToArray();
            }
        }

        [Fact]
        public void LoadFromXlsFindsADirectoryThatIsNotAtSectorOne()
        {
            // The directory moves from sector 1 to a new last sector; header offset 44 (the count
            // of allocation-table sectors) stays 1, offset 48 names the new sector.
            byte[] xls = XlsWriter.Write(jv.vtr(129671), "Imported", "hello", 12.5);
            int moved = xls.Length / 512 - 1;
            byte[] file = new byte[xls.Length + 512];
            xls.CopyTo(file, 0);
            Array.Copy(xls, 1024, file, xls.Length, 512);
            Array.Clear(file, 1024, 512);
            BitConverter.GetBytes(0xFFFFFFFFu).CopyTo(file, 512 + 4);
            BitConverter.GetBytes(0xFFFFFFFEu).CopyTo(file, 512 + moved * 4);
            BitConverter.GetBytes(moved).CopyTo(file, 48);

            Workbook workbook = new Workbook();
            workbook.LoadFromXls(new MemoryStream(file));

            Assert.Equal("Imported", workbook.Sheets[0].Name);
            Assert.Equal("12.5", ((Worksheet)workbook.Sheets[0])["B1"].Value);
        }

        [Fact]
        public void LoadFromXlsKeepsARowAfterAnEmptyRowAtItsNumber()
        {
            // The number record (sid 0x0203, length 14) moves from row 1 to row 3; row 2 stays empty.
            byte[] xls = XlsWriter.Write(jv.vtr(129671), "Imported", "hello", 12.5);
            int number = Enumerable.Range(0, xls.Length - 4).First(i => xls[i] == 0x03 && xls[i + 1] == 0x02 && xls[i + 2] == 14 && xls[i + 3] == 0);
            xls[number + 4] = 2;

            Workbook workbook = new Workbook();
            workbook.LoadFromXls(new MemoryStream(xls));

            Worksheet sheet = (Worksheet)workbook.Sheets[0];
            Assert.Null(sheet["B2"]);
            Assert.Equal("12.5", sheet["B3"].Value);
        }

        [Fact]
        public void RowCloneKeepsEachCellInItsColumn()
        {
            Row row = new Row();
            row[1] = new Cell() { Formula = new Formula("SUM(B2:B3)") };
            Row copy = row.Clone();

            Assert.Null(copy[0]);
            Assert.Equal("SUM(B2:B3)", copy[1].Formula.Body);
        }

        private const string ChartNamespace = "http://schemas.openxmlformats.org/drawingml/2006/chart";

        private static InternalXmlReader ChartXml(string xml)
        {
            xml = xml.Insert(xml.IndexOfAny(new[] { ' ', '/', '>' }), " xmlns:c=\"" + ChartNamespace + "\"");
            return new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
        }

        [Fact]
        public void ChartPartWithAxisIdsAboveTheIntRangeLoads()
        {
            string ids = "<c:axId val=\"3000000001\"/><c:axId val=\"3000000002\"/>";
            string xml = "<c:chartSpace xmlns:c=\"" + ChartNamespace + "\"><c:chart><c:plotArea>"
                + "<c:barChart><c:barDir val=\"col\"/>" + ids + "</c:barChart>"
                + "<c:bar3DChart><c:barDir val=\"col\"/>" + ids + "</c:bar3DChart>"
                + "<c:areaChart>" + ids + "</c:areaChart>"
                + "<c:area3DChart>" + ids + "</c:area3DChart>"
                + "<c:radarChart><c:radarStyle val=\"marker\"/>" + ids + "</c:radarChart>"
                + "<c:scatterChart><c:scatterStyle val=\"lineMarker\"/>" + ids + "</c:scatterChart>"
                + "</c:plotArea></c:chart></c:chartSpace>";

            ChartSpace chart = new ChartSpace(System.Text.Encoding.UTF8.GetBytes(xml), null);

            Assert.Equal(6, chart.PlotArea.Charts.Count);
            Assert.Equal(3000000002L, ((BarChart)chart.PlotArea.Charts[0]).SecondAxisID);
            Assert.Equal(3000000002L, ((Bar3DChart)chart.PlotArea.Charts[1]).SecondAxisID);
            Assert.Equal(3000000002L, ((AreaChart)chart.PlotArea.Charts[2]).SecondAxisID);
            Assert.Equal(3000000002L, ((Area3DChart)chart.PlotArea.Charts[3]).SecondAxisID);
            Assert.Equal(3000000002L, ((RadarChart)chart.PlotArea.Charts[4]).SecondAxisID);
            Assert.Equal(3000000002L, ((ScatterChart)chart.PlotArea.Charts[5]).SecondAxisID);
        }

        [Fact]
        public void CalculationChainPartKeepsTheNewThreadAndArrayFlagsApart()
        {
            string xml = "<calcChain xmlns=\"" + Main.NamespaceName + "\"><c r=\"B4\" i=\"1\" t=\"1\"/><c r=\"C1\" a=\"1\"/></calcChain>";
            CalculationChain chain = new CalculationChain(System.Text.Encoding.UTF8.GetBytes(xml));

            Assert.True(chain.Cells[0].StartNewThread);
            Assert.False(chain.Cells[0].IsArrayFormula);
            Assert.True(chain.Cells[1].IsArrayFormula);
            Assert.False(chain.Cells[1].StartNewThread);
            Assert.Contains("<c r=\"B4\" i=\"1\" t=\"1\" />", chain.ToString());
        }

        [Fact]
        public void DdeLinkWithCachedValuesLoads()
        {
            string xml = "<ddeLink xmlns=\"" + Main.NamespaceName + "\" ddeService=\"Excel\" ddeTopic=\"Book1\"><ddeItems><ddeItem name=\"R1C1\">"
                + "<values rows=\"1\" cols=\"2\"><value><val>5</val></value><value><val>6</val></value></values></ddeItem></ddeItems></ddeLink>";
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            var parse = System.Threading.Tasks.Task.Run(() => new Independentsoft.Office.Spreadsheet.ExternalLinks.DdeLink(reader));

            Assert.True(parse.Wait(10000), "DDE link parsing did not end");
            Assert.Equal(2, parse.Result.Items[0].Values.Values.Count);
            Assert.Equal(1, parse.Result.Items[0].Values.Rows);
            Assert.Equal(2, parse.Result.Items[0].Values.Columns);
        }

        [Fact]
        public void ChartCachesWithBlankCellsKeepTheirPointCount()
        {
            string points = "<c:ptCount val=\"5\"/><c:pt idx=\"0\"><c:v>1</c:v></c:pt><c:pt idx=\"4\"><c:v>2</c:v></c:pt>";

            Assert.Contains("<c:ptCount val=\"5\" />", new StringCache(ChartXml("<c:strCache>" + points + "</c:strCache>")).ToString());
            Assert.Contains("<c:ptCount val=\"5\" />", new NumberCache(ChartXml("<c:numCache>" + points + "</c:numCache>")).ToString());
        }

        [Fact]
        public void ChartSplitPointAndNegativeInterceptSurviveARoundTrip()
        {
            SecondPiePoint point = new SecondPiePoint(ChartXml(new SecondPiePoint(3).ToString()));
            Assert.Equal(3, point.Value);

            Trendline trendline = new Trendline(ChartXml("<c:trendline><c:trendlineType val=\"linear\"/><c:intercept val=\"-2.5\"/></c:trendline>"));
            Assert.Contains("<c:intercept val=\"-2.5\" />", trendline.ToString());
        }

        [Fact]
        public void PivotFieldWithoutShowAllKeepsShowAllOnSave()
        {
            string xml = "<pivotField xmlns=\"" + Main.NamespaceName + "\" axis=\"axisRow\"/>";
            Independentsoft.Office.Spreadsheet.PivotTables.PivotField field = new Independentsoft.Office.Spreadsheet.PivotTables.PivotField(new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))));

            Assert.True(field.ShowAllItems);
            Assert.Contains("showAll=\"1\"", field.ToString());
        }

        [Fact]
        public void BubbleSeriesKeepsBothErrorBarsOnSave()
        {
            string bars = "<c:errBars><c:errDir val=\"x\"/><c:errBarType val=\"both\"/><c:errValType val=\"fixedVal\"/><c:val val=\"1\"/></c:errBars>"
                + "<c:errBars><c:errDir val=\"y\"/><c:errBarType val=\"both\"/><c:errValType val=\"fixedVal\"/><c:val val=\"2\"/></c:errBars>";
            string xml = new BubbleChartSerie(ChartXml("<c:ser><c:idx val=\"0\"/>" + bars + "</c:ser>")).ToString();

            Assert.Contains("<c:errDir val=\"x\"", xml);
            Assert.Contains("<c:errDir val=\"y\"", xml);
        }

        [Fact]
        public void SurfaceChartsWriteTheirSeriesBeforeTheBandFormats()
        {
            SurfaceChart surface = new SurfaceChart();
            surface.Series.Add(new SurfaceChartSerie());
            surface.BandFormats.Add(new BandFormat());
            Surface3DChart surface3D = new Surface3DChart();
            surface3D.Series.Add(new SurfaceChartSerie());
            surface3D.BandFormats.Add(new BandFormat());

            foreach (string xml in new[] { surface.ToString(), surface3D.ToString() })
            {
                Assert.True(xml.IndexOf("<c:ser>") < xml.IndexOf("<c:bandFmts>"), xml);
            }
        }
    }
}
