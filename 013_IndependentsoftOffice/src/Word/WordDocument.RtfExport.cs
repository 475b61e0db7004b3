/*
 * Writes the document as an RTF file. SaveAsRtf first fills a font list and a color list by
 * walking the body, footnotes, endnotes and body section through CollectFontsAndColors. It then
 * emits the RTF header, the font table and color table built from those lists, and the page size
 * and margins. Last, it passes each flattened body block to the paragraph, table and section
 * writers. GetBlockElements unwraps content controls and custom XML wrappers before both walks, so
 * only their inner paragraphs and tables are visited. Pictures are saved as files under
 * htmlFilesPath and referenced from the RTF, and small helpers map fonts, highlight colors and
 * picture extensions to RTF names.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Writes a drawing as an RTF picture group that points to an image file saved under
        /// htmlFilesPath. It writes a \line break instead when there is no image data or when
        /// saving fails. Inline is checked first, so when a drawing has both Inline and Anchor the
        /// anchor is ignored.
        /// </summary>
        private void AppendDrawingObject(System.Text.StringBuilder builder, DrawingObject drawingObject)
        {
            if (drawingObject == null)
            {
                return;
            }

            // These stay null or zero when the drawing has no graphic or size, which leads to the
            // \line fallback or to omitting \picw and \pich.
            byte[] imageData = null;
            string imageType = null;

            double width = 0;
            double height = 0;

            if (drawingObject.Inline != null)
            {
                if (drawingObject.Inline.GraphicObject != null)
                {
                    Tuple<byte[], string> image = GetPictureStreamAndMime(drawingObject.Inline.GraphicObject);

                    if (image != null)
                    {
                        imageData = image.Item1;
                        imageType = image.Item2;
                    }
                }

                if (drawingObject.Inline.Size != null)
                {
                    if (drawingObject.Inline.Size.Width != null)
                    {
                        // Converts EMU to points, since 12700 EMU make one point: a width of
                        // 1905000 EMU gives 150.
                        width = drawingObject.Inline.Size.Width.ToEnglishMetricUnit() / 12700d;
                    }

                    if (drawingObject.Inline.Size.Height != null)
                    {
                        height = drawingObject.Inline.Size.Height.ToEnglishMetricUnit() / 12700d;
                    }
                }
            }
            else if (drawingObject.Anchor != null)
            {
                if (drawingObject.Anchor.GraphicObject != null)
                {
                    Tuple<byte[], string> image = GetPictureStreamAndMime(drawingObject.Anchor.GraphicObject);
                    if (image != null)
                    {
                        imageData = image.Item1;
                        imageType = image.Item2;
                    }
                }

                if (drawingObject.Anchor.Size != null)
                {
                    if (drawingObject.Anchor.Size.Width != null)
                    {
                        width = drawingObject.Anchor.Size.Width.ToEnglishMetricUnit() / 12700d;
                    }

                    if (drawingObject.Anchor.Size.Height != null)
                    {
                        height = drawingObject.Anchor.Size.Height.ToEnglishMetricUnit() / 12700d;
                    }
                }
            }

            if (imageData != null && imageData.Length > 0)
            {
                try
                {
                    // The folder is created when the first image is written, so a save with no
                    // pictures creates no folder here.
                    if (!System.IO.Directory.Exists(htmlFilesPath))
                    {
                        System.IO.Directory.CreateDirectory(htmlFilesPath);
                    }

                    // The counter is incremented before use, so a counter at 0 names the first
                    // picture image1, and each later picture gets a new number.
                    bookmarkCounter++;

                    // The extension is the subtype of the image's MIME type, e.g. "png", as the
                    // HTML writer names its images.
                    string pictureType = imageType.Substring(imageType.IndexOf('/') + 1);
                    // For example, counter 3 and MIME type "image/png" give "image3.png". If the
                    // type has no slash, IndexOf returns -1 and the whole string becomes the
                    // extension.
                    string fileName = string.Format("image{0}.{1}", bookmarkCounter, pictureType);
                    System.IO.File.WriteAllBytes(System.IO.Path.Combine(htmlFilesPath, fileName), imageData);

                    // Only the last segment of htmlFilesPath is kept, so the reference is relative
                    // to that folder's parent: for a path ending in "files" it becomes
                    // "files/image3.png".
                    string relativePath = System.IO.Path.GetFileName(htmlFilesPath) + "/" + fileName;

                    System.Text.StringBuilder picture = new System.Text.StringBuilder();
                    picture.Append("{\\pict{\\*\\blipuid 000738D9D7BCEFFEAD21F3C7D4E4A86605}{\\margl0\\margr0\\margb0\\margt0");

                    // SecurityElement.Escape replaces the XML characters &, <, >, and both quote
                    // marks with entities. Backslashes and braces pass through unchanged.
                    picture.Append(System.Security.SecurityElement.Escape(relativePath));

                    picture.Append("}");

                    // The sizes are truncated to whole points by the int cast, and a zero size
                    // leaves its control word out.
                    if (width > 0)
                    {
                        picture.Append(string.Format("{{\\picw{0}}}", (int)width));
                    }

                    if (height > 0)
                    {
                        picture.Append(string.Format("{{\\pich{0}}}", (int)height));
                    }

                    picture.Append("}}");

                    builder.Append(picture.ToString());
                }
                catch
                {
                    // Any exception, such as a directory or write failure, or a null imageType
                    // reaching Substring, turns the picture into a line break so the rest of the
                    // RTF is still produced.
                    builder.Append("\\line ");
                }
            }
            else
            {
                builder.Append("\\line ");
            }
        }

        /// <summary>
        /// Maps a file extension, case-insensitively, to an RTF picture-format control word. Both
        /// emf and wmf give \wmetafile, and jpg, jpeg, null and any unknown extension fall through
        /// to \jpegblip.
        /// </summary>
        private string GetPictureType(string extension)
        {
            string lowerExtension = null;
            // Leaving lowerExtension null makes the switch take the default branch instead of
            // calling ToLower on null.
            if (extension != null)
            {
                lowerExtension = extension.ToLower();
            }

            switch (lowerExtension)
            {
                case "psd":
                    return "\\psd";
                case "png":
                    return "\\png";
                case "gif":
                    return "\\gif";
                case "bmp":
                    return "\\bmp";
                case "tiff":
                    return "\\tiff";
                case "emf":
                    return "\\wmetafile";
                case "wmf":
                    return "\\wmetafile";
                case "jpeg":
                case "jpg":
                default:
                    return "\\jpegblip";
            }
        }

        /// <summary>
        /// Builds a semicolon-separated list of the run's quoted font names ending in mslogfont0,
        /// or returns null when the run names no font. Each later font is compared only with
        /// AsciiFont: with ASCII "A" and East Asian "B" the result is "\"A\";\"B\";mslogfont0". If
        /// high-ANSI and East Asian are both "B", then "B" appears twice.
        /// </summary>
        private string GetFontFamily(Run run)
        {
            List<string> fonts = new List<string>();

            if (!string.IsNullOrEmpty(run.AsciiFont))
            {
                fonts.Add("\"" + run.AsciiFont + "\"");
            }

            if (!string.IsNullOrEmpty(run.HighAnsiFont))
            {
                if (run.HighAnsiFont != run.AsciiFont)
                {
                    fonts.Add("\"" + run.HighAnsiFont + "\"");
                }
            }

            if (!string.IsNullOrEmpty(run.EastAsiaFont))
            {
                if (run.EastAsiaFont != run.AsciiFont)
                {
                    fonts.Add("\"" + run.EastAsiaFont + "\"");
                }
            }

            if (!string.IsNullOrEmpty(run.ComplexScriptFont))
            {
                if (run.ComplexScriptFont != run.AsciiFont)
                {
                    fonts.Add("\"" + run.ComplexScriptFont + "\"");
                }
            }

            // mslogfont0 is appended only when at least one name was found, so a run without fonts
            // yields null rather than a list containing only that token.
            if (fonts.Count > 0)
            {
                fonts.Add("mslogfont0");

                return string.Join(";", fonts);
            }

            return null;
        }

        /// <summary>
        /// Maps a highlight color to a lowercase name; any value not listed, such as none, returns
        /// null, which callers must handle.
        /// </summary>
        private string GetHighlightColorName(HighlightColor color)
        {
            switch (color)
            {
                case HighlightColor.Yellow:
                    return "yellow";
                case HighlightColor.Green:
                    return "green";
                case HighlightColor.Cyan:
                    return "cyan";
                case HighlightColor.Magenta:
                    return "magenta";
                case HighlightColor.Blue:
                    return "blue";
                case HighlightColor.Red:
                    return "red";
                case HighlightColor.DarkBlue:
                    return "darkblue";
                case HighlightColor.DarkCyan:
                    return "darkcyan";
                case HighlightColor.DarkGreen:
                    return "darkgreen";
                case HighlightColor.DarkMagenta:
                    return "darkmagenta";
                case HighlightColor.DarkRed:
                    return "darkred";
                case HighlightColor.DarkYellow:
                    return "darkyellow";
                case HighlightColor.DarkGray:
                    return "darkgray";
                case HighlightColor.LightGray:
                    return "lightgray";
                case HighlightColor.Black:
                    return "black";
                case HighlightColor.White:
                    return "white";
                default:
                    return null;
            }

        }

        /// <summary>
        /// Flattens a block list in document order, replacing each structured document tag or
        /// custom XML element with its own content. A null list gives an empty result.
        /// </summary>
        internal static List<IBlockElement> GetBlockElements(IList<IBlockElement> elements)
        {
            List<IBlockElement> result = new List<IBlockElement>();

            if (elements != null)
            {
                foreach (IBlockElement element in elements)
                {
                    // The recursive call unwraps nesting to any depth, for example a tag inside
                    // custom XML inside another tag.
                    if (element is Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag)
                    {
                        result.AddRange(GetBlockElements(((Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag)element).Content));
                    }
                    else if (element is Independentsoft.Office.Word.CustomMarkup.CustomXml)
                    {
                        result.AddRange(GetBlockElements(((Independentsoft.Office.Word.CustomMarkup.CustomXml)element).Content));
                    }
                    else
                    {
                        result.Add(element);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the <code>WordDocument</code> in RTF format to a specific file location. If the file already exists it will overwrite it.
        /// All features are not supperted in saving process and result RTF file may appear different from the original word document.
        /// </summary>
        public void SaveAsRtf(string @file)
        {
            // Both lists are rebuilt on every save. The font list's positions become the \fN
            // numbers below, and the color list holds six-digit hex strings whose positions are
            // their color table indexes.
            citationTags = new List<string>();
            fixedCitationTags = new List<string>();
            // Bookmark ends look up the names of the starts written by this save only.
            rtfBookmarkNames.Clear();

            // Called before CollectFontsAndColors, so the system font is registered ahead of every
            // document font.
            AddFont("system");

            // This empty entry at index 0 pairs with the empty first entry that "{\colortbl;"
            // writes, which is why the color loop starts at 1.
            fixedCitationTags.Add("");

            CollectFontsAndColors();

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{\\rtf1\\ansi ");

            builder.Append("{\\fonttbl");
            int fontIndex = 0;

            while (fontIndex < citationTags.Count)
            {
                // For example, a font named "A" at position 2 is written as "{\f2 A;}".
                builder.Append("{\\f" + fontIndex.ToString() + " " + EscapeRtf(citationTags[fontIndex]) + ";}");
                fontIndex++;
            }
            builder.Append("}");
            builder.Append("{\\colortbl;");
            int colorIndex = 1;

            while (colorIndex < fixedCitationTags.Count)
            {
                string color = fixedCitationTags[colorIndex];
                int red, green, blue;

                // For example, "FF8000" is written as \red255\green128\blue0; and any value that
                // is not six characters long writes a bare ";" so later colors keep their indexes.
                if (color.Length == 6)
                {
                    red = System.Convert.ToInt32(color.Substring(0, 2), 16);
                    green = System.Convert.ToInt32(color.Substring(2, 2), 16);
                    blue = System.Convert.ToInt32(color.Substring(4, 2), 16);

                    builder.Append("\\red" + red.ToString() + "\\green" + green.ToString() + "\\blue" + blue.ToString() + ";");
                }
                else
                {
                    builder.Append(";");
                }

                colorIndex++;
            }

            builder.Append("}");

            if (body != null)
            {
                if (body.Section != null)
                {
                    if (body.Section.PageSize != null)
                    {
                        // Width and height are written unconverted, and only when they are
                        // positive.
                        if (body.Section.PageSize.Width > 0)
                        {
                            builder.Append("\\paperw" + body.Section.PageSize.Width.ToString());
                        }

                        if (body.Section.PageSize.Height > 0)
                        {
                            builder.Append("\\paperh" + body.Section.PageSize.Height.ToString());
                        }

                        if (body.Section.PageSize.PageOrientation == Independentsoft.Office.Word.Sections.PageOrientation.Landscape)
                        {
                            builder.Append("\\landscape");
                        }
                    }

                    if (body.Section.PageMargins != null)
                    {
                        // Top and bottom are written for every value except int.MinValue, so zero
                        // and negative margins are kept. Left, right and gutter are written only
                        // when they are positive.
                        if (body.Section.PageMargins.Top > int.MinValue)
                        {
                            builder.Append("\\margt" + body.Section.PageMargins.Top.ToString());
                        }

                        if (body.Section.PageMargins.Bottom > int.MinValue)
                        {
                            builder.Append("\\margb" + body.Section.PageMargins.Bottom.ToString());
                        }

                        if (body.Section.PageMargins.Left > 0)
                        {
                            builder.Append("\\margl" + body.Section.PageMargins.Left.ToString());
                        }

                        if (body.Section.PageMargins.Right > 0)
                        {
                            builder.Append("\\margr" + body.Section.PageMargins.Right.ToString());
                        }

                        if (body.Section.PageMargins.Gutter > 0)
                        {
                            builder.Append("\\guttersxn" + body.Section.PageMargins.Gutter.ToString());
                        }
                    }

                    // The body section's settings are written after the page settings and before
                    // any body content.
                    WriteRtfSection(builder, body.Section);
                }
            }

            // This line break only separates the header from the content inside the file and has
            // no RTF meaning.
            builder.AppendLine();

            if (body != null)
            {
                if (body.Content != null)
                {
                    // Flattening lets paragraphs and tables inside content controls be written;
                    // any other block type is skipped by the checks below.
                    List<IBlockElement> elements = GetBlockElements(body.Content);

                    for (int index = 0; index < elements.Count; index++)
                    {
                        IBlockElement element = elements[index];

                        if (element is Paragraph)
                        {
                            Paragraph paragraph = element as Paragraph;
                            // A paragraph that carries its own section has that section written
                            // before the paragraph's text.
                            if (paragraph.Section != null)
                            {
                                WriteRtfSection(builder, paragraph.Section);
                            }

                            // The final flag is true only when the last flattened element is a
                            // paragraph; if the document ends with a table, no paragraph receives
                            // true.
                            WriteRtfParagraph(builder, paragraph, index == elements.Count - 1);
                        }
                        else if (element is Independentsoft.Office.Word.Tables.Table)
                        {
                            WriteRtfTable(builder, element as Independentsoft.Office.Word.Tables.Table);
                        }
                    }
                }
            }

            builder.Append("}");

            // UTF8Encoding(false) writes no byte order mark, and WriteAllText replaces any
            // existing file.
            System.IO.File.WriteAllText(@file, builder.ToString(), new System.Text.UTF8Encoding(false));
        }

        /// <summary>
        /// Fills the font and color lists through the AddFonts overloads. SaveAsRtf calls it before
        /// writing the font and color tables, because both tables are written from what it
        /// collects. It returns early without touching the notes when the body or its content is
        /// null.
        /// </summary>
        private void CollectFontsAndColors()
        {
            if (body == null)
            {
                return;
            }

            if (body.Content == null)
            {
                return;
            }

            // Body content is flattened first, so fonts inside content controls are registered.
            foreach (IBlockElement element in GetBlockElements(body.Content))
            {
                if (element is Paragraph)
                {
                    AddFonts(element as Paragraph);
                }
                else if (element is Independentsoft.Office.Word.Tables.Table)
                {
                    AddFonts(element as Independentsoft.Office.Word.Tables.Table);
                }
            }

            if (footnotes != null)
            {
                if (footnotes.Footnotes != null)
                {
                    foreach (Independentsoft.Office.Word.FootnoteEndnote.Footnote footnote in footnotes.Footnotes)
                    {
                        if (footnote.Content != null)
                        {
                            // Footnote and endnote content is not flattened, so only paragraphs
                            // and tables at the top level of each note reach AddFonts.
                            foreach (IBlockElement element in footnote.Content)
                            {
                                if (element is Paragraph)
                                {
                                    AddFonts(element as Paragraph);
                                }
                                else if (element is Independentsoft.Office.Word.Tables.Table)
                                {
                                    AddFonts(element as Independentsoft.Office.Word.Tables.Table);
                                }
                            }
                        }
                    }
                }
            }

            if (endnotes != null)
            {
                if (endnotes.Endnotes != null)
                {
                    foreach (Independentsoft.Office.Word.FootnoteEndnote.Endnote endnote in endnotes.Endnotes)
                    {
                        if (endnote.Content != null)
                        {
                            foreach (IBlockElement element in endnote.Content)
                            {
                                if (element is Paragraph)
                                {
                                    AddFonts(element as Paragraph);
                                }
                                else if (element is Independentsoft.Office.Word.Tables.Table)
                                {
                                    AddFonts(element as Independentsoft.Office.Word.Tables.Table);
                                }
                            }
                        }
                    }
                }
            }

            if (body != null)
            {
                if (body.Section != null)
                {
                    // The body section's fonts are added last, after all body and note content.
                    AddFonts(body.Section);
                }
            }
        }
    }
}
