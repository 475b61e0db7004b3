/*
 * Turns parts of an ODF text document (tables, drawing frames with images or text boxes, inline
 * fields and cell borders) into WordprocessingML-style markup appended to a shared StringBuilder.
 * ConvertTable walks rows and cells, resolves row, column and cell styles through lookup helpers,
 * and calls AddBorder2 for cell edges and AddHeading and AddParagraphElement for cell text.
 * ConvertFrame sends images to AddImage and text-box paragraphs and headings to AddParagraph and
 * AddHeading. Lengths pass through ConvertLength or ConvertToPoints and colours through GetColor
 * and GetColorValue. Every method writes only by appending, so the caller's buffer order is the
 * output order.
 */
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Schema;
using ODFDrawing = Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents an ODF text document.
	/// </summary>
	public partial class TextDocument : Document 
	{
        /// <summary>
        /// Builds a per-column width list, gathers header rows ahead of body rows, then makes two
        /// passes over each row's cells: the first writes cell properties and widths, the second
        /// writes cell content. A null table writes nothing.
        /// </summary>
        private void ConvertTable(StringBuilder buffer, Table table)
        {
            if (table == null)
            {
                return;
            }

            IList<int> list = new List<int>();
            // Fallback width, used both for a column whose style gives no width and for any
            // spanned column that lies past the end of the width list.
            int maxColumns = 2880;

            // Each column adds one entry per repetition, so the list index matches the logical
            // column position. For example, a column repeated 3 times with width 1440 adds 1440
            // three times. A repeat count of 0 or 1 adds a single entry.
            if (table.Columns != null && table.Columns.Count > 0)
            {
                foreach (Column odfColumn in table.Columns)
                {
                    int width = maxColumns;

                    if (!String.IsNullOrEmpty(odfColumn.Style))
                    {
                        ColumnStyle columnStyle = GetColumnStyle(odfColumn.Style);

                        if (columnStyle != null && columnStyle.Width != null)
                        {
                            width = (int)ConvertLength(columnStyle.Width);
                        }
                    }

                    int repeat = odfColumn.NumberOfRepeatedColumns > 1 ? odfColumn.NumberOfRepeatedColumns : 1;

                    for (int r = 0; r < repeat; r++)
                    {
                        list.Add(width);
                    }
                }
            }

            // Header rows come first so that the first headerRows positions can be flagged as
            // repeating table headers.
            List<Row> rows = new List<Row>();

            if (table.HeaderRows != null)
            {
                foreach (Row row in table.HeaderRows)
                {
                    rows.Add(row);
                }
            }

            // Body rows come from TableRows when it has any entries; otherwise Rows is used. The
            // two sources are never merged.
            if (table.TableRows != null && table.TableRows.Count > 0)
            {
                foreach (Row row in table.TableRows)
                {
                    rows.Add(row);
                }
            }
            else if(table.Rows != null)
            {
                foreach (Row row in table.Rows)
                {
                    rows.Add(row);
                }
            }

            // rowIndex advances only for rows that are actually written, so a null or cell-less
            // row skipped below does not use up a header position.
            int headerRows = table.HeaderRows != null ? table.HeaderRows.Count : 0;
            int rowIndex = 0;

            foreach (Row odfRow in rows)
            {
                if(odfRow == null || odfRow.Cells == null)
                {
                    continue;
                }

                buffer.Append("<w:tr>");

                if(rowIndex < headerRows)
                {
                    buffer.Append("<w:trPr><w:tblHeader /></w:trPr>");
                }

                // A row style's Height takes precedence over MinHeight. Only MinHeight writes the
                // atLeast rule, and a style with neither writes nothing.
                if (!String.IsNullOrEmpty(odfRow.Style))
                {
                    RowStyle rowStyle = GetRowStyle(odfRow.Style);

                    if (rowStyle != null)
                    {
                        if (rowStyle.Height != null)
                        {
                            int height = (int)ConvertLength(rowStyle.Height);
                            buffer.Append("<w:trPr><w:trHeight w:val=\"" + height.ToString());
                        }
                        else if(rowStyle.MinHeight != null)
                        {
                            int height = (int)ConvertLength(rowStyle.MinHeight);
                            buffer.Append("<w:trPr><w:trHeight w:hRule=\"atLeast\" w:val=\"" + height.ToString());
                        }
                    }
                }

                // csum counts logical columns consumed so far in this row, so each cell's width
                // starts at the correct list index even after spanned cells.
                int sum = 0;
                int csum = 0;

                // First pass over the cells: style-derived properties and computed widths only;
                // the content is written in the second pass below.
                foreach (Cell odfCell in odfRow.Cells)
                {
                    if (!String.IsNullOrEmpty(odfCell.Style))
                    {
                        CellStyle cellStyle = GetCellStyle(odfCell.Style);

                        if (cellStyle != null)
                        {
                            if (cellStyle.CellProperties != null)
                            {
                                CellProperties cellProperties = cellStyle.CellProperties;
                                // Only Top, Middle and Bottom produce a vAlign element; any other
                                // alignment value writes nothing for this cell.
                                switch (cellProperties.VerticalAlignment)
                                {
                                    case CellVerticalAlignment.Top:
                                        {
                                            buffer.Append("<w:tcPr><w:vAlign w:val=\"top\" /></w:tcPr>");
                                            break;
                                        }
                                    case CellVerticalAlignment.Middle:
                                        {
                                            buffer.Append("<w:tcPr><w:vAlign w:val=\"center\" /></w:tcPr>");
                                            break;
                                        }
                                    case CellVerticalAlignment.Bottom:
                                        {
                                            buffer.Append("<w:tcPr><w:vAlign w:val=\"bottom\" /></w:tcPr>");
                                            break;
                                        }
                                }

                                // A transparent or empty background is skipped. Otherwise the
                                // colour is resolved by GetColor, and only a non-empty result is
                                // turned into a numeric value by GetColorValue.
                                if (!String.IsNullOrEmpty(cellProperties.BackgroundColor) && cellProperties.BackgroundColor != "transparent")
                                {
                                    string color = GetColor(cellProperties.BackgroundColor);

                                    if (!String.IsNullOrEmpty(color))
                                    {
                                        int shdvalue = GetColorValue(color);

                                        buffer.Append("<w:tcPr><w:shd w:fill=\"" + shdvalue.ToString());
                                    }
                                }

                                // Each side uses its own border when set and falls back to the
                                // general Border. AddBorder2 writes nothing for a null border or
                                // one styled None.
                                Border b = cellProperties.TopBorder ?? cellProperties.Border;
                                AddBorder2(buffer, "<w:tcPr><w:top", b);

                                b = cellProperties.BottomBorder ?? cellProperties.Border;
                                AddBorder2(buffer, "<w:tcPr><w:bottom", b);

                                b = cellProperties.LeftBorder ?? cellProperties.Border;
                                AddBorder2(buffer, "<w:tcPr><w:left", b);

                                b = cellProperties.RightBorder ?? cellProperties.Border;
                                AddBorder2(buffer, "<w:tcPr><w:right", b);
                            }
                        }
                    }

                    // A span of 0 or 1 counts as one column.
                    int cspan = odfCell.SpannedColumnsCount > 1 ? odfCell.SpannedColumnsCount : 1;

                    int totalWidth = 0;

                    // Sums the widths of the columns this cell covers, starting at csum. For
                    // example, with list [1000, 2000], a cell spanning 2 at csum 0 gets 3000, and
                    // the next cell at csum 2 falls past the list and gets 2880.
                    for (int j = 0; j < cspan; j++)
                    {
                        if (csum + j < list.Count)
                        {
                            totalWidth = totalWidth + list[csum + j];
                        }
                        else
                        {
                            totalWidth = totalWidth + maxColumns;
                        }
                    }

                    sum = sum + totalWidth;

                    buffer.Append("<w:tcW w:type=\"dxa\" w:w=\"" + totalWidth.ToString());

                    csum = csum + cspan;
                }

                // Second pass: each cell becomes a w:tc holding its paragraphs and headings, and
                // other content types are ignored. A cell with null content still writes an empty
                // w:tc.
                foreach (Cell odfCell in odfRow.Cells)
                {
                    buffer.Append("<w:tc>");

                    if (odfCell.Content != null)
                    {
                        // The first paragraph or heading in a cell gets no leading w:p; each later
                        // one is prefixed with it.
                        bool first = true;

                        foreach (ICellContent item in odfCell.Content)
                        {
                            if (item is Paragraph)
                            {
                                Paragraph odfParagraph = (Paragraph)item;

                                if (!first)
                                {
                                    buffer.Append("<w:p>");
                                }

                                // Paragraph style markup is written before the run opens, then
                                // every inline element is appended through AddParagraphElement.
                                AddParagraphStyle(buffer, odfParagraph.Style);

                                buffer.Append("<w:r><w:t xml:space=\"preserve\">");

                                if (odfParagraph.Content != null)
                                {
                                    foreach (IParagraphContent odfContent in odfParagraph.Content)
                                    {
                                        AddParagraphElement(buffer, odfContent);
                                    }
                                }

                                first = false;
                            }
                            else if (item is Heading)
                            {
                                if (!first)
                                {
                                    buffer.Append("<w:p>");
                                }

                                AddHeading(buffer, (Heading)item);

                                first = false;
                            }
                        }
                    }

                    buffer.Append("</w:tc>");
                }

                buffer.Append("</w:tr>");

                // Incremented only after a row is written; skipped rows leave the index unchanged.
                rowIndex++;
            }
        }

        /// <summary>
        /// Only Frame shapes produce output. Within a frame, images go to AddImage with the frame
        /// so its size can be used, text-box paragraphs and headings are converted like body text,
        /// and any other element is ignored.
        /// </summary>
        private void ConvertFrame(StringBuilder buffer, ODFDrawing.Shape shape)
        {
            if (shape is ODFDrawing.Frame)
            {
                ODFDrawing.Frame frame = (ODFDrawing.Frame)shape;

                if (frame.Content != null)
                {
                    foreach (ODFDrawing.FrameContentElement element in frame.Content)
                    {
                        if (element is ODFDrawing.Image)
                        {
                            ODFDrawing.Image image = (ODFDrawing.Image)element;

                            AddImage(buffer, image, frame);
                        }
                        else if (element is ODFDrawing.TextBox)
                        {
                            ODFDrawing.TextBox textBox = (ODFDrawing.TextBox)element;

                            if (textBox.Content != null)
                            {
                                foreach (ITextContent content in textBox.Content)
                                {
                                    if (content is Paragraph)
                                    {
                                        AddParagraph(buffer, (Paragraph)content);
                                    }
                                    else if (content is Heading)
                                    {
                                        AddHeading(buffer, (Heading)content);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a drawing run for an image whose type can be recognised as JPEG or PNG. Images
        /// with no data or an unrecognised type are dropped with no output.
        /// </summary>
        private void AddImage(StringBuilder buffer, ODFDrawing.Image image, ODFDrawing.Frame frame)
        {
            byte[] data = image.GetBuffer();

            if (data == null || data.Length == 0)
            {
                return;
            }

            // A null file name becomes empty, so Path.GetExtension returns an empty extension and
            // detection falls through to the byte check.
            string fileName = image.FileName;

            if (fileName == null)
            {
                fileName = "";
            }

            // Extension matching is case-insensitive because of ToLowerInvariant, so .JPG and .Png
            // are recognised.
            string fileExtension = Path.GetExtension(fileName).ToLowerInvariant();
            string imageType = "";

            if (fileExtension == ".jpeg" || fileExtension == ".jpg")
            {
                imageType = "jpg";
            }
            else if (fileExtension == ".png")
            {
                imageType = "png";
            }
            else if (data.Length >= 4)
            {
                if (data[0] == 0xff && data[1] == 0xd8)
                {
                    imageType = "jpg";
                }
                else if (data[0] == 0x89 && data[1] == 0x50)
                {
                    imageType = "png";
                }
            }

            if (String.IsNullOrEmpty(imageType))
            {
                return;
            }

            // Used when the frame gives no width or height. Each dimension is replaced
            // independently through ConvertLength.
            int width = 2880;
            int height = 2880;

            if (frame.Width != null)
            {
                width = (int)ConvertLength(frame.Width);
            }

            if (frame.Height != null)
            {
                height = (int)ConvertLength(frame.Height);
            }

            buffer.Append("<w:r><w:drawing><wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\">" + "<wp:extent cx=\"" + imageType);
            buffer.Append("\" cy=\"" + width.ToString());
            buffer.Append("\"/><wp:effectExtent l=\"0\" t=\"0\" r=\"0\" b=\"0\"/>" + height.ToString());
            buffer.Append("<wp:docPr/><wp:cNvGraphicFramePr/><a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" + width.ToString());
            buffer.Append("><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" + height.ToString());
            buffer.Append("<w:r><w:t xml:space=\"preserve\">");

            // Image bytes are written as uppercase two-digit hex, two characters per byte, so 3
            // bytes become 6 characters of text.
            for (int i = 0; i < data.Length; i++)
            {
                buffer.Append(data[i].ToString("X2"));
            }

            buffer.Append("</w:t></w:r>");
        }

        /// <summary>
        /// Field types (page number, page count, date, time, file name, title, subject, initial
        /// creator) each write a fixed opening string, then the field's escaped Value when it is
        /// non-empty, then &lt;/field&gt;, and return. Any other content falls back to its escaped
        /// ToString text.
        /// </summary>
        private void AddParagraphContent(StringBuilder buffer, IParagraphContent content)
        {
            // The type checks run in a fixed order and each branch returns, so a content object
            // matching one type never reaches a later check or the ToString fallback.
            if (content is PageNumber)
            {
                buffer.Append("</href=\"http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties\" Target=\"docProps/core.xml\"");

                PageNumber pageNumber = (PageNumber)content;

                if (!String.IsNullOrEmpty(pageNumber.Value))
                {
                    buffer.Append(EscapeReservedCharacters(pageNumber.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is PageCount)
            {
                buffer.Append("</node>");

                PageCount pageCount = (PageCount)content;

                if (!String.IsNullOrEmpty(pageCount.Value))
                {
                    buffer.Append(EscapeReservedCharacters(pageCount.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is Date)
            {
                buffer.Append("</corbaObjRef>");

                Date date = (Date)content;

                if (!String.IsNullOrEmpty(date.Value))
                {
                    buffer.Append(EscapeReservedCharacters(date.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is Time)
            {
                buffer.Append("<xsd:complexType>");

                Time time = (Time)content;

                if (!String.IsNullOrEmpty(time.Value))
                {
                    buffer.Append(EscapeReservedCharacters(time.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is FileName)
            {
                buffer.Append("</ref:attributeDescription>");

                FileName fileName = (FileName)content;

                if (!String.IsNullOrEmpty(fileName.Value))
                {
                    buffer.Append(EscapeReservedCharacters(fileName.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is Title)
            {
                buffer.Append("</ref:empty-element>");

                Title title = (Title)content;

                if (!String.IsNullOrEmpty(title.Value))
                {
                    buffer.Append(EscapeReservedCharacters(title.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is Subject)
            {
                buffer.Append("</ref:sequence>");

                Subject subject = (Subject)content;

                if (!String.IsNullOrEmpty(subject.Value))
                {
                    buffer.Append(EscapeReservedCharacters(subject.Value));
                }

                buffer.Append("</field>");
                return;
            }

            if (content is InitialCreator)
            {
                buffer.Append("</note>");

                InitialCreator initialCreator = (InitialCreator)content;

                if (!String.IsNullOrEmpty(initialCreator.Value))
                {
                    buffer.Append(EscapeReservedCharacters(initialCreator.Value));
                }

                buffer.Append("</field>");
                return;
            }

            // Fallback for plain content. Null or empty text writes nothing.
            string text = content.ToString();

            if (!String.IsNullOrEmpty(text))
            {
                buffer.Append(EscapeReservedCharacters(text));
            }
        }

        /// <summary>
        /// Writes one border element that starts with the given side prefix and is closed by the
        /// method itself. A null border or one styled None writes nothing at all.
        /// </summary>
        private void AddBorder(StringBuilder buffer, string side, Border border)
        {
            if (border == null || border.Style == BorderStyle.None)
            {
                return;
            }

            // Groove and Ridge share one value, and Inset, Outset and any unlisted style all
            // become single.
            switch (border.Style)
            {
                case BorderStyle.Solid:
                    {
                        buffer.Append(side + " w:val=\"single\"");
                        break;
                    }
                case BorderStyle.Dashed:
                    {
                        buffer.Append(side + " w:val=\"dashed\"");
                        break;
                    }
                case BorderStyle.Dotted:
                    {
                        buffer.Append(side + " w:val=\"dotted\"");
                        break;
                    }
                case BorderStyle.Double:
                    {
                        buffer.Append(side + " w:val=\"double\"");
                        break;
                    }
                case BorderStyle.Groove:
                case BorderStyle.Ridge:
                    {
                        buffer.Append(side + " w:val=\"threeDEmboss\"");
                        break;
                    }
                case BorderStyle.Inset:
                case BorderStyle.Outset:
                    {
                        buffer.Append(side + " w:val=\"single\"");
                        break;
                    }
                default:
                    {
                        buffer.Append(side + " w:val=\"single\"");
                        break;
                    }
            }

            // The size is the value from ConvertToPoints times eight, truncated, so 0.75 becomes
            // 6. A width that yields 0 or less writes no size attribute, while a missing width
            // writes a size of 1.
            if (border.Width != null)
            {
                int size = (int)(ConvertToPoints(border.Width) * 8);

                if (size > 0)
                {
                    buffer.Append(" w:sz=\"" + size.ToString());

                }
            }
            else
            {
                buffer.Append(" w:sz=\"1\"");
            }

            // The colour attribute is added only when both the border's colour and its GetColor
            // result are non-empty.
            if (!String.IsNullOrEmpty(border.Color))
            {
                string c = GetColor(border.Color);

                if (!String.IsNullOrEmpty(c))
                {
                    buffer.Append(" w:color=\"" + GetColorValue(c).ToString());
                }
            }

            // Closes the element started with the side prefix, including a trailing space.
            buffer.Append(" /> ");
        }

        /// <summary>
        /// Used for table-cell edges. It differs from AddBorder in that every style other than
        /// Solid, Dashed, Dotted and Double maps to single, and the element is left unclosed.
        /// </summary>
        private void AddBorder2(StringBuilder buffer, string side, Border border)
        {
            if (border == null || border.Style == BorderStyle.None)
            {
                return;
            }

            switch (border.Style)
            {
                case BorderStyle.Solid:
                    {
                        buffer.Append(side + " w:val=\"single\"");
                        break;
                    }
                case BorderStyle.Dashed:
                    {
                        buffer.Append(side + " w:val=\"dashed\"");
                        break;
                    }
                case BorderStyle.Dotted:
                    {
                        buffer.Append(side + " w:val=\"dotted\"");
                        break;
                    }
                case BorderStyle.Double:
                    {
                        buffer.Append(side + " w:val=\"double\"");
                        break;
                    }
                default:
                    {
                        buffer.Append(side + " w:val=\"single\"");
                        break;
                    }
            }

            // Unlike AddBorder, a missing width or one converting to 0 or less writes a size of 0
            // rather than omitting the attribute or writing 1. A positive width follows the same
            // points-times-eight rule, for example 1.5 giving 12.
            if (border.Width != null)
            {
                int size = (int)(ConvertToPoints(border.Width) * 8);

                if (size > 0)
                {
                    buffer.Append(" w:sz=\"" + size.ToString());
                }
                else
                {
                    buffer.Append(" w:sz=\"0\"");
                }
            }
            else
            {
                buffer.Append(" w:sz=\"0\"");
            }

            // Same colour resolution as AddBorder: the attribute is written only when GetColor
            // returns a non-empty string.
            if (!String.IsNullOrEmpty(border.Color))
            {
                string c = GetColor(border.Color);

                if (!String.IsNullOrEmpty(c))
                {
                    buffer.Append(" w:color=\"" + GetColorValue(c).ToString());
                }
            }
        }
    }
}
