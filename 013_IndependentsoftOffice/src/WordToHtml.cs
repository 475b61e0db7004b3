/*
 * Converts a loaded Word document into one HTML page and a sibling folder of extracted images.
 * Convert stores the document and the output folder in static fields and writes the page head. It
 * then walks the body's block elements, sending paragraphs to ConvertParagraph and tables to
 * ConvertTable. Paragraphs hand each run to ConvertRun, and tables call back into ConvertParagraph
 * and into themselves for cell content. ConvertParagraph and ConvertRun read style definitions
 * from the static document field, and ConvertRun saves images into the static folder, so Convert
 * must set both before they run.
 */
using System;
using System.Collections.Generic;

using System.IO;

using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Vml;
using Independentsoft.Office.Drawing;
using HorizontalAlignmentType = Independentsoft.Office.Word.HorizontalAlignmentType;

using Independentsoft.Office.Word.Fields;

internal class WordToHtml {
    /// <summary>
    /// Set by Convert and read by ConvertParagraph and ConvertRun to resolve style IDs into run
    /// properties.
    /// </summary>
    static Independentsoft.Office.Word.WordDocument document;
    /// <summary>
    /// Absolute folder where ConvertRun saves pictures and VML images, joined with a backslash
    /// separator.
    /// </summary>
    static string filesDirectoryPath = "";
    /// <summary>
    /// The folder name alone, used to build relative image URLs with a forward slash, so the page
    /// finds its images when it sits beside the folder.
    /// </summary>
    static string filesDirectoryName = "";
    /// <summary>
    /// True while an &lt;OL&gt; has been written and not yet closed. A numbered paragraph opens it
    /// and the next unnumbered paragraph closes it, whether in the body or in a table cell.
    /// </summary>
    static bool inList = false;

    /// <summary>
    /// Builds the whole page as one string and writes it to fileName, replacing any existing file.
    /// For an output of C:\out\doc.html the images go to C:\out\doc.html_files and are referenced
    /// as doc.html_files/name.
    /// </summary>
    internal static void Convert(WordDocument source, String fileName)
    {
        document = source;
        FileInfo file = new FileInfo(fileName);

        filesDirectoryName = file.Name + "_files";
        string directoryPath = file.Directory.FullName + "\\" + filesDirectoryName;
        filesDirectoryPath = directoryPath;

        // Images are saved here while runs are converted, so the folder must exist before the body
        // is walked.
        DirectoryInfo directory = new DirectoryInfo(filesDirectoryPath);

        if (!directory.Exists)
        {
            directory.Create();
        }

        // The MsoNormal rule gives every emitted paragraph a 10pt bottom margin and zero other
        // margins.
        String s = "<HTML><HEAD><META http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><style type=\"text/css\">P.MsoNormal {margin-top:0in;margin-right:0in;margin-bottom:10.0pt;margin-left:0in;}</style>";

        // The background color text is placed after a # exactly as the library renders it, with no
        // length check.
        if (document.Background != null && document.Background.Color != null)
        {
            s = s + "<style type=\"text/css\">html{background:#" + document.Background.Color + "}</style></HEAD><BODY>";
        }
        else
        {
            s += "<style type=\"text/css\">html{background:white}</style></HEAD><BODY>";
        }

        // Only paragraphs and tables are rendered; other block elements are skipped.
        foreach (IBlockElement element in WordDocument.GetBlockElements(document.Body.Content))
        {
            if (element is Paragraph)
            {
                Paragraph paragraph = (Paragraph)element;

                // A numbered paragraph opens a list only when none is open, so consecutive
                // numbered paragraphs share one <OL>. Each of them becomes an <li> inside its <P>
                // in ConvertParagraph.
                if (paragraph.NumberingReference != null && !inList)
                {
                    inList = true;
                    s += "<OL>";
                }

                if (paragraph.NumberingReference == null && inList)
                {
                    inList = false;
                    s += "</OL>";
                }

                s += ConvertParagraph(paragraph);
            }
            else if (element is Table)
            {
                Table table = (Table)element;
                s += ConvertTable(table);
            }
        }

        s += "</BODY></HTML>";

        // File.CreateText writes UTF-8, which matches the charset declared in the META tag.
        StreamWriter writer = File.CreateText(fileName);
        writer.Write(s);
        writer.Close();
    }


    /// <summary>
    /// Renders one paragraph as a &lt;P&gt;. Its alignment comes from the paragraph and its base
    /// run formatting from its paragraph style. Runs, hyperlinks, bookmarks and embedded tables are
    /// then appended in order.
    /// </summary>
    static string ConvertParagraph(Paragraph paragraph)
    {
        string s = "<P class=MsoNormal";
        RunProperties styleProperties = null;

        if (paragraph.StyleName != null)
        {
            // The loop does not stop at the first match, so if several styles share the ID, the
            // last one's run properties win. No match leaves styleProperties null, which
            // ConvertRun treats as no base formatting.
            for (int i = 0; i < document.StyleDefinitions.Styles.Count; i++)
            {
                if (document.StyleDefinitions.Styles[i].ID == paragraph.StyleName)
                {
                    styleProperties = document.StyleDefinitions.Styles[i].RunProperties;
                }
            }
        }

        // Alignments other than left, right and center, such as justified, add no align attribute.
        if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Left)
        {
            s += " align=left";
        }
        if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Right)
        {
            s += " align=right";
        }
        if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Center)
        {
            s += " align=center";
        }
        s += ">";

        string content = "";

        foreach (IParagraphContent paragraphContent in paragraph.Content)
        {
            if (paragraphContent is Run)
            {
                Run run = (Run)paragraphContent;
                content += ConvertRun(run, styleProperties, paragraph);
            }
            else if (paragraphContent is Hyperlink)
            {
                Hyperlink hyperlink = (Hyperlink)paragraphContent;

                string linkText = "";

                // Only runs inside the hyperlink become link text, and they inherit the same
                // paragraph style properties as plain runs.
                foreach (IParagraphContent linkContent in hyperlink.Content)
                {
                    if (linkContent is Run)
                    {
                        Run linkRun = (Run)linkContent;
                        linkText += ConvertRun(linkRun, styleProperties, paragraph);
                    }
                }

                string target = hyperlink.Target;

                // An internal anchor replaces the external target. This produces a fragment link
                // such as #section1, which points at a bookmark's <A name>.
                if (hyperlink.Anchor != null)
                {
                    target = "#" + hyperlink.Anchor;
                }

                // The link text is already HTML from ConvertRun and is not encoded again; only the
                // target is encoded.
                content = content + "<A class=\"MsoHyperlink\" href=\"" + System.Net.WebUtility.HtmlEncode(target) + "\"" + ">" + linkText + "</A>";
            }
            else if (paragraphContent is BookmarkStart)
            {
                BookmarkStart bookmark = (BookmarkStart)paragraphContent;
                // Bookmark starts become empty named anchors, so that anchor hyperlinks elsewhere
                // can jump to them.
                content = content + "<A name=\"" + bookmark.Name + "\"></A>";
            }
            else if (paragraphContent is Table)
            {
                Table table = (Table)paragraphContent;
                content += ConvertTable(table);
            }
        }

        // A paragraph with no visible HTML becomes a fixed placeholder holding a non-breaking
        // space, which drops its alignment and any list-item wrapping. ConvertTable looks for this
        // exact string at the end of a cell.
        if (content.Trim().Length == 0)
        {
            return "<P>&nbsp;</P>";
        }
        else
        {
            // Inside an open list the content is wrapped in <li> within the <P>.
            s += paragraph.NumberingReference != null ? "<li>" + content + "</li>" : content;
        }

        s += "</P>";

        return s;
    }

    /// <summary>
    /// Renders one run. It gathers formatting from the paragraph style properties, then from the
    /// run's own style, then from direct run settings. It converts the run's content to HTML and
    /// wraps it in &lt;b&gt; and a styled &lt;span&gt; as needed.
    /// </summary>
    static string ConvertRun(Run run, RunProperties properties, Paragraph paragraph)
    {
        string s = "";

        int fontSize = 0;
        string fontName = null;
        bool bold = false;
        string color = null;

        if (properties != null)
        {
            // For the font name the ASCII font is preferred, then the high-ANSI font, then the
            // complex-script font.
            fontSize = properties.FontSize;
            if (properties.Fonts != null && properties.Fonts.AsciiFont != null)
            {
                fontName = properties.Fonts.AsciiFont;
            }
            else if (properties.Fonts != null && properties.Fonts.HighAnsiFont != null)
            {
                fontName = properties.Fonts.HighAnsiFont;
            }
            else if (properties.Fonts != null && properties.Fonts.ComplexScriptFont != null)
            {
                fontName = properties.Fonts.ComplexScriptFont;
            }

            if (properties.Bold == ExtendedBoolean.True)
            {
                bold = true;
            }

            if (properties.Color != null && properties.Color.Color != null)
            {
                color = properties.Color.Color.ToString();
            }
        }

        // The run style overrides the paragraph style field by field: size only when positive,
        // font only when one of the three font names is set, bold only toward true, and color only
        // when present. A run style therefore cannot switch off bold that the paragraph style
        // turned on.
        if (run.StyleName != null)
        {
            for (int i = 0; i < document.StyleDefinitions.Styles.Count; i++)
            {
                if (document.StyleDefinitions.Styles[i].ID == run.StyleName && document.StyleDefinitions.Styles[i].RunProperties != null)
                {
                    if (document.StyleDefinitions.Styles[i].RunProperties.FontSize > 0)
                    {
                        fontSize = document.StyleDefinitions.Styles[i].RunProperties.FontSize;
                    }

                    if (document.StyleDefinitions.Styles[i].RunProperties.Fonts != null && document.StyleDefinitions.Styles[i].RunProperties.Fonts.AsciiFont != null)
                    {
                        fontName = document.StyleDefinitions.Styles[i].RunProperties.Fonts.AsciiFont;
                    }
                    else if (document.StyleDefinitions.Styles[i].RunProperties.Fonts != null && document.StyleDefinitions.Styles[i].RunProperties.Fonts.HighAnsiFont != null)
                    {
                        fontName = document.StyleDefinitions.Styles[i].RunProperties.Fonts.HighAnsiFont;
                    }
                    else if (document.StyleDefinitions.Styles[i].RunProperties.Fonts != null && document.StyleDefinitions.Styles[i].RunProperties.Fonts.ComplexScriptFont != null)
                    {
                        fontName = document.StyleDefinitions.Styles[i].RunProperties.Fonts.ComplexScriptFont;
                    }

                    if (document.StyleDefinitions.Styles[i].RunProperties.Bold == ExtendedBoolean.True)
                    {
                        bold = true;
                    }

                    if (document.StyleDefinitions.Styles[i].RunProperties.Color != null && document.StyleDefinitions.Styles[i].RunProperties.Color.Color != null)
                    {
                        color = document.StyleDefinitions.Styles[i].RunProperties.Color.Color.ToString();
                    }

                }
            }
        }

        foreach (IRunContent runContent in run.Content)
        {
            if (runContent is Text)
            {
                Text text = (Text)runContent;
                // Text is HTML-encoded so that characters such as < and & display literally.
                s += System.Net.WebUtility.HtmlEncode(text.Value);
            }
            else if (runContent is Tab)
            {
                // A tab is approximated by four non-breaking spaces.
                s += "&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            else if (runContent is Break || runContent is CarriageReturn)
            {
                s += "<br>";
            }
            else
            {
                if (runContent is Hyperlink)
                {
                    Hyperlink hyperlink = (Hyperlink)runContent;

                    string linkText = "";

                    foreach (IParagraphContent linkContent in hyperlink.Content)
                    {
                        if (linkContent is Run)
                        {
                            Run linkRun = (Run)linkContent;
                            // Link runs are converted recursively with the same inherited
                            // properties.
                            linkText += ConvertRun(linkRun, properties, paragraph);
                        }
                    }

                    string target = hyperlink.Target;

                    if (hyperlink.Anchor != null)
                    {
                        target = "#" + hyperlink.Anchor;
                    }

                    s = s + "<A class=\"MsoHyperlink\" href=\"" + System.Net.WebUtility.HtmlEncode(target) + "\"" + ">" + linkText + "</A>";
                }
                else if (runContent is BookmarkStart)
                {
                    BookmarkStart bookmark = (BookmarkStart)runContent;
                    s = s + "<A name=\"" + bookmark.Name + "\"></A>";
                }
                else if (runContent is DrawingObject)
                {
                    foreach (IContentElement drawingElement in ((DrawingObject)runContent).GetContentElements())
                    {
                        if (drawingElement is Independentsoft.Office.Drawing.Picture)
                        {
                            Independentsoft.Office.Drawing.Picture picture = (Independentsoft.Office.Drawing.Picture)drawingElement;

                            String pictureFileName = Path.GetFileName(picture.FileName);
                            String picturePath = filesDirectoryPath + "\\" + pictureFileName;
                            // The URL is relative to the page, so the page and its _files folder
                            // must stay side by side.
                            String pictureUrl = filesDirectoryName + "/" + pictureFileName;

                            // Each picture is written to disk as soon as it is met. Two pictures
                            // with the same file name map to the same path.
                            picture.Save(picturePath, true);

                            // Extents are converted to EMUs and divided by 9525, the number of
                            // EMUs per pixel at 96 dpi. A 2-inch extent is 1828800 EMU, which
                            // gives width=192.
                            int pictureWidth = (int)(picture.ShapeProperties.Transform2D.Extents.Width.ToEnglishMetricUnit() / 9525);
                            int pictureHeight = (int)(picture.ShapeProperties.Transform2D.Extents.Height.ToEnglishMetricUnit() / 9525);

                            s = s + "<IMG border=0" + " width=" + pictureWidth.ToString() + " height=" + pictureHeight.ToString() + " src=\"" + pictureUrl + "\"></IMG>";
                        }
                    }
                }
                else if (runContent is VmlObject)
                {
                    IList<IContentElement> content = ((VmlObject)runContent).GetContentElements();

                    // -1 marks an unknown size. The IMG gets width and height only when both are
                    // positive.
                    int shapeWidth = -1;
                    int shapeHeight = -1;

                    foreach (IContentElement vmlElement in content)
                    {
                        if (vmlElement is Independentsoft.Office.Vml.Shape)
                        {
                            Independentsoft.Office.Vml.Shape shape = (Independentsoft.Office.Vml.Shape)vmlElement;

                            if (shape.Style != null && shape.Style.Height != null && shape.Style.Width != null)
                            {
                                // The VML style's width and height strings are parsed into Units
                                // and reduced the same way. For example, a 72pt width is 914400
                                // EMU, which gives 96.
                                Unit width = new Unit(shape.Style.Width);
                                Unit height = new Unit(shape.Style.Height);

                                shapeWidth = (int)width.ToEnglishMetricUnit() / 9525;
                                shapeHeight = (int)height.ToEnglishMetricUnit() / 9525;
                            }

                            foreach (IShapeElement shapeElement in shape.Content)
                            {
                                if (shapeElement is Independentsoft.Office.Vml.Image)
                                {
                                    Independentsoft.Office.Vml.Image image = (Independentsoft.Office.Vml.Image)shapeElement;

                                    String imageFileName = Path.GetFileName(image.FileName);
                                    String imagePath = filesDirectoryPath + "\\" + imageFileName;
                                    String imageUrl = filesDirectoryName + "/" + imageFileName;

                                    image.Save(imagePath, true);

                                    String size = "";

                                    if (shapeWidth > 0 && shapeHeight > 0)
                                    {
                                        size = "width=" + shapeWidth.ToString() + " height=" + shapeHeight.ToString();
                                    }

                                    s = s + "<IMG border=0 " + size + " src=\"" + imageUrl + "\"></IMG>";
                                }
                            }
                        }
                        else if (vmlElement is Independentsoft.Office.Vml.Rectangle)
                        {
                            Independentsoft.Office.Vml.Rectangle rectangle = (Independentsoft.Office.Vml.Rectangle)vmlElement;

                            // A VML rectangle with both sizes set becomes a horizontal rule. Only
                            // its height is used, and only when it is positive.
                            if (rectangle.Style != null && rectangle.Style.Height != null && rectangle.Style.Width != null)
                            {
                                Unit rectangleWidth = new Unit(rectangle.Style.Width);
                                Unit rectangleHeight;
                                rectangleHeight = new Unit(rectangle.Style.Height);

                                int lineWidth = (int)rectangleWidth.ToEnglishMetricUnit() / 9525;
                                int lineHeight = (int)rectangleHeight.ToEnglishMetricUnit() / 9525;

                                String heightAttribute = "";

                                if (lineHeight > 0)
                                {
                                    heightAttribute = "height=" + lineHeight.ToString() + " ";
                                }

                                s = s + "<hr " + heightAttribute + ">";
                            }

                        }
                    }

                }
            }
        }

        // Any .png" in the run's HTML, such as an IMG src built above, is rewritten to end in
        // .jpg".
        if (s.Contains(".png\""))
        {
            s = s.Replace(".png\"", ".jpg\"");
        }

        // Direct run color has the final say over both styles.
        if (run.Color != null && run.Color.Color != null)
        {
            color = run.Color.Color.ToString();
        }

        // Bold from any source wraps the whole run, images included.
        if (run.Bold == ExtendedBoolean.True || bold == true)
        {
            s = "<b>" + s + "</b>";
        }

        // When the run itself sets an ASCII font or a size, the span uses only the run's own font
        // and size and ignores the style-derived ones. Color still comes from the merged value.
        // For example, a run with FontSize 96 under an Arial style gives font-size:12pt and no
        // font-family.
        if ((run.Fonts != null && run.Fonts.AsciiFont != null) || run.FontSize > 0)
        {
            String colorStyle = "";
            String fontStyle = "";
            String sizeStyle = "";

            // Only six-character color values are emitted, with a # prefix; any other value is
            // dropped.
            if (color != null && color.Length == 6)
            {
                colorStyle = " color:#" + color + ";";
            }

            if (run.Fonts != null && run.Fonts.AsciiFont != null)
            {
                fontStyle = " font-family:" + run.Fonts.AsciiFont + ";";
            }

            if (run.FontSize > 0)
            {
                // The stored size is divided by 8 with integer division, so both 96 and 100 give
                // 12pt.
                int points = run.FontSize / 8;
                sizeStyle = " font-size:" + points.ToString() + "pt;";
            }

            s = "<span style=\"" + colorStyle + fontStyle + sizeStyle + "\">" + s + "</span>";
        }
        else if (fontName != null || fontSize > 0)
        {
            String colorStyle = "";
            String fontStyle = "";
            String sizeStyle = "";

            if (color != null && color.Length == 6)
            {
                colorStyle = " color:#" + color + ";";
            }

            if (fontName != null)
            {
                fontStyle = " font-family:" + fontName + ";";
            }

            if (fontSize > 0)
            {
                int points = fontSize / 8;
                sizeStyle = " font-size:" + points.ToString() + "pt;";
            }

            s = "<span style=\"" + colorStyle + fontStyle + sizeStyle + "\">" + s + "</span>";
        }

        else if (color != null)
        {
            String colorStyle = "";

            if (color != null && color.Length == 6)
            {
                colorStyle = " color:#" + color + ";";
            }

            s = "<span style=\"" + colorStyle + "\">" + s + "</span>";
        }
        return s;
    }

    /// <summary>
    /// Renders a table as an HTML table with attributes taken from its shading, borders, alignment
    /// and width. It then writes each row and cell in order. Cell paragraphs go through
    /// ConvertParagraph, and nested tables recurse.
    /// </summary>
    static string ConvertTable(Table table)
    {
        string s = "<table";

        Shading shading = table.Shading;

        if (shading != null && table.Shading.BackgroundColor != null)
        {
            s = s + " bgcolor=" + table.Shading.BackgroundColor;
        }

        // The border attribute is written only when all four outer borders are defined.
        if (table.BottomBorder != null && table.TopBorder != null && table.LeftBorder != null && table.RightBorder != null)
        {
            s += " border=1";
        }

        if (table.Alignment == HorizontalAlignmentType.Left)
        {
            s += " align=left";
        }
        else if (table.Alignment == HorizontalAlignmentType.Right)
        {
            s += " align=right";
        }
        else if (table.Alignment == HorizontalAlignmentType.Center || table.Alignment == HorizontalAlignmentType.Both)
        {
            s += " align=center";
        }

        // Percent widths are written unchanged. Any other width is divided by 15 and suffixed pt,
        // so 3000 becomes width=200pt.
        if (table.Width != null && table.Width.Value > 0)
        {
            if (table.Width.Type == TableWidthUnit.Percent)
            {
                s = s + " width=" + table.Width.Value + "%";
            }
            else
            {
                s = s + " width=" + table.Width.Value / 15 + "pt";
            }
        }

        s += " cellpadding=1 cellspacing=2>";

        s += "<tbody>";

        // Only Row items are rendered and other table content is skipped; non-Cell row items are
        // skipped the same way below.
        for (int i = 0; i < table.Content.Count; i++)
        {
            if (table.Content[i] is Row)
            {
                Row row = (Row)table.Content[i];
                s += "<tr>";

                for (int j = 0; j < row.Content.Count; j++)
                {
                    if (row.Content[j] is Cell)
                    {
                        Cell cell = (Cell)row.Content[j];
                        s += "<td";

                        if (cell.VerticalAlignment == VerticalAlignmentType.Top)
                        {
                            s += " valign=top";
                        }
                        else if (cell.VerticalAlignment == VerticalAlignmentType.Center)
                        {
                            s += " valign=center";
                        }
                        else if (cell.VerticalAlignment == VerticalAlignmentType.Bottom)
                        {
                            s += " valign=bottom";
                        }

                        // A positive grid span becomes colspan; zero writes none.
                        if (cell.GridSpan > 0)
                        {
                            s = s + " colspan=" + cell.GridSpan + "";
                        }

                        if (cell.Shading != null && cell.Shading.BackgroundColor != null)
                        {
                            s = s + " bgcolor=" + cell.Shading.BackgroundColor;
                        }

                        // A positive cell width wins. Otherwise the grid column at the same index
                        // as the cell supplies the width, converted from EMUs by dividing by 9525.
                        if (cell.Width != null && cell.Width.Value > 0)
                        {
                            if (cell.Width.Type == TableWidthUnit.Percent)
                            {
                                s = s + " width=" + cell.Width.Value + "%";
                            }
                            else
                            {
                                s = s + " width=" + cell.Width.Value / 15 + "pt";
                            }
                        }
                        else if(table.Grid != null && table.Grid.Columns.Count > j)
                        {
                            if (table.Grid.Columns[j].Width != null)
                            {
                                long columnWidth = table.Grid.Columns[j].Width.ToEnglishMetricUnit();
                                s = s + " width=" + (int)(columnWidth / 9525) + "pt";
                            }
                        }

                        // Row height is copied onto every cell, but only for positive values with
                        // exact or unset height rules; 300 becomes height=20pt.
                        if (row.Height != null && row.Height.Value > 0)
                        {
                            if (row.Height.HeightRule == HeightRule.Exact || row.Height.HeightRule == HeightRule.None)
                            {
                                s = s + " height=" + (row.Height.Value / 15) + "pt";
                            }
                        }

                        s += ">";

                        String cellContent = "";

                        for (int k = 0; k < cell.Content.Count; k++)
                        {
                            if (cell.Content[k] is Paragraph)
                            {
                                Paragraph cellParagraph = (Paragraph)cell.Content[k];

                                // Cell paragraphs share the body's list flag. A list opened in one
                                // cell can therefore be closed by a paragraph in a later cell or
                                // after the table.
                                if (cellParagraph.NumberingReference != null && !inList)
                                {
                                    inList = true;
                                    cellContent += "<OL>";
                                }

                                if (cellParagraph.NumberingReference == null && inList)
                                {
                                    inList = false;
                                    cellContent += "</OL>";
                                }

                                cellContent += ConvertParagraph(cellParagraph);
                            }
                            else if (cell.Content[k] is Table)
                            {
                                Table nestedTable = (Table)cell.Content[k];
                                cellContent += ConvertTable(nestedTable);
                            }
                        }

                        // When a cell ends with the empty-paragraph placeholder, its last four
                        // characters, the closing </P>, are cut, which leaves <P>&nbsp; at the
                        // cell's end.
                        if (cellContent.EndsWith("<P>&nbsp;</P>"))
                        {
                            cellContent = cellContent.Substring(0, cellContent.Length - 4);
                        }
                        
                        s = s + cellContent + "</td>";
                    }
                }

                s += "</tr>";
            }
        }

        s += "</tbody></table>";

        return s;
    }
}
