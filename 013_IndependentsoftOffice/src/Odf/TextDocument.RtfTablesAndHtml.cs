/*
 * Gathers every font and colour used by the document's paragraphs, headings, tables, sections,
 * inline spans and notes into the shared fontTable and colorTable lists, whose insertion order
 * fixes each entry's index. It also escapes text for RTF, converts ODF sizes to twips or points,
 * and writes the HTML produced by ToHtml to a file or a stream. The walk is mutually recursive:
 * block elements go through AppendStyles, and inline content goes through
 * AppendParagraphContentStyles, which sends note bodies back to AppendStyles. Colours are
 * normalised by FormatColor before they are stored, so index lookups must use the same normalised
 * form.
 */
namespace Independentsoft.Office.Odf
{
    using Independentsoft.Office.Odf.Styles;

    public partial class TextDocument: Document
    {
        /// <summary>
        /// Walks the body once to collect every font into fontTable and every colour into colorTable, so the
        /// lookup tables are complete before any index is asked for.
        /// </summary>
        private void CollectFontsAndColors()
        {
            // Null entries in the body are skipped; the rest are walked in document order, which
            // sets the table indices.
            foreach(var element in this.Body.Content)
            {
                if(element != null)
                {
                    AppendStyles(element);
                }
            }
        }

        /// <summary>
        /// Handles paragraphs, headings, tables and sections; any other element type adds nothing.
        /// Table cells and sections recurse back into this method, so a table nested inside a cell
        /// is also walked. A null element matches no branch and is ignored.
        /// </summary>
        private void AppendStyles(IContentElement element)
        {
            if(element is Paragraph paragraph)
            {
                // The paragraph's own style is collected before its runs, so its font and colours
                // get lower indices than those first used inside the runs.
                AppendParagraphStyles(paragraph.Style);

                if (paragraph.Content != null)
                {
                    foreach (var paragraphContent in paragraph.Content)
                    {
                        this.AppendParagraphContentStyles(paragraphContent);
                    }
                }
            }
            else if(element is Heading heading)
            {
                AppendParagraphStyles(heading.Style);

                if (heading.Content != null)
                {
                    foreach (var paragraphContent in heading.Content)
                    {
                        this.AppendParagraphContentStyles(paragraphContent);
                    }
                }
            }
            else if(element is Table table)
            {
                var rows = table.Rows;

                if (rows != null)
                {
                    foreach(var row in rows)
                    {
                        if(row.Cells != null)
                        {
                            foreach(var cell in row.Cells)
                            {
                                // The cell's style is read before its content, so cell background
                                // and border colours come before the colours of the text in that
                                // cell.
                                AppendTableCellStyles(cell.Style);

                                if (cell.Content != null)
                                {
                                    foreach (var cellContent in cell.Content)
                                    {
                                        if(cellContent != null)
                                        {
                                            AppendStyles(cellContent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if(element is Section section)
            {
                if(section.Content != null)
                {
                    foreach(var contentElement in section.Content)
                    {
                        AppendStyles(contentElement);
                    }
                }
            }
        }

        /// <summary>
        /// Spans add their own style and then recurse into their children. Hyperlinks add nothing
        /// themselves, only their children. Notes pass their block content to AppendStyles, so a
        /// table inside a note is walked fully.
        /// </summary>
        private void AppendParagraphContentStyles(IParagraphContent paragraphContent)
        {
            if (paragraphContent is AttributedText attributedText)
            {
                AppendParagraphStyles(attributedText.Style);

                if (attributedText.Content != null)
                {
                    foreach (var content in attributedText.Content)
                    {
                        AppendParagraphContentStyles(content);
                    }
                }
            }
            else if (paragraphContent is Hyperlink hyperlink)
            {
                if (hyperlink.Content != null)
                {
                    foreach (var content in hyperlink.Content)
                    {
                        AppendParagraphContentStyles(content);
                    }
                }
            }
            else if (paragraphContent is Note note)
            {
                if (note.Content != null)
                {
                    foreach (var element in note.Content)
                    {
                        if (element != null)
                        {
                            AppendStyles(element);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name is first looked up as a text style. Only if no text style has that name is it
        /// tried as a paragraph style, so a name that matches both uses the text style alone.
        /// </summary>
        private void AppendParagraphStyles(string name)
        {
            if(!string.IsNullOrEmpty(name))
            {
                var style = this.GetTextStyle(name);

                if(style != null)
                {
                    if(!string.IsNullOrEmpty(style.Font))
                    {
                        this.AddFont(style.Font);
                    }

                    if(!string.IsNullOrEmpty(style.Color))
                    {
                       // FormatColor returns null for forms it does not recognise, such as "red",
                       // and AddColor then adds nothing.
                       this.AddColor(FormatColor(style.Color));
                    }

                    // "transparent" means no fill, so it gets no colour table entry.
                    if(!string.IsNullOrEmpty(style.BackgroundColor) && style.BackgroundColor != "transparent")
                    {
                        this.AddColor(FormatColor(style.BackgroundColor));
                    }

                    if(!string.IsNullOrEmpty(style.UnderlineColor))
                    {
                        this.AddColor(FormatColor(style.UnderlineColor));
                    }
                }
                else
                {
                    var paragraphStyle = this.GetParagraphStyle(name);

                    if(paragraphStyle != null)
                    {
                        var textProperties = paragraphStyle.TextProperties;

                        if(textProperties != null)
                        {
                            if (!string.IsNullOrEmpty(textProperties.Font))
                            {
                                this.AddFont(textProperties.Font);
                            }

                            if (!string.IsNullOrEmpty(textProperties.Color))
                            {
                                this.AddColor(FormatColor(textProperties.Color));
                            }

                            if (!string.IsNullOrEmpty(textProperties.BackgroundColor) && textProperties.BackgroundColor != "transparent")
                            {
                                this.AddColor(FormatColor(textProperties.BackgroundColor));
                            }

                            if (!string.IsNullOrEmpty(textProperties.UnderlineColor))
                            {
                                this.AddColor(FormatColor(textProperties.UnderlineColor));
                            }
                        }

                        var paragraphProperties = paragraphStyle.ParagraphProperties;

                        if(paragraphProperties != null)
                        {
                            if (!string.IsNullOrEmpty(paragraphProperties.BackgroundColor) && paragraphProperties.BackgroundColor != "transparent")
                            {
                                this.AddColor(FormatColor(paragraphProperties.BackgroundColor));
                            }

                            // These calls resolve to the Border overload, which only stores
                            // colours of visible borders. Calling them in this fixed order keeps
                            // the indices repeatable from run to run.
                            AddColor(paragraphProperties.Border);
                            AddColor(paragraphProperties.TopBorder);
                            AddColor(paragraphProperties.BottomBorder);
                            AddColor(paragraphProperties.LeftBorder);
                            AddColor(paragraphProperties.RightBorder);
                        }
                    }
                }
            }
        }

        private void AppendTableCellStyles(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                var style = this.GetCellStyle(name);

                if (style != null)
                {
                    if(style.CellProperties != null)
                    {
                        var cellProperties = style.CellProperties;

                        if (!string.IsNullOrEmpty(cellProperties.BackgroundColor) && cellProperties.BackgroundColor != "transparent")
                        {
                            this.AddColor(FormatColor(cellProperties.BackgroundColor));
                        }

                        AddColor(cellProperties.Border);
                        AddColor(cellProperties.TopBorder);
                        AddColor(cellProperties.BottomBorder);
                        AddColor(cellProperties.LeftBorder);
                        AddColor(cellProperties.RightBorder);
                    }
                }
            }
        }

        /// <summary>
        /// A border whose style is None adds no colour even when it has one set. The index returned
        /// by the inner call is not needed here.
        /// </summary>
        private void AddColor(Independentsoft.Office.Odf.Styles.Border border)
        {
            if (border != null)
            {
                if (border.Style != BorderStyle.None)
                {
                    if (!string.IsNullOrEmpty(border.Color))
                    {
                        AddColor(FormatColor(border.Color));
                    }
                }
            }
        }

        private string EncodeText(string text)
        {
            if(string.IsNullOrEmpty(text))
            {
                return "";
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (var c in text)
            {
                if (c == '\\')
                {
                    sb.Append(@"\\");
                }
                else if (c == '{')
                {
                    sb.Append(@"\{");
                }
                else if (c == '}')
                {
                    sb.Append(@"\}");
                }
                else if (c > 127)
                {
                    sb.Append($@"\u{(int)c}?");
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the position of the font in fontTable, adding it at the end if absent, so each font is
        /// stored once and its index stays stable. Null or empty returns 0, the same index as the
        /// first entry, and adds nothing.
        /// </summary>
        private int AddFont(string font)
        {
            if (string.IsNullOrEmpty(font))
            {
                return 0;
            }

            for (int i = 0; i < this.fontTable.Count; i++)
            {
                if (this.fontTable[i] == font)
                {
                    return i;
                }
            }

            this.fontTable.Add(font);

            return this.fontTable.Count - 1;
        }

        /// <summary>
        /// Returns the same result as AddFont. On a miss it delegates to AddFont, which searches
        /// again and appends the font, so asking for an unseen font makes the table longer.
        /// </summary>
        private int GetFontIndex(string font)
        {
            if (string.IsNullOrEmpty(font))
            {
                return 0;
            }

            for (int i = 0; i < this.fontTable.Count; i++)
            {
                if (this.fontTable[i] == font)
                {
                    return i;
                }
            }

            return this.AddFont(font);
        }

        /// <summary>
        /// This is the colour counterpart of AddFont and works on colorTable. Values are
        /// expected in FormatColor's six-digit uppercase form, so the same colour written
        /// differently maps to one entry. A null from FormatColor is ignored here.
        /// </summary>
        private int AddColor(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return 0;
            }

            for (int i = 0; i < this.colorTable.Count; i++)
            {
                if (this.colorTable[i] == color)
                {
                    return i;
                }
            }

            this.colorTable.Add(color);

            return this.colorTable.Count - 1;
        }

        /// <summary>
        /// Comparison is exact string equality, so the argument should already be in FormatColor's
        /// form to find entries stored during collection. A miss appends the colour through
        /// AddColor.
        /// </summary>
        private int GetColorIndex(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return 0;
            }

            for (int i = 0; i < this.colorTable.Count; i++)
            {
                if (this.colorTable[i] == color)
                {
                    return i;
                }
            }

            return this.AddColor(color);
        }

        /// <summary>
        /// Trims the value, drops one leading '#', and uppercases a six-character value. A
        /// three-character shorthand is expanded by doubling each character. The characters are not
        /// checked to be hex digits.
        /// </summary>
        private string FormatColor(string color)
        {
            if(string.IsNullOrEmpty(color))
            {
                return null;
            }

            color = color.Trim();

            if(color.StartsWith("#"))
            {
                color = color.Substring(1);
            }


            if(color.Length == 6)
            {
                return color.ToUpperInvariant();
            }
            else if(color.Length == 3)
            {
                // Example: "#a1f" becomes "a1f", then "aa11ff", and is returned as "AA11FF".
                return (color[0].ToString() + color[0].ToString() + color[1].ToString() + color[1].ToString() + color[2].ToString() + color[2].ToString()).ToUpperInvariant();
            }

            // Any other length, such as "red" or an eight-character value with alpha, gives null.
            return null;
        }

        /// <summary>
        /// Converts to twips, where 1440 make an inch. The other factors follow from that: 567 per
        /// centimetre (rounded), 56.7 per millimetre, 20 per point, 240 per pica (12 points), and
        /// 15 per pixel at 96 pixels per inch. Example: 2.5 cm gives 1417.5. A null size gives 0.
        /// </summary>
        private double DecodeToTwips(Size size)
        {
            if(size == null)
            {
                return 0;
            }

            double value = size.Value;

            switch(size.Unit)
            {
                case Unit.Inch: return value * 1440;
                case Unit.Centimeter: return ((value * 567));
                case Unit.Millimeter:  return ((value * 56.7));
                case Unit.Point: return ((value * 20));
                case Unit.Pica: return ((value * 240));
                case Unit.Pixel: return ((value * 15));

                // Units not listed are read as points.
                default: return ((value * 20));
            }
        }

        /// <summary>
        /// Converts using 72 points per inch, 28.35 per centimetre, 2.835 per millimetre, 12 per
        /// pica and 0.75 per pixel at 96 pixels per inch. Example: 16 px gives 12 points. Unlisted
        /// units return the value unchanged, and null gives 0.
        /// </summary>
        private double DecodeToPoint(Size size)
        {
            if (size == null)
            {
                return 0;
            }

            double value = size.Value;

            switch (size.Unit)
            {
                case Unit.Inch: return (value * 72);
                case Unit.Centimeter: return ((value * 28.35));
                case Unit.Millimeter: return ((value * 2.835));
                case Unit.Point: return (value);
                case Unit.Pica: return ((value * 12));
                case Unit.Pixel: return ((value * 0.75));

                default: return (value);
            }
        }


        public override void SaveAsHtml(string file)
        {
            SaveAsHtml(file, false);
        }

        /// <summary>
        /// When overwrite is false, FileMode.CreateNew throws an IOException if the file already
        /// exists, and this happens before ToHtml runs. The folder name is built from the target
        /// path: "C:\out\report.html" gives "C:\out\report_files".
        /// </summary>
        public override void SaveAsHtml(string file, bool overwrite)
        {
            System.IO.FileMode mode = overwrite ? System.IO.FileMode.Create : System.IO.FileMode.CreateNew;

            // For a bare file name such as "report.html", GetDirectoryName returns "", so the
            // folder becomes the relative path "report_files".
            var imageFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), System.IO.Path.GetFileNameWithoutExtension(file) + "_files");

            using (System.IO.FileStream stream = new System.IO.FileStream(file, mode, System.IO.FileAccess.Write))
            {
                string content = this.ToHtml(imageFolder);
                // Encoding.UTF8.GetBytes writes no byte order mark, so the file holds only the
                // content bytes.
                byte[] contentData = System.Text.Encoding.UTF8.GetBytes(content);

                stream.Write(contentData, 0, contentData.Length);
            }
        }

        /// <summary>
        /// No image folder is passed. The bytes are written at the stream's current position, and
        /// the stream is neither flushed nor closed, so it stays with the caller.
        /// </summary>
        public override void SaveAsHtml(System.IO.Stream stream)
        {
            string content = this.ToHtml(null);
            byte[] contentData = System.Text.Encoding.UTF8.GetBytes(content);

            stream.Write(contentData, 0, contentData.Length);   
        }

        /// <summary>
        /// Produces HTML with no image folder, the same as the stream overload.
        /// </summary>
        public string ToHtml()
        {
            return this.ToHtml(null);
        }

        /// <summary>
        /// Same result as ToHtml(), with a null image folder.
        /// </summary>
        public override string GetHtml()
        {
            return this.ToHtml(null);
        }
    }
}
