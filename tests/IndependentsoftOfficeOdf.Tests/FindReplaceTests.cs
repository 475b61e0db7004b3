using System.Linq;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class FindReplaceTests
    {
        [Fact]
        public void ReplaceChangesEveryMatchInBodyListsTablesAndSections()
        {
            TextDocument document = TextDocumentTests.Sample();

            Assert.Equal(2, document.Find("a1").Count + document.Find("alpha").Count);
            int replaced = document.Replace("a", "A");

            Assert.Equal(7, replaced);
            Assert.Equal(new[] { "First pArAgrAph", "AlphA", "betA", "A1", "b1", "In the section" },
                document.GetParagraphs().Select(p => TextDocumentTests.TextOf(p.Content)).ToArray());
            Assert.Empty(document.Find("alpha"));
        }
    }
}
