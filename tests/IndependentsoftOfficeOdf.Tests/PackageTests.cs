using System;
using System.IO;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class PackageTests
    {
        [Fact]
        public void MimetypeIsTheFirstEntryAndStoredUncompressed()
        {
            byte[] package = SpreadsheetTests.NewSpreadsheet().GetBytes();

            // Local file header: signature, compression method at offset 8, name at offset 30.
            Assert.Equal(0x04034b50, BitConverter.ToInt32(package, 0));
            Assert.Equal(0, BitConverter.ToInt16(package, 8));
            Assert.Equal("mimetype", Encoding.ASCII.GetString(package, 30, 8));
            Assert.Equal("application/vnd.oasis.opendocument.spreadsheet", Encoding.ASCII.GetString(package, 38, 46));
        }

        [Fact]
        public void GetStreamReturnsThePackageReadableFromItsStart()
        {
            TextDocument reopened = TextDocumentTests.NewDocument();
            reopened.Open(TextDocumentTests.Sample().GetStream());
            Assert.Equal(6, reopened.GetParagraphs().Count);

            foreach (Document document in new Document[] { SpreadsheetTests.NewSpreadsheet(), ChartTests.BarChart() })
            {
                Stream stream = document.GetStream();
                Assert.Equal((int)'P', stream.ReadByte());
                Assert.Equal((int)'K', stream.ReadByte());
            }
        }

        [Fact]
        public void OpeningSomethingThatIsNotAPackageIsAFormatError()
        {
            Spreadsheet spreadsheet = SpreadsheetTests.NewSpreadsheet();

            Assert.Throws<FileFormatException>(() => spreadsheet.Open(new MemoryStream(Encoding.ASCII.GetBytes("not a package at all"))));
        }
    }
}
