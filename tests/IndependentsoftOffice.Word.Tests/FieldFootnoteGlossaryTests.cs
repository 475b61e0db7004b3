using System.Text;
using System.Threading.Tasks;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.Math;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// Field codes, footnotes and glossary parts read back what the library writes. Like WordTests, these run behind
    /// the evaluation check (LicensedJobs).
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class FieldFootnoteGlossaryTests
    {
        [Fact]
        public void TableOfContentsReadsItsFormatSwitch()
        {
            TableOfContents read = (TableOfContents)Field.Parse("TOC \\o \"1-3\" \\* FirstCap");
            TableOfContents written = (TableOfContents)Field.Parse(new TableOfContents { IsCaps = true }.ToString());

            Assert.True(read.IsFirstCap);
            Assert.True(written.IsCaps);
        }

        [Fact]
        public void FootnoteKeepsItsIdTypeAndRangeMarksWhenReadBack()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Run("note"));
            Footnote footnote = new Footnote(3, FootnoteEndnoteType.Normal);
            footnote.Add(paragraph);
            footnote.Add(new CustomXmlDeletionEnd { ID = 5 });
            DocumentFootnotes notes = new DocumentFootnotes();
            notes.Footnotes.Add(footnote);

            Footnote read = new DocumentFootnotes(Encoding.UTF8.GetBytes(notes.ToString())).Footnotes[0];

            Assert.Equal((3L, FootnoteEndnoteType.Normal, 2), (read.ID, read.Type, read.Content.Count));
            Assert.IsType<CustomXmlDeletionEnd>(read.Content[1]);
        }

        [Fact]
        public void GlossaryKeepsItsEntriesBodyAndMathWhenReadBack()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Run("signature"));
            GlossaryDocumentEntry entry = new GlossaryDocumentEntry { Name = "sig", Body = new GlossaryDocumentEntryBody() };
            entry.Body.Add(paragraph);
            entry.Body.Add(new MathParagraph());
            GlossaryDocument glossary = new GlossaryDocument();
            glossary.Entries.Add(entry);
            byte[] xml = Encoding.UTF8.GetBytes(glossary.ToString());

            Task<GlossaryDocument> reading = Task.Run(() => new GlossaryDocument(xml, null));

            Assert.True(reading.Wait(10000), "reading the glossary did not end");
            GlossaryDocumentEntry read = Assert.Single(reading.Result.Entries);
            Assert.Equal("sig", read.Name);
            Assert.Equal(2, read.Body.Content.Count);
            Assert.IsType<Paragraph>(read.Body.Content[0]);
            Assert.IsType<MathParagraph>(read.Body.Content[1]);
        }
    }
}
