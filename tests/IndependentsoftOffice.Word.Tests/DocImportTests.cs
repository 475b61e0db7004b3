using System;
using System.IO;
using System.Linq;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Xunit;

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// .doc import (WordDocument.LoadFromDoc through DocImporter). The test writes a small Word 97 file itself: a
    /// compound file with the WordDocument stream (file information block, 8-bit text, one character-formatting page) and
    /// the table stream (piece table, character bin table). The WordDocument stream's name is a hidden string, so the
    /// file names it through the same stand-in decoder the importer uses. Behind WordDocument()'s evaluation check.
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class DocImportTests
    {
        [Fact]
        public void LoadFromDocReadsParagraphsAndCharacterFormatting()
        {
            string text = "First paragraph\rSecond one\r";
            byte[] word = new byte[4096];
            Put16(word, 0, 0xA5EC);
            Put16(word, 2, 0xC1);
            Put16(word, 10, 0x0200);                 // table stream "1Table"
            Put16(word, 32, 14);                     // 14 16-bit values
            Put16(word, 62, 22);                     // 22 32-bit values from 64
            Put32(word, 64 + 3 * 4, text.Length);    // main text length
            Put16(word, 152, 93);                    // fc/lcb pairs from 154
            Put32(word, 154 + 12 * 8, 32);           // character bin table at 32 in the table stream
            Put32(word, 154 + 12 * 8 + 4, 12);
            Put32(word, 154 + 33 * 8, 0);            // piece table at 0
            Put32(word, 154 + 33 * 8 + 4, 21);
            Encoding.ASCII.GetBytes(text).CopyTo(word, 0x400);
            // Formatting page 3: one run over "Second" (positions 0x410-0x416), bold on.
            Put32(word, 1536, 0x410);
            Put32(word, 1540, 0x416);
            word[1544] = 0xF0;
            word[1536 + 0x1E0] = 3;
            Put16(word, 1536 + 0x1E1, 0x0835);
            word[1536 + 0x1E3] = 1;
            word[1536 + 511] = 1;

            byte[] table = new byte[4096];
            table[0] = 2;                            // the piece table: positions 0, n and one 8-bit piece at 0x400
            Put32(table, 1, 16);
            Put32(table, 5, 0);
            Put32(table, 9, text.Length);
            Put32(table, 15, 0x40000000 | 0x800);
            Put32(table, 32, 0x400);
            Put32(table, 36, 0x400 + text.Length);
            Put32(table, 40, 3);

            byte[] file = CompoundFile(jv.vtr(41254), word, "1Table", table);
            CompoundFileHeader header = new CompoundFileHeader(new BinaryReader(new MemoryStream(file)));
            Assert.Equal(new uint[] { 1, 1, 0 }, new[] { header.FatSectorCount, header.FirstDirectorySector, header.TransactionSignature });
            WordDocument document = new WordDocument();
            document.LoadFromDoc(new MemoryStream(file));

            Assert.Equal(2, document.GetParagraphs().Count);
            Assert.Equal("\nFirst paragraph\nSecond one", document.ToText());
            Run[] runs = document.GetParagraphs()[1].Content.OfType<Run>().ToArray();
            Assert.Equal(2, runs.Length);
            Assert.Equal(ExtendedBoolean.True, runs[0].Bold);
            Assert.NotEqual(ExtendedBoolean.True, runs[1].Bold);
        }

        private static void Put16(byte[] data, int offset, int value)
        {
            BitConverter.GetBytes((ushort)value).CopyTo(data, offset);
        }

        private static void Put32(byte[] data, int offset, int value)
        {
            BitConverter.GetBytes(value).CopyTo(data, offset);
        }

        /// <summary>A version 3 compound file: header, one allocation sector, one directory sector, then two
        /// 4096-byte streams (8 sectors each, so no mini stream).</summary>
        private static byte[] CompoundFile(string name1, byte[] stream1, string name2, byte[] stream2)
        {
            byte[] file = new byte[512 * 19];
            new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.CopyTo(file, 0);
            Put16(file, 24, 0x3E);
            Put16(file, 26, 3);
            Put16(file, 28, 0xFFFE);
            Put16(file, 30, 9);
            Put16(file, 32, 6);
            Put32(file, 44, 1);                      // one allocation sector
            Put32(file, 48, 1);                      // directory in sector 1
            Put32(file, 56, 4096);
            Put32(file, 60, -2);
            Put32(file, 68, -2);
            for (int i = 0; i < 109; i++)
            {
                Put32(file, 76 + i * 4, i == 0 ? 0 : -1);
            }
            for (int i = 0; i < 128; i++)
            {
                int next = i == 0 ? -3 : i == 1 || i == 9 || i == 17 ? -2 : i < 17 ? i + 1 : -1;
                Put32(file, 512 + i * 4, next);
            }
            int directory = 1024;
            Entry(file, directory, "Root Entry", 5, -1, 1, -2);
            Entry(file, directory + 128, name1, 2, 2, -1, 2);
            Entry(file, directory + 256, name2, 2, -1, -1, 10);
            Put32(file, directory + 128 + 120, stream1.Length);
            Put32(file, directory + 256 + 120, stream2.Length);
            Entry(file, directory + 384, "", 0, -1, -1, 0);
            stream1.CopyTo(file, 512 * 3);
            stream2.CopyTo(file, 512 * 11);
            return file;
        }

        private static void Entry(byte[] file, int offset, string name, int type, int right, int child, int start)
        {
            Encoding.Unicode.GetBytes(name).CopyTo(file, offset);
            Put16(file, offset + 64, name.Length == 0 ? 0 : (name.Length + 1) * 2);
            file[offset + 66] = (byte)type;
            file[offset + 67] = 1;
            Put32(file, offset + 68, -1);
            Put32(file, offset + 72, right);
            Put32(file, offset + 76, child);
            Put32(file, offset + 116, start);
        }
    }
}
