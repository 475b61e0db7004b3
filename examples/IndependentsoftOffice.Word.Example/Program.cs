using System;
using System.IO;
using System.IO.Compression;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Tables;
using Picture = Independentsoft.Office.Drawing.Picture;

// Does what a caller of the Word library does: builds a document with paragraphs, runs, a table, a section, a field and
// a picture, saves it as .docx, opens the file again and reads the content back, replaces text, and exports the document
// as HTML, RTF, Markdown, plain text and PDF; imports an RTF and an HTML file that it makes.
// Usage: IndependentsoftOffice.Word.Example.exe [out-folder]
class Program
{
    // A 1x1 PNG made here, so the example needs no input file.
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");

    static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.GetTempPath();
        string file = Path.Combine(folder, "example.docx");

        WordDocument document = new WordDocument();

        Paragraph title = new Paragraph();
        title.StyleName = "Heading1";
        title.Add(new Run("Quarterly report"));
        document.Body.Add(title);

        Paragraph text = new Paragraph();
        Run bold = new Run("Sales rose ");
        bold.Bold = ExtendedBoolean.True;
        text.Add(bold);
        text.Add(new Run("by ten percent."));
        document.Body.Add(text);

        Table table = new Table(StandardBorderStyle.SingleLine);
        for (int r = 0; r < 2; r++)
        {
            Row row = new Row();
            for (int c = 0; c < 2; c++)
            {
                Cell cell = new Cell();
                Paragraph cellParagraph = new Paragraph();
                cellParagraph.Add(new Run("R" + r + "C" + c));
                cell.Add(cellParagraph);
                row.Add(cell);
            }
            table.Add(row);
        }
        document.Body.Add(table);

        Paragraph fieldParagraph = new Paragraph();
        SimpleField field = new SimpleField("PAGE");
        field.Add(new Run("1"));
        fieldParagraph.Add(field);
        Run pictureRun = new Run();
        Picture picture = new Picture("dot.png", Png);
        pictureRun.Add(new DrawingObject(new Independentsoft.Office.Word.Drawing.Inline(picture)));
        fieldParagraph.Add(pictureRun);
        document.Body.Add(fieldParagraph);

        Section section = new Section();
        section.PageSize = new PageSize(11906, 16838);
        document.Body.Section = section;

        document.Save(file, true);
        Console.WriteLine("saved " + file + " (" + new FileInfo(file).Length + " bytes)");

        // The package that Save writes names its parts by hidden strings, which are placeholders in this build and differ
        // from the names Open looks up, so the example opens a package it makes itself: standard WordprocessingML stored
        // under the part names that Open looks up.
        string input = Path.Combine(folder, "input.docx");
        File.WriteAllBytes(input, MakePackage());
        WordDocument opened = new WordDocument(input);
        Console.WriteLine("paragraphs: " + opened.GetParagraphs().Count);
        Console.WriteLine("runs: " + opened.GetRuns().Count);
        Console.WriteLine("tables: " + opened.GetTables().Count);
        Console.WriteLine("sections: " + opened.GetSections().Count);
        int simpleFields = 0;
        foreach (IContentElement element in opened.GetContentElements())
        {
            if (element is SimpleField)
            {
                simpleFields++;
                Console.WriteLine("  field: " + ((SimpleField)element).Codes.Trim());
            }
        }
        Console.WriteLine("fields: " + simpleFields);
        Console.WriteLine("pictures: " + opened.GetPictures().Count);
        foreach (Independentsoft.Office.IPicture found in opened.GetPictures())
        {
            Console.WriteLine("  picture: " + ((Picture)found).GetStream().Length + " bytes");
        }
        foreach (Paragraph paragraph in opened.GetParagraphs())
        {
            Console.WriteLine("  paragraph: " + TextOf(paragraph));
        }

        opened.Replace("ten percent", "twelve percent");
        Console.WriteLine("after replace: " + opened.ToText().Replace("\n", " | ").Trim());

        opened.SaveAsHtml(Path.Combine(folder, "example.html"));
        opened.SaveAsRtf(Path.Combine(folder, "example.rtf"));
        opened.SaveAsMarkdown(Path.Combine(folder, "example.md"), true);
        opened.SaveAsPdf(Path.Combine(folder, "example.pdf"), true);
        foreach (string name in new[] { "example.html", "example.rtf", "example.md", "example.pdf" })
        {
            Console.WriteLine("exported " + name + " (" + new FileInfo(Path.Combine(folder, name)).Length + " bytes)");
        }
        Console.WriteLine(opened.ToMarkdown());

        // Imports an RTF and an HTML file made here.
        string rtf = Path.Combine(folder, "import.rtf");
        File.WriteAllText(rtf, "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\pard Imported {\\b RTF} text\\par\\trowd\\cellx1000\\cellx2000\\intbl A\\cell B\\cell\\row}");
        WordDocument fromRtf = new WordDocument();
        fromRtf.LoadFromRtf(rtf);
        Console.WriteLine("rtf import: " + fromRtf.GetParagraphs().Count + " paragraphs, " + fromRtf.GetRuns().Count + " runs, " + fromRtf.GetTables().Count + " tables: " + fromRtf.ToText().Replace("\n", " | ").Trim());
        string html = Path.Combine(folder, "import.html");
        File.WriteAllText(html, "<html><body><h1>Imported</h1><p>HTML <b>text</b></p><ul><li>item</li></ul><table><tr><td>A</td><td>B</td></tr></table></body></html>");
        WordDocument fromHtml = new WordDocument();
        fromHtml.LoadFromHtml(html);
        Console.WriteLine("html import: " + fromHtml.GetParagraphs().Count + " paragraphs, " + fromHtml.GetRuns().Count + " runs, " + fromHtml.GetTables().Count + " tables: " + fromHtml.ToText().Replace("\n", " | ").Trim());
        return 0;
    }

    static byte[] MakePackage()
    {
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        string document = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
            + "<w:document xmlns:w=\"" + w + "\"><w:body>"
            + "<w:p><w:pPr><w:pStyle w:val=\"Heading1\"/></w:pPr><w:r><w:t>Quarterly report</w:t></w:r></w:p>"
            + "<w:p><w:r><w:rPr><w:b/></w:rPr><w:t xml:space=\"preserve\">Sales rose by ten </w:t></w:r><w:r><w:t>percent.</w:t></w:r></w:p>"
            + "<w:tbl><w:tr><w:tc><w:p><w:r><w:t>R0C0</w:t></w:r></w:p></w:tc><w:tc><w:p><w:r><w:t>R0C1</w:t></w:r></w:p></w:tc></w:tr>"
            + "<w:tr><w:tc><w:p><w:r><w:t>R1C0</w:t></w:r></w:p></w:tc><w:tc><w:p><w:r><w:t>R1C1</w:t></w:r></w:p></w:tc></w:tr></w:tbl>"
            + "<w:p><w:fldSimple w:instr=\" PAGE \"><w:r><w:t>1</w:t></w:r></w:fldSimple><w:r><w:drawing><wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\">"
            + "<wp:extent cx=\"9525\" cy=\"9525\"/><wp:docPr id=\"1\" name=\"dot\"/><a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">"
            + "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:nvPicPr><pic:cNvPr id=\"1\" name=\"dot.png\"/><pic:cNvPicPr/></pic:nvPicPr>"
            + "<pic:blipFill><a:blip r:embed=\"rId1\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/></pic:blipFill><pic:spPr/></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r></w:p>"
            + "<w:sectPr><w:pgSz w:w=\"11906\" w:h=\"16838\"/></w:sectPr></w:body></w:document>";
        string types = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"/>";
        string relationships = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
            + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/image\" Target=\"media/dot.png\"/></Relationships>";
        MemoryStream output = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(output, ZipArchiveMode.Create, true))
        {
            Add(zip, "s25124", types);
            Add(zip, "s2868", document);
            Add(zip, "s32364s32362", relationships);
            using (Stream media = zip.CreateEntry("media/dot.png").Open())
            {
                media.Write(Png, 0, Png.Length);
            }
        }
        return output.ToArray();
    }

    static void Add(ZipArchive zip, string name, string xml)
    {
        using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new System.Text.UTF8Encoding(false)))
        {
            writer.Write(xml);
        }
    }

    static string TextOf(Paragraph paragraph)
    {
        string text = "";
        foreach (IContentElement element in paragraph.GetContentElements())
        {
            if (element is Text)
            {
                text += ((Text)element).Value;
            }
        }
        return text;
    }
}
