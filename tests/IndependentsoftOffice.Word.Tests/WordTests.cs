using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Tables;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// WordDocument() runs the evaluation check (its own test is LicenceTests); the tests begin behind it (LicensedJobs sets its licensed field), so they run the jobs on any date.
    /// Part names, content types and HTML/RTF keywords are hidden strings (placeholders here), so the tests check
    /// structure and the document's own text, and name parts through the same stand-in decoders the code uses.
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class WordTests
    {
        private static Paragraph NewParagraph(params string[] runs)
        {
            Paragraph paragraph = new Paragraph();
            foreach (string text in runs)
            {
                paragraph.Add(new Run(text));
            }
            return paragraph;
        }

        private static Table NewTable(int rows, int cells)
        {
            Table table = new Table();
            for (int r = 0; r < rows; r++)
            {
                Row row = new Row();
                for (int c = 0; c < cells; c++)
                {
                    Cell cell = new Cell();
                    cell.Add(NewParagraph("R" + r + "C" + c));
                    row.Add(cell);
                }
                table.Add(row);
            }
            return table;
        }

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        // A package with standard WordprocessingML (or the given main part) under the part names Open looks up.
        internal static byte[] MakePackage(string body, string main = null)
        {
            string document = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + body + "</w:body></w:document>";
            MemoryStream output = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                Add(zip, StringTable.Get(25124), "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"/>");
                Add(zip, StringTable.Get(2868), main ?? document);
                Add(zip, StringTable.Get(32364) + StringTable.Get(32362), "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/image\" Target=\"media/a.png\"/></Relationships>");
                Add(zip, "media/a.png", "12345");
            }
            return output.ToArray();
        }

        // The main part of the document as Save writes it.
        private static string SavedMainPart(WordDocument document)
        {
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                return new StreamReader(zip.GetEntry(StringHelper.vtr(2868)).Open()).ReadToEnd();
            }
        }

        private static void Add(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(xml);
            }
        }

        // Save and Open name parts by placeholders that differ, so the saved main part is read back in a package made here.
        [Fact]
        public void SavedMainPartIsWellFormedAndReadsBack()
        {
            WordDocument document = new WordDocument();
            Paragraph first = NewParagraph("Hello ", "world");
            first.HorizontalTextAlignment = HorizontalAlignmentType.Center;
            ((Run)first.Content[1]).Bold = ExtendedBoolean.True;
            ((Run)first.Content[1]).Border = new Border(StandardBorderStyle.SingleLine) { Width = 4, Color = "FF0000" };
            document.Body.Add(first);
            Table table = new Table(StandardBorderStyle.SingleLine);
            foreach (IRowContent row in NewTable(2, 3).Content) table.Add(row);
            table.BottomBorder.Width = 8;
            document.Body.Add(table);
            Paragraph paragraph = new Paragraph();
            SimpleField field = new SimpleField("PAGE");
            field.Add(new Run("1"));
            field.Lock = ExtendedBoolean.True;
            paragraph.Add(field);
            ComplexField begin = new ComplexField(ComplexFieldCharacterType.Start);
            begin.FormFieldProperties.Name = "pages";
            begin.FormFieldProperties.TextBoxFormFieldProperties.Default = "none";
            begin.FormFieldProperties.TextBoxFormFieldProperties.MaxLength = 8;
            begin.FormFieldProperties.HelpText = new HelpText { Value = "help" };
            begin.FormFieldProperties.StatusText = new StatusText { Value = "status" };
            foreach (IRunContent part in new IRunContent[] { begin, new FieldCode(" NUMPAGES "), new ComplexField(ComplexFieldCharacterType.Separator), new Text("2"), new ComplexField(ComplexFieldCharacterType.End) })
            {
                Run run = new Run();
                run.Add(part);
                paragraph.Add(run);
            }
            Run pictureRun = new Run();
            pictureRun.Add(new DrawingObject(new Independentsoft.Office.Word.Drawing.Inline(new Independentsoft.Office.Drawing.Picture("dot.png", new byte[] { 137, 80, 78, 71 }))));
            paragraph.Add(pictureRun);
            document.Body.Add(paragraph);
            document.Body.Section = new Section();
            document.Body.Section.PageSize = new PageSize(11906, 16838);

            MemoryStream stream = new MemoryStream();
            document.Save(stream);

            string main;
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                main = new StreamReader(zip.GetEntry(StringHelper.vtr(2868)).Open()).ReadToEnd();
                Assert.Contains(zip.Entries, e => e.FullName.EndsWith("media/dot.png"));
            }
            Assert.Equal(XName.Get("document", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"), XDocument.Parse(main).Root.Name);
            Assert.Equal((1, 1, 0), (Count(main, "<w:drawing>"), Count(main, "<w:ffData>"), Count(main, "numberingChange")));
            WordDocument read = new WordDocument(new MemoryStream(MakePackage(null, main)));
            Assert.Equal(document.ToText(), read.ToText());
            Paragraph back = read.GetParagraphs()[0];
            Assert.Equal(HorizontalAlignmentType.Center, back.HorizontalTextAlignment);
            Assert.Equal(new[] { "Hello ", "world" }, back.Content.OfType<Run>().Select(r => ((Text)r.Content[0]).Value));
            Assert.Equal(ExtendedBoolean.True, ((Run)back.Content[1]).Bold);
            Border border = ((Run)back.Content[1]).Border;
            Assert.Equal((4, "FF0000"), (border.Width, border.Color));
            Table tableBack = Assert.Single(read.GetTables());
            Assert.Equal((2, 8), (tableBack.Content.Count, tableBack.BottomBorder.Width));
            SimpleField simple = Assert.Single(read.GetContentElements().OfType<SimpleField>());
            Assert.Equal(("PAGE", ExtendedBoolean.True), (simple.Codes, simple.Lock));
            ComplexField[] complex = read.GetContentElements().OfType<ComplexField>().ToArray();
            Assert.Equal(new[] { ComplexFieldCharacterType.Start, ComplexFieldCharacterType.Separator, ComplexFieldCharacterType.End }, complex.Select(f => f.CharacterType).ToArray());
            FormFieldProperties form = complex[0].FormFieldProperties;
            Assert.Equal(("pages", "none", 8, "help", "status"), (form.Name, form.TextBoxFormFieldProperties.Default, form.TextBoxFormFieldProperties.MaxLength, form.HelpText.Value, form.StatusText.Value));
            Assert.Equal(" NUMPAGES ", Assert.Single(read.GetContentElements().OfType<FieldCode>()).Value);
            Assert.Single(read.GetContentElements().OfType<DrawingObject>());
            Assert.Equal(11906, read.Body.Section.PageSize.Width);

            // Read back and saved again: spaces still preserved, the picture with one docPr and the picture URI.
            stream = new MemoryStream();
            read.Save(stream);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                main = new StreamReader(zip.GetEntry(StringHelper.vtr(2868)).Open()).ReadToEnd();
            }
            Assert.Contains("<w:t xml:space=\"preserve\">Hello </w:t>", main);
            Assert.Equal(1, Count(main, "<wp:docPr"));
            Assert.Contains("<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">", main);

            // A run as Word writes it, no whitespace between elements: the element after each text is kept.
            Run spaced = new WordDocument(new MemoryStream(MakePackage("<w:p><w:r><w:t xml:space=\"preserve\"> a </w:t><w:tab/><w:t>b</w:t><w:br/><w:t></w:t><w:t/>"
                + "<w:instrText xml:space=\"preserve\"> PAGE </w:instrText><w:cr/></w:r></w:p>"))).GetRuns()[0];
            Assert.Equal(new[] { typeof(Text), typeof(Tab), typeof(Text), typeof(Break), typeof(Text), typeof(Text), typeof(FieldCode), typeof(CarriageReturn) }, spaced.Content.Select(c => c.GetType()));
            Assert.Equal((" a ", true, " PAGE "), (((Text)spaced.Content[0]).Value, ((Text)spaced.Content[0]).PreserveSpace, ((FieldCode)spaced.Content[6]).Value));
        }

        // A form field saved and opened again keeps an unchecked check box unchecked and its drop-down entries.
        [Fact]
        public void SavedFormFieldsKeepUncheckedBoxAndListEntries()
        {
            WordDocument document = new WordDocument();
            Paragraph paragraph = new Paragraph();
            ComplexField box = new ComplexField(ComplexFieldCharacterType.Start);
            box.FormFieldProperties.CheckBoxFormFieldProperties.Checked = ExtendedBoolean.Off;
            ComplexField list = new ComplexField(ComplexFieldCharacterType.Start);
            list.FormFieldProperties.DropDownListFormFieldProperties.ListEntries.Add(new DropDownListEntry("Apple"));
            list.FormFieldProperties.DropDownListFormFieldProperties.ListEntries.Add(new DropDownListEntry("Pear"));
            foreach (IRunContent part in new IRunContent[] { box, new FieldCode(" FORMCHECKBOX "), new ComplexField(ComplexFieldCharacterType.End), list, new FieldCode(" FORMDROPDOWN "), new ComplexField(ComplexFieldCharacterType.End) })
            {
                Run run = new Run();
                run.Add(part);
                paragraph.Add(run);
            }
            document.Body.Add(paragraph);

            string main = SavedMainPart(document);
            ComplexField[] starts = new WordDocument(new MemoryStream(MakePackage(null, main))).GetContentElements().OfType<ComplexField>().Where(f => f.CharacterType == ComplexFieldCharacterType.Start).ToArray();
            Assert.Equal(2, starts.Length);
            Assert.Equal(ExtendedBoolean.Off, starts[0].FormFieldProperties.CheckBoxFormFieldProperties.Checked);
            Assert.Equal(new[] { "Apple", "Pear" }, starts[1].FormFieldProperties.DropDownListFormFieldProperties.ListEntries.Select(e => e.Value));
        }

        // Custom XML insertion and deletion ranges in a paragraph are saved as elements and read back in order.
        [Fact]
        public void SavedCustomXmlRangesReadBack()
        {
            WordDocument document = new WordDocument();
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart { ID = 1, Author = "Ann" });
            paragraph.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart { ID = 2, Author = "Ann" });
            paragraph.Add(new Run("x"));
            paragraph.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd { ID = 2 });
            paragraph.Add(new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd { ID = 1 });
            document.Body.Add(paragraph);

            string main = SavedMainPart(document);
            Paragraph back = new WordDocument(new MemoryStream(MakePackage(null, main))).GetParagraphs()[0];
            Assert.Equal(new[] { typeof(Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart), typeof(Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart), typeof(Run), typeof(Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd), typeof(Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd) }, back.Content.Select(c => c.GetType()));
        }

        [Fact]
        public void SavedHeaderPartIsWellFormed()
        {
            WordDocument document = new WordDocument();
            document.Body.Add(NewParagraph("body"));
            document.Body.Section = new Section();
            document.Body.Section.Header = new Independentsoft.Office.Word.HeaderFooter.Header();
            document.Body.Section.Header.Add(NewParagraph("Top"));

            MemoryStream stream = new MemoryStream();
            document.Save(stream);

            string header;
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                header = new StreamReader(zip.GetEntry(StringHelper.vtr(60783) + StringHelper.vtr(59526) + "1" + StringHelper.vtr(59634)).Open()).ReadToEnd();
            }
            // The part is written without namespace declarations here (they are added through hidden strings), so it is read by its prefixed names.
            System.Xml.XmlDocument part = new System.Xml.XmlDocument();
            part.Load(new System.Xml.XmlTextReader(new StringReader(header)) { Namespaces = false });
            Assert.Equal("w:hdr", part.DocumentElement.Name);
            Assert.Equal(new[] { "w:p" }, part.DocumentElement.ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.Name));
            Assert.Equal("Top", part.DocumentElement.InnerText);
        }

        [Fact]
        public void OrdinaryFootnoteReferenceKeepsItsMarkOnSave()
        {
            WordDocument document = new WordDocument(new MemoryStream(MakePackage("<w:p><w:r><w:footnoteReference w:id=\"1\"/></w:r></w:p>")));
            Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference reference = Assert.IsType<Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference>(document.GetRuns()[0].Content[0]);
            Assert.NotEqual(ExtendedBoolean.True, reference.SuppressReferenceMark);

            string main = SavedMainPart(document);
            Assert.Contains("<w:footnoteReference w:id=\"1\"/>", main);
        }

        [Fact]
        public void SavedVmlShapeKeepsItsHiddenFill()
        {
            string body = "<w:p><w:r><w:pict><v:shape xmlns:v=\"urn:schemas-microsoft-com:vml\" style=\"width:10pt;height:10pt\"><v:fill on=\"f\"/></v:shape></w:pict></w:r></w:p>";
            WordDocument document = new WordDocument(new MemoryStream(MakePackage(body)));

            MemoryStream stream = new MemoryStream();
            document.Save(stream);

            string main;
            using (ZipArchive zip = new ZipArchive(new MemoryStream(stream.ToArray())))
            {
                main = new StreamReader(zip.GetEntry(StringHelper.vtr(2868)).Open()).ReadToEnd();
            }
            Assert.Contains("<v:fill on=\"f\"", main);
        }

        [Fact]
        public void SavedTableKeepsItsTableLook()
        {
            string body = "<w:tbl><w:tblPr><w:tblLook w:val=\"04A0\" w:firstRow=\"1\" w:lastRow=\"0\" w:firstColumn=\"1\" w:lastColumn=\"0\" w:noHBand=\"0\" w:noVBand=\"1\"/></w:tblPr>"
                + "<w:tr><w:tc><w:p><w:r><w:t>A</w:t></w:r></w:p></w:tc></w:tr></w:tbl>";
            WordDocument document = new WordDocument(new MemoryStream(MakePackage(body)));

            string main = SavedMainPart(document);
            TableStyleConditionalFormatting look = Assert.Single(new WordDocument(new MemoryStream(MakePackage(null, main))).GetTables()).TableStyleConditionalFormatting;
            Assert.NotNull(look);
            Assert.Equal((true, false, true, false, false, true), (look.ApplyFirstRow, look.ApplyLastRow, look.ApplyFirstColumn, look.ApplyLastColumn, look.DoNotApplyRowBanding, look.DoNotApplyColumnBanding));
        }

        [Fact]
        public void CellMergeAndSectionCodesAreTheSchemaCodes()
        {
            CellMerge merge = new CellMerge { RemovedVerticalMergeSetting = VerticalMergeRevisionType.VerticallyMergedCell, RevisedVerticalMergeSetting = VerticalMergeRevisionType.VerticallySplitCell };
            Assert.Contains("w:vMerge=\"rest\" w:vMergeOrig=\"cont\"", merge.ToString());
            Assert.Equal("nextColumn", Enumeration.ToString(SectionType.NextColumn));
            Assert.Equal(ScreenSize.Size800x600, Enumeration.LoadScreenSize("800x600"));
            Assert.Equal("bbPlcHdr", Enumeration.ToString(GlossaryDocumentEntryType.StructuredDocumentTagPlaceholderText));
        }

        [Fact]
        public void SavedParagraphBorderKeepsALightThemeTint()
        {
            string body = "<w:p><w:pPr><w:pBdr><w:top w:val=\"single\" w:themeColor=\"accent1\" w:themeTint=\"0a\"/></w:pBdr></w:pPr><w:r><w:t>A</w:t></w:r></w:p>";
            WordDocument document = new WordDocument(new MemoryStream(MakePackage(body)));

            string main = SavedMainPart(document);
            Assert.Contains("w:themeTint=\"0a\"", main);
        }

        [Fact]
        public void SavedBackgroundKeepsALightThemeShadeAndTint()
        {
            WordDocument document = new WordDocument();
            document.Body.Add(NewParagraph("A"));
            document.Background = new Background { Color = "FF0000", ThemeShade = 10, ThemeTint = 5 };

            string main = SavedMainPart(document);
            Background back = new WordDocument(new MemoryStream(MakePackage(null, main))).Background;
            Assert.Equal((10, 5), (back.ThemeShade, back.ThemeTint));
        }

        // A page break with clear, and a plain w:br read back, are saved as w:br attributes and read back.
        [Fact]
        public void SavedBreakKeepsItsTypeAndClear()
        {
            WordDocument document = new WordDocument(new MemoryStream(MakePackage("<w:p><w:r><w:br/><w:br w:type=\"page\" w:clear=\"all\"/></w:r></w:p>")));

            string main = SavedMainPart(document);
            Assert.DoesNotContain("w:type=\"\"", main);
            Break[] breaks = new WordDocument(new MemoryStream(MakePackage(null, main))).GetRuns()[0].Content.OfType<Break>().ToArray();
            Assert.Equal((2, BreakType.Page, BreakClear.All), (breaks.Length, breaks[1].Type, breaks[1].Clear));
        }

        [Fact]
        public void DeletionKeepsItsStructuredDocumentTag()
        {
            Paragraph paragraph = new WordDocument(new MemoryStream(MakePackage("<w:p><w:del w:id=\"1\" w:author=\"Ann\"><w:sdt><w:sdtPr><w:alias w:val=\"Box\"/></w:sdtPr>"
                + "<w:sdtContent><w:r><w:delText>gone</w:delText></w:r></w:sdtContent></w:sdt></w:del></w:p>"))).GetParagraphs()[0];

            DeletedRunContent deleted = Assert.IsType<DeletedRunContent>(Assert.Single(paragraph.Content));
            Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun tag = Assert.IsType<Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun>(Assert.Single(deleted.Content));
            Assert.Equal("Box", tag.Properties.Alias);
            Assert.IsType<Run>(Assert.Single(tag.Content));
        }

        // An anchored drawing (its simplePos and wrap readers name elements by hidden strings, so they are left out): its docPr and frame locks are read (the reader stops), saved and read back.
        [Fact]
        public void AnchorKeepsItsIdNameAndLocking()
        {
            string body = "<w:p><w:r><w:drawing><wp:anchor xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" simplePos=\"0\" relativeHeight=\"1\" behindDoc=\"0\" locked=\"0\" layoutInCell=\"1\" allowOverlap=\"1\">"
                + "<wp:extent cx=\"100\" cy=\"100\"/><wp:docPr id=\"7\" name=\"Picture 7\"/><wp:cNvGraphicFramePr>"
                + "<a:graphicFrameLocks xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" noChangeAspect=\"1\"/></wp:cNvGraphicFramePr></wp:anchor></w:drawing></w:r></w:p>";
            System.Threading.Tasks.Task<WordDocument> open = System.Threading.Tasks.Task.Run(() => new WordDocument(new MemoryStream(MakePackage(body))));
            Assert.True(open.Wait(TimeSpan.FromSeconds(10)));

            string main = SavedMainPart(open.Result);
            Independentsoft.Office.Word.Drawing.Anchor anchor = Assert.Single(new WordDocument(new MemoryStream(MakePackage(null, main))).GetContentElements().OfType<DrawingObject>()).Anchor;
            Assert.Equal(("7", "Picture 7", true), (anchor.ID, anchor.Name, anchor.Locking.DisallowAspectRatioChange));
        }

        [Fact]
        public void SavedVmlShadowKeepsItsId()
        {
            string body = "<w:p><w:r><w:pict><v:shape xmlns:v=\"urn:schemas-microsoft-com:vml\" style=\"width:10pt;height:10pt\"><v:shadow id=\"sh1\" on=\"t\"/></v:shape></w:pict></w:r></w:p>";
            WordDocument document = new WordDocument(new MemoryStream(MakePackage(body)));

            string main = SavedMainPart(document);
            Assert.Contains("<v:shadow id=\"sh1\" on=\"t\"", main);
        }

        [Fact]
        public void OpenReadsParagraphsRunsTablesAndSections()
        {
            string body = "<w:p><w:r><w:rPr><w:b/></w:rPr><w:t>Bold</w:t></w:r><w:r><w:t xml:space=\"preserve\"> plain</w:t></w:r></w:p>"
                + "<w:tbl><w:tr><w:tc><w:p><w:r><w:t>A</w:t></w:r></w:p></w:tc><w:tc><w:p><w:r><w:t>B</w:t></w:r></w:p></w:tc></w:tr></w:tbl>"
                + "<w:p><w:fldSimple w:instr=\" PAGE \"/><w:r><w:drawing><wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"><a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">"
                + "<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:blipFill>"
                + "<a:blip r:embed=\"rId1\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/></pic:blipFill></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r></w:p>"
                + "<w:p><w:pPr><w:sectPr><w:pgSz w:w=\"12240\" w:h=\"15840\"/></w:sectPr></w:pPr><w:r><w:t>after</w:t></w:r></w:p>"
                + "<w:p><w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText xml:space=\"preserve\"> NUMPAGES </w:instrText></w:r><w:r><w:fldChar w:fldCharType=\"end\"/></w:r></w:p>"
                + "<w:sectPr><w:pgSz w:w=\"11906\" w:h=\"16838\"/></w:sectPr>";
            WordDocument document = new WordDocument(new MemoryStream(MakePackage(body)));

            Assert.Equal(6, document.GetParagraphs().Count);
            Assert.Equal(9, document.GetRuns().Count);
            Assert.Equal(ExtendedBoolean.True, document.GetRuns()[0].Bold);
            Assert.Equal(" plain", ((Text)document.GetRuns()[1].Content[0]).Value);
            Table table = Assert.Single(document.GetTables());
            Assert.Single(table.Content);
            Assert.Equal(2, document.GetSections().Count);
            Assert.Equal(11906, document.Body.Section.PageSize.Width);
            Assert.Equal(" PAGE ", Assert.Single(document.GetContentElements().OfType<SimpleField>()).Codes);
            Assert.Equal(new[] { ComplexFieldCharacterType.Start, ComplexFieldCharacterType.End }, document.GetContentElements().OfType<ComplexField>().Select(f => f.CharacterType).ToArray());
            Assert.Equal(" NUMPAGES ", Assert.Single(document.GetContentElements().OfType<FieldCode>()).Value);
            Assert.Equal(5, ((Independentsoft.Office.Drawing.Picture)Assert.Single(document.GetPictures())).GetStream().Length);
        }

        [Fact]
        public void EmbeddedFontsReadAStreamThatGivesFewBytesPerRead()
        {
            byte[] font = Enumerable.Range(0, 1000).Select(i => (byte)(i % 251 + 1)).ToArray();
            Func<Stream>[] loaded =
            {
                () => new Independentsoft.Office.Word.Fonts.EmbeddedFontRegular("a.ttf", new TrickleStream(font)).GetStream(),
                () => new Independentsoft.Office.Word.Fonts.EmbeddedFontBold("a.ttf", new TrickleStream(font)).GetStream(),
                () => new Independentsoft.Office.Word.Fonts.EmbeddedFontItalic("a.ttf", new TrickleStream(font)).GetStream(),
                () => new Independentsoft.Office.Word.Fonts.EmbeddedFontBoldItalic("a.ttf", new TrickleStream(font)).GetStream(),
            };

            foreach (Func<Stream> load in loaded)
            {
                MemoryStream copy = new MemoryStream();
                load().CopyTo(copy);
                Assert.Equal(font, copy.ToArray());
            }
        }

        [Fact]
        public void ReplaceMatchesAcrossRunsAndKeepsTheRest()
        {
            WordDocument document = new WordDocument();
            document.Body.Add(NewParagraph("Sales rose by ten ", "per", "cent, ten times."));
            document.Body.Add(NewParagraph("no match here"));

            document.Replace("ten percent", "twelve percent");

            Assert.Equal("\nSales rose by twelve percent, ten times.\nno match here", document.ToText());
        }

        [Fact]
        public void ReplaceOfEmptyTextEndsAndChangesNothing()
        {
            WordDocument document = new WordDocument();
            document.Body.Add(NewParagraph("Sales rose"));

            System.Threading.Tasks.Task replace = System.Threading.Tasks.Task.Run(() =>
            {
                document.Replace("", "x");
                document.Replace("", new System.Collections.Generic.List<Run> { new Run("x") });
            });

            Assert.True(replace.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("\nSales rose", document.ToText());
        }

        [Fact]
        public void HtmlExportWritesRunsTablesAndPictures()
        {
            WordDocument document = new WordDocument();
            Paragraph paragraph = NewParagraph("plain");
            Run bold = new Run("strong");
            bold.Bold = ExtendedBoolean.True;
            bold.AsciiFont = "Arial";
            bold.FontSize = 24;
            bold.Color = new RunContentColor("FF0000");
            bold.Spacing = 20;
            paragraph.Add(bold);
            Run pictureRun = new Run();
            pictureRun.Add(new DrawingObject(new Independentsoft.Office.Word.Drawing.Inline(new Independentsoft.Office.Drawing.Picture("dot.png", new byte[] { 137, 80, 78, 71 }))));
            paragraph.Add(pictureRun);
            document.Body.Add(paragraph);
            document.Body.Add(NewTable(2, 2));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");

            document.SaveAsHtml(file);

            string html = File.ReadAllText(file);
            File.Delete(file);
            Assert.Equal(1, Count(html, "<table>"));
            Assert.Equal(1, Count(html, "</table>"));
            Assert.Equal(2, Count(html, "<tr>"));
            Assert.Equal(4, Count(html, "<td>"));
            Assert.Contains("display:table-cell; font-family:'Arial'; font-size:12pt; font-weight:bold; color:#FF0000; letter-spacing:1pt; \">strong<", html);
            Assert.Contains("display:table-cell; \">plain<", html);
            string folder = Path.GetFileNameWithoutExtension(file) + StringTable.Get(16568);
            Assert.Contains("<img src=\"" + folder + "/image1.png\"", html);
            Assert.DoesNotContain("\\pict", html);
            Assert.Equal(4, File.ReadAllBytes(Path.Combine(Path.GetTempPath(), folder, "image1.png")).Length);
            Directory.Delete(Path.Combine(Path.GetTempPath(), folder), true);
        }

        [Fact]
        public void RtfExportWritesCellBoundariesRowsAndFields()
        {
            WordDocument document = new WordDocument();
            document.Body.Add(NewTable(2, 3));
            Paragraph paragraph = new Paragraph();
            SimpleField field = new SimpleField("PAGE");
            field.Add(new Run("7"));
            paragraph.Add(field);
            document.Body.Add(paragraph);
            string file = Path.GetTempFileName();

            document.SaveAsRtf(file);

            string rtf = File.ReadAllText(file);
            File.Delete(file);
            Assert.Equal(2, Count(rtf, "\\trowd"));
            Assert.Equal(2, Count(rtf, "\\row"));
            // \cellx is the right edge: without widths each cell adds 1440.
            Assert.Equal(2, Count(rtf, "\\cellx4320"));
            Assert.Contains("{\\field{\\*\\fldinst PAGE}{\\fldrslt { 7}}}", rtf);
        }

        [Fact]
        public void MarkdownWritesHeadingsListsAndTables()
        {
            WordDocument document = new WordDocument();
            NumberingDefinitions numbering = new NumberingDefinitions();
            foreach (NumberingFormat format in new[] { NumberingFormat.Bullet, NumberingFormat.Decimal })
            {
                AbstractNumbering abstractNumbering = new AbstractNumbering();
                abstractNumbering.ID = numbering.AbstractNumberings.Count;
                NumberingLevel level = new NumberingLevel();
                level.Format = format;
                abstractNumbering.Levels.Add(level);
                numbering.AbstractNumberings.Add(abstractNumbering);
                NumberingDefinitionInstance instance = new NumberingDefinitionInstance();
                instance.ID = abstractNumbering.ID + 1;
                instance.AbstractNumberingID = abstractNumbering.ID;
                numbering.Numberings.Add(instance);
            }
            document.NumberingDefinitions = numbering;
            Paragraph heading = NewParagraph("Title");
            heading.StyleName = StringTable.GetString(96698);
            document.Body.Add(heading);
            Paragraph bullet = NewParagraph("one");
            bullet.NumberingReference = new NumberingReference(1, 0);
            document.Body.Add(bullet);
            Paragraph numbered = NewParagraph("two");
            numbered.NumberingReference = new NumberingReference(2, 1);
            numbered.StyleName = heading.StyleName;
            document.Body.Add(numbered);
            document.Body.Add(NewTable(2, 2));

            string[] lines = document.ToMarkdown().Replace("\r", "").Split('\n');

            // Heading1/2 style names are hidden strings: the level comes from which name the style matches.
            Assert.Equal("##" + jv.vtr(32472) + "Title", lines[0]);
            Assert.Equal(jv.vtr(4235) + "one", lines[2]);
            // A numbered paragraph is a list item even with a heading style; each level indents four spaces.
            Assert.Equal("    " + jv.vtr(4232) + "two", lines[3]);
            Assert.Equal("| R0C0 | R0C1 |", lines[4]);
            Assert.Equal("| --- | --- |", lines[5]);
        }

        [Fact]
        public void GlossaryEntryKeepsItsGuid()
        {
            string xml = "<w:glossaryDocument xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:docParts><w:docPartEntry>"
                + "<w:docPartPr><w:name w:val=\"sig\"/><w:guid w:val=\"{0A1B2C3D-0000-0000-0000-000000000001}\"/></w:docPartPr></w:docPartEntry></w:docParts></w:glossaryDocument>";

            GlossaryDocument glossary = new GlossaryDocument(Encoding.UTF8.GetBytes(xml), null);

            Assert.Equal("{0A1B2C3D-0000-0000-0000-000000000001}", Assert.Single(glossary.Entries).ID);
            Assert.Contains("<w:guid w:val=\"{0A1B2C3D-0000-0000-0000-000000000001}\"/></w:docPartPr>", glossary.ToString());
        }

        [Fact]
        public void LowerLimitWithAnEmptyBaseKeepsItsLimit()
        {
            string body = "<w:p><m:oMath xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"><m:limLow><m:e/><m:lim><m:r><m:t>n</m:t></m:r></m:lim></m:limLow>"
                + "<m:r><m:t>x</m:t></m:r></m:oMath></w:p>";

            Independentsoft.Office.Word.Math.OfficeMath math = Assert.Single(new WordDocument(new MemoryStream(MakePackage(body))).GetParagraphs()[0].Content.OfType<Independentsoft.Office.Word.Math.OfficeMath>());

            Assert.Equal(2, math.MathElements.Count);
            Assert.NotNull(Assert.IsType<Independentsoft.Office.Word.Math.LowerLimit>(math.MathElements[0]).Limit);
        }

        [Fact]
        public void PhantomReadsItsBaseAfterItsProperties()
        {
            string body = "<w:p><m:oMath xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"><m:phant><m:phantPr><m:show m:val=\"0\"/></m:phantPr>"
                + "<m:e><m:r><m:t>x</m:t></m:r></m:e></m:phant></m:oMath></w:p>";

            Independentsoft.Office.Word.Math.OfficeMath math = Assert.Single(new WordDocument(new MemoryStream(MakePackage(body))).GetParagraphs()[0].Content.OfType<Independentsoft.Office.Word.Math.OfficeMath>());

            Independentsoft.Office.Word.Math.Phantom phantom = Assert.IsType<Independentsoft.Office.Word.Math.Phantom>(Assert.Single(math.MathElements));
            Assert.Equal(ExtendedBoolean.Off, phantom.Show);
            Assert.NotNull(phantom.Base);
        }

        // The phantom's own markup is put back into an m:oMath here and read again.
        [Fact]
        public void SavedPhantomIsWellFormedAndReadsBack()
        {
            string math = "<w:p><m:oMath xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\">{0}</m:oMath></w:p>";
            string phantom = "<m:phant><m:phantPr><m:show m:val=\"0\"/><m:transp/></m:phantPr><m:e><m:r><m:t>x</m:t></m:r></m:e></m:phant>";

            foreach (string body in new[] { phantom, "<m:phant><m:e><m:r><m:t>x</m:t></m:r></m:e></m:phant>" })
            {
                string saved = Assert.Single(new WordDocument(new MemoryStream(MakePackage(string.Format(math, body)))).GetParagraphs()[0].Content.OfType<Independentsoft.Office.Word.Math.OfficeMath>()).MathElements[0].ToString();

                Independentsoft.Office.Word.Math.Phantom read = Assert.IsType<Independentsoft.Office.Word.Math.Phantom>(Assert.Single(Assert.Single(new WordDocument(new MemoryStream(MakePackage(string.Format(math, saved)))).GetParagraphs()[0].Content.OfType<Independentsoft.Office.Word.Math.OfficeMath>()).MathElements));
                Assert.NotNull(read.Base);
                Assert.Equal(body == phantom ? (ExtendedBoolean.Off, ExtendedBoolean.True) : (ExtendedBoolean.False, ExtendedBoolean.False), (read.Show, read.Transparent));
            }
        }

        [Fact]
        public void ParagraphMarkMoveFromStopsOnItsOwnElement()
        {
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes("<w:rPr xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:moveFrom w:id=\"4\" w:author=\"Ann\"/><w:b/></w:rPr>")));
            reader.XmlReader.Read();

            System.Threading.Tasks.Task<MoveFromParagraph> read = System.Threading.Tasks.Task.Run(() => new MoveFromParagraph(reader));

            Assert.True(read.Wait(TimeSpan.FromSeconds(10)), "reading the move-from mark did not end");
            Assert.Equal(("moveFrom", 4, "Ann"), (reader.XmlReader.LocalName, read.Result.ID, read.Result.Author));
        }

        [Fact]
        public void NumberingLevelReadsItsJustification()
        {
            // The abstractNum reader names its children by hidden strings, so the level is read on its own.
            string xml = "<w:lvl w:ilvl=\"0\" xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:start w:val=\"1\"/><w:lvlText w:val=\"%1.\"/><w:lvlJc w:val=\"center\"/></w:lvl>";

            NumberingLevel level = new NumberingLevel(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))));

            Assert.Equal(HorizontalAlignmentType.Center, level.Justification);
            Assert.Contains("<w:lvlJc w:val=\"center\"/>", level.ToString());
        }

        [Fact]
        public void ParagraphPropertyChangeKeepsItsOldPropertiesAndTheRest()
        {
            string body = "<w:p><w:pPr><w:jc w:val=\"center\"/><w:pPrChange w:id=\"3\" w:author=\"Ann\"><w:pPr><w:jc w:val=\"right\"/></w:pPr></w:pPrChange></w:pPr>"
                + "<w:r><w:t>after</w:t></w:r></w:p><w:p><w:r><w:t>next</w:t></w:r></w:p>";
            System.Threading.Tasks.Task<WordDocument> open = System.Threading.Tasks.Task.Run(() => new WordDocument(new MemoryStream(MakePackage(body))));
            Assert.True(open.Wait(TimeSpan.FromSeconds(10)));

            WordDocument read = new WordDocument(new MemoryStream(MakePackage(null, SavedMainPart(open.Result))));

            Paragraph first = read.GetParagraphs()[0];
            Assert.Equal((2, 2, "Ann", HorizontalAlignmentType.Right), (read.GetParagraphs().Count, read.GetRuns().Count, first.Revision.Author, first.Revision.PreviousParagraphProperties.HorizontalTextAlignment));
        }
    }
}
