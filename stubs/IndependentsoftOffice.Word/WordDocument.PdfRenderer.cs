// Stand-in for the Word PDF layout engine (a renderer, not rebuilt): WordDocument.CloneAndConvert.cs's WritePdf drives a page-layout
// engine whose parts (the state holder bk, the page/writer classes bm/bn/bt and the layout passes bmi..bot) are in no file
// of the repo; the other layout files (WordDocument.14-.20, .22, .23, .Analyze) stay out of the build. This plain stand-in
// lets SaveAsPdf run: it gives one blank page per section with the section's page size, and the document properties.
// bs (the engine's font record) is declared empty: only field types in WordDocument.LoadFromRtf.cs name it.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Independentsoft.Office.Word.Sections;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument
    {
        private class bj
        {
            public Section btj;
        }

        private class bk
        {
            public WordDocument byg;
            public bn byh;
            public bm byi;
            public int byj;
            public double byk = 612;
            public double byl = 792;
            public double bys;
            public double byu;
            public List<bj> byv;
            public int byw;
            public List<int> byx = new List<int>();
            public List<string> bzc = new List<string>();
        }

        private class bm
        {
            public double Width;
            public double Height;

            public bm(double width, double height)
            {
                Width = width;
                Height = height;
            }
        }

        private class bt
        {
        }

        // The engine's font record (WordDocument.23.cs); WordDocument.LoadFromRtf.cs's unused ParserState/ListItemInfo fields name it.
        private class bs
        {
        }

        private class bn
        {
            public bt caf;
            public List<bm> cad = new List<bm>();
            public List<string> cae;
            public string cag;
            public string cah;
            public string cai;
            public string caj;
            public string cak;

            public void cap(Stream stream)
            {
                List<string> objects = new List<string>();
                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < cad.Count; i++)
                {
                    kids.Append(i + 4).Append(" 0 R ");
                }
                objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
                objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + cad.Count + " >>");
                objects.Add("<< /Title " + Literal(cag) + " /Author " + Literal(cah) + " /Subject " + Literal(cai) + " /Keywords " + Literal(caj) + " /Producer " + Literal(cak) + " >>");
                foreach (bm page in cad)
                {
                    objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + page.Width.ToString(CultureInfo.InvariantCulture) + " " + page.Height.ToString(CultureInfo.InvariantCulture) + "] >>");
                }
                MemoryStream output = new MemoryStream();
                List<long> offsets = new List<long>();
                Write(output, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(output.Length);
                    Write(output, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = output.Length;
                StringBuilder table = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    table.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }
                table.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info 3 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Write(output, table.ToString());
                output.WriteTo(stream);
            }

            private static string Literal(string value)
            {
                return "(" + (value ?? "").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
            }

            private static void Write(Stream stream, string text)
            {
                byte[] bytes = Encoding.GetEncoding(1252).GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        // The sections in document order: each paragraph's section properties, then the body's last section.
        private List<bj> bmi()
        {
            List<bj> sections = new List<bj>();
            List<Section> list = new List<Section>(GetSections());
            if (Body != null && Body.Section != null)
            {
                // GetSections lists the body's section first; it is the last one in document order.
                list.RemoveAt(0);
                list.Add(Body.Section);
            }
            foreach (Section section in list)
            {
                bj item = new bj();
                item.btj = section;
                sections.Add(item);
            }
            if (sections.Count == 0)
            {
                sections.Add(new bj());
            }
            return sections;
        }

        // Applies the current section's page size (twips) to the converter.
        private void bmm(bk converter)
        {
            Section section = converter.byv[converter.byw].btj;
            if (section != null && section.PageSize != null && section.PageSize.Width > 0 && section.PageSize.Height > 0)
            {
                converter.byk = section.PageSize.Width / 20d;
                converter.byl = section.PageSize.Height / 20d;
            }
        }

        // Starts a new page with the current section's layout.
        private void bmn(bk converter)
        {
            bmm(converter);
            converter.byi = new bm(converter.byk, converter.byl);
            converter.byh.cad.Add(converter.byi);
            converter.byj = converter.byh.cad.Count - 1;
            converter.byx.Add(converter.byj);
            converter.byu = converter.bys;
        }

        private void boe(bk converter, Paragraph paragraph)
        {
        }

        private void bot(bk converter, Independentsoft.Office.Word.Tables.Table table, int depth)
        {
        }

        private void bne(bk converter)
        {
        }

        private void bnd(bk converter)
        {
        }

        private void bmv(bk converter)
        {
        }

        private void bmx(bk converter)
        {
        }
    }
}
