using System.IO;
using System.Linq;
using System.Xml.Linq;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class TextDocumentTests
    {
        // Starts behind the licence check: the internal constructor that embedded documents use.
        internal static TextDocument NewDocument()
        {
            return new TextDocument("", new FileTable());
        }

        internal static string TextOf(System.Collections.Generic.IList<IParagraphContent> content)
        {
            return string.Concat(content.OfType<Text>().Select(t => t.Value));
        }

        internal static TextDocument Sample()
        {
            TextDocument document = NewDocument();

            Heading heading = new Heading();
            heading.Level = 1;
            heading.Add("Report");
            document.Body.Add(heading);

            Paragraph paragraph = new Paragraph();
            paragraph.Add("First paragraph");
            document.Body.Add(paragraph);

            List list = new List();
            foreach (string text in new[] { "alpha", "beta" })
            {
                ListItem item = new ListItem();
                Paragraph itemParagraph = new Paragraph();
                itemParagraph.Add(text);
                item.Add(itemParagraph);
                list.Add(item);
            }
            document.Body.Add(list);

            Table table = new Table();
            Row row = new Row();
            foreach (string text in new[] { "a1", "b1" })
            {
                Cell cell = new Cell();
                Paragraph cellParagraph = new Paragraph();
                cellParagraph.Add(text);
                cell.Content.Add(cellParagraph);
                row.Cells.Add(cell);
            }
            table.Rows.Add(row);
            document.Body.Add(table);

            Section section = new Section();
            section.Name = "Appendix";
            Paragraph sectionParagraph = new Paragraph();
            sectionParagraph.Add("In the section");
            section.Add(sectionParagraph);
            document.Body.Add(section);

            return document;
        }

        [Fact]
        public void SavedDocumentOpensWithTheSameContent()
        {
            TextDocument document = Sample();
            byte[] saved = document.GetBytes();

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(saved));

            Assert.Equal(5, reopened.Body.Content.Count);
            Assert.Equal("Report", TextOf(reopened.GetHeadings().Single().Content));
            Assert.Equal(new[] { "First paragraph", "alpha", "beta", "a1", "b1", "In the section" },
                reopened.GetParagraphs().Select(p => TextOf(p.Content)).ToArray());
        }

        [Fact]
        public void HeaderRowTextIsListedAndExportedAfterReopen()
        {
            TextDocument document = NewDocument();
            Table table = new Table();
            foreach (string text in new[] { "Name", "Ada" })
            {
                Row row = new Row();
                Cell cell = new Cell();
                Paragraph paragraph = new Paragraph();
                paragraph.Add(text);
                cell.Content.Add(paragraph);
                row.Cells.Add(cell);
                (text == "Name" ? table.HeaderRows : table.Rows).Add(row);
            }
            document.Body.Add(table);

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));

            Assert.Equal(new[] { "Name", "Ada" }, reopened.GetParagraphs().Select(p => TextOf(p.Content)).ToArray());
            Assert.Contains("Name", reopened.ToText());
        }

        [Fact]
        public void BodyFlagsSurviveSaveAndReopen()
        {
            TextDocument document = Sample();
            document.Body.Global = true;
            document.Body.UseSoftPageBreaks = true;

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));

            Assert.True(reopened.Body.Global);
            Assert.True(reopened.Body.UseSoftPageBreaks);
        }

        [Fact]
        public void SavedContentPartHoldsTheBlocksInsideOfficeText()
        {
            XNamespace office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            XElement body = XDocument.Parse(Sample().content.ToString()).Root.Element(office + "body");

            XElement text = body.Elements().Single();
            Assert.Equal(office + "text", text.Name);
            Assert.Equal(5, text.Elements().Count());
        }

        [Fact]
        public void TwoPicturesWithOneFileNameKeepTheirOwnBytes()
        {
            TextDocument document = NewDocument();
            foreach (byte value in new byte[] { 1, 2 })
            {
                Independentsoft.Office.Odf.Drawing.Frame frame = new Independentsoft.Office.Odf.Drawing.Frame();
                frame.Add(new Independentsoft.Office.Odf.Drawing.Image("logo.png", new[] { value, value }));
                Paragraph paragraph = new Paragraph();
                paragraph.Add(frame);
                document.Body.Add(paragraph);
            }

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));

            Assert.Equal(new byte[] { 1, 2 }, reopened.GetContentElements().OfType<Independentsoft.Office.Odf.Drawing.Image>().Select(i => i.GetBuffer()[0]).ToArray());
        }

        [Fact]
        public void ChangedAnnotationDateIsSaved()
        {
            TextDocument document = NewDocument();
            Annotation annotation = new Annotation();
            annotation.CreationDate = new System.DateTime(2020, 1, 2);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(annotation);
            document.Body.Add(paragraph);

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));
            reopened.GetParagraphs()[0].Content.OfType<Annotation>().Single().CreationDate = new System.DateTime(2021, 3, 4);

            TextDocument saved = NewDocument();
            saved.Open(new MemoryStream(reopened.GetBytes()));
            Assert.Equal(new System.DateTime(2021, 3, 4), saved.GetParagraphs()[0].Content.OfType<Annotation>().Single().CreationDate);
        }

        [Fact]
        public void PicaMarginIsReadAsPicasAndWrittenBack()
        {
            string xml = "<style:paragraph-properties xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" fo:margin-left=\"2pc\"/>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));

            Independentsoft.Office.Odf.Styles.ParagraphProperties properties = new Independentsoft.Office.Odf.Styles.ParagraphProperties(reader);

            Assert.Equal(24, OdfHtmlUtil.SizeToPoints(properties.LeftMargin));
            Assert.Contains(" fo:margin-left=\"2pc\"", properties.ToString());
        }

        [Fact]
        public void TabStopWithOnlyAPositionIsWrittenWithOnlyItsPosition()
        {
            string xml = "<style:paragraph-properties xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\">"
                + "<style:tab-stops><style:tab-stop style:position=\"2cm\"/></style:tab-stops></style:paragraph-properties>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));

            string written = new Independentsoft.Office.Odf.Styles.ParagraphProperties(reader).ToString();

            Assert.Contains("<style:tab-stop style:position=\"2cm\"/>", written);
        }

        [Fact]
        public void CurrencyVariableKeepsItsAmountAndCodeOnSave()
        {
            string xml = "<text:variable-set xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\""
                + " text:name=\"total\" office:value-type=\"currency\" office:value=\"12.5\" office:currency=\"EUR\">12.50 EUR</text:variable-set>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
            reader.XmlReader.MoveToContent();

            string written = new Independentsoft.Office.Odf.Fields.SimpleVariableSetField(reader).ToString();

            Assert.Contains(" office:value=\"12.5\"", written);
            Assert.Contains(" office:currency=\"EUR\"", written);
        }

        [Fact]
        public void UserDefinedMetadataKeepsItsNameTypeAndValueAfterReopen()
        {
            TextDocument document = Sample();
            document.UserDefinedMetadataElements.Add(new UserDefinedMetadataElement { Name = "Client", Type = UserDefinedMetadataElementType.Float, Value = "2.5" });

            TextDocument reopened = NewDocument();
            reopened.Open(new MemoryStream(document.GetBytes()));

            UserDefinedMetadataElement element = reopened.UserDefinedMetadataElements.Single();
            Assert.Equal(new[] { "Client", "Float", "2.5" }, new[] { element.Name, element.Type.ToString(), element.Value });
        }

        [Fact]
        public void IndexEntrySpanKeepsItsTextOnSave()
        {
            string xml = "<text:table-of-content-entry-template xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" text:outline-level=\"1\">"
                + "<text:index-entry-span>, </text:index-entry-span><text:index-entry-page-number/></text:table-of-content-entry-template>";
            InternalXmlReader reader = new InternalXmlReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));

            string written = null;

            // Read on a worker: a reader that misses the span's end spins past the end of the input.
            Assert.True(System.Threading.Tasks.Task.Run(() => written = new TableOfContentsEntryTemplate(reader).ToString()).Wait(20000));
            Assert.Contains("<text:index-entry-span>, </text:index-entry-span><text:index-entry-page-number/>", written);
        }
    }
}
