// Members of TextDocument that its parts in 013/src/Odf call and that no part declares: the body and
// automatic-styles accessors, the parts kept as read, the state of the Markdown and RTF exporters, the
// RTF block writers that ToRtf (TextDocument.MarkdownListsAndRtf.cs) calls (headings, paragraph formatting, inline runs, lists,
// tables) and the core of the HTML exporter (document, block and inline content), which the list, table
// and CSS parts (TextDocument.HtmlListsAndTables.cs, .CssProperties.cs, .StyleLookup.cs) call into.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public partial class TextDocument
    {
        /// <summary>
        /// The thumbnail and preview image parts, kept as read and written back on save.
        /// </summary>
        internal byte[] thumbnail;
        internal byte[] previewImage;

        // Markdown: footnote and endnote counters and the note definitions written after the body.
        private int footnoteCount;
        private int endnoteCount;
        private List<string> footnoteDefinitions = new List<string>();
        private List<string> endnoteDefinitions = new List<string>();

        // RTF: the font and colour tables; the note export's footnote and endnote counters (ToRtf resets them).
        private List<string> fontTable = new List<string>();
        private List<string> colorTable = new List<string>();
        private int exportFootnoteCount;
        private int exportEndnoteCount;

        /// <summary>
        /// The body of the document (office:body): the paragraphs, headings, lists, tables and
        /// sections in document order.
        /// </summary>
        public TextDocumentBody Body
        {
            get { return content.TextDocumentBody; }
        }

        /// <summary>
        /// The automatic styles of the content part.
        /// </summary>
        public AutomaticStyles AutomaticStyles
        {
            get { return content.AutomaticStyles; }
        }

        /// <summary>
        /// RTF heading: a paragraph in bold, sized by level (level 1 is 16pt, each level below 2pt
        /// smaller, never under 11pt).
        /// </summary>
        private void AppendRtfHeading(StringBuilder builder, Heading heading)
        {
            if (heading == null)
            {
                return;
            }

            int level = Math.Min(Math.Max(heading.Level, 1), 6);
            int halfPoints = Math.Max(32 - (level - 1) * 4, 22);

            builder.Append(@"\pard");
            AppendParagraphStyle(builder, heading.Style);
            builder.Append(@"\b\fs" + halfPoints.ToString() + " ");

            if (heading.Content != null)
            {
                foreach (IParagraphContent headingContent in heading.Content)
                {
                    GetRtf(builder, headingContent);
                }
            }

            builder.Append(@"\b0\fs24");
        }

        /// <summary>
        /// Paragraph formatting from a paragraph style: alignment, indents, spacing and the
        /// character formatting of its text properties.
        /// </summary>
        private void AppendParagraphStyle(StringBuilder builder, string styleName)
        {
            ParagraphStyle style = string.IsNullOrEmpty(styleName) ? null : GetParagraphStyle(styleName);

            if (style == null)
            {
                return;
            }

            ParagraphProperties properties = style.ParagraphProperties;

            if (properties != null)
            {
                switch (properties.TextAlignment)
                {
                    case TextAlignment.Center: builder.Append(@"\qc"); break;
                    case TextAlignment.Right:
                    case TextAlignment.End: builder.Append(@"\qr"); break;
                    case TextAlignment.Justify: builder.Append(@"\qj"); break;
                    case TextAlignment.Left:
                    case TextAlignment.Start: builder.Append(@"\ql"); break;
                }

                if (properties.LeftMargin != null)
                {
                    builder.Append(@"\li" + ((int)DecodeToTwips(properties.LeftMargin)).ToString());
                }

                if (properties.RightMargin != null)
                {
                    builder.Append(@"\ri" + ((int)DecodeToTwips(properties.RightMargin)).ToString());
                }

                if (properties.TextIndent != null)
                {
                    builder.Append(@"\fi" + ((int)DecodeToTwips(properties.TextIndent)).ToString());
                }

                if (properties.TopMargin != null)
                {
                    builder.Append(@"\sb" + ((int)DecodeToTwips(properties.TopMargin)).ToString());
                }

                if (properties.BottomMargin != null)
                {
                    builder.Append(@"\sa" + ((int)DecodeToTwips(properties.BottomMargin)).ToString());
                }
            }

            TextProperties text = style.TextProperties;

            if (text != null)
            {
                AppendRtfCharacterFormat(builder, text.Font, text.FontSize, text.FontWeight, text.FontStyleType, text.Color);
            }
        }

        private void AppendRtfCharacterFormat(StringBuilder builder, string font, Size fontSize, FontWeight fontWeight, FontStyleType fontStyleType, string color)
        {
            if (!string.IsNullOrEmpty(font))
            {
                builder.Append(@"\f" + GetFontIndex(font).ToString());
            }

            if (fontSize != null)
            {
                builder.Append(@"\fs" + ((int)(DecodeToTwips(fontSize) / 10)).ToString());
            }

            if (fontWeight == FontWeight.Bold)
            {
                builder.Append(@"\b");
            }

            if (fontStyleType == FontStyleType.Italic || fontStyleType == FontStyleType.Oblique)
            {
                builder.Append(@"\i");
            }

            string rtfColor = FormatColor(color);

            if (rtfColor != null)
            {
                builder.Append(@"\cf" + GetColorIndex(rtfColor).ToString());
            }
        }

        /// <summary>
        /// Inline content as RTF: text, spaces, tabs, line breaks, formatted spans (in a group),
        /// links and note text.
        /// </summary>
        private void GetRtf(StringBuilder builder, IParagraphContent paragraphContent)
        {
            if (paragraphContent is Text)
            {
                builder.Append(EncodeText(((Text)paragraphContent).Value));
            }
            else if (paragraphContent is Space)
            {
                int count = ((Space)paragraphContent).Count > 0 ? ((Space)paragraphContent).Count : 1;
                builder.Append(new string(' ', count));
            }
            else if (paragraphContent is Tab)
            {
                builder.Append(@"\tab ");
            }
            else if (paragraphContent is LineBreak)
            {
                builder.Append(@"\line ");
            }
            else if (paragraphContent is AttributedText)
            {
                AttributedText span = (AttributedText)paragraphContent;
                TextStyle style = string.IsNullOrEmpty(span.Style) ? null : GetTextStyle(span.Style);

                builder.Append("{");

                if (style != null)
                {
                    AppendRtfCharacterFormat(builder, style.Font, style.FontSize, style.FontWeight, style.FontStyleType, style.Color);

                    if (style.UnderlineType != UnderlineType.NotSet && style.UnderlineType != UnderlineType.None)
                    {
                        builder.Append(@"\ul");
                    }
                }

                builder.Append(" ");

                foreach (IParagraphContent spanContent in span.Content)
                {
                    GetRtf(builder, spanContent);
                }

                builder.Append("}");
            }
            else if (paragraphContent is Hyperlink)
            {
                foreach (IParagraphContent linkContent in ((Hyperlink)paragraphContent).Content)
                {
                    GetRtf(builder, linkContent);
                }
            }
            else if (paragraphContent is Note)
            {
                builder.Append(@"{\super " + EncodeText(((Note)paragraphContent).Citation ?? "") + "}");
                builder.Append(@"{\footnote " + EncodeText(AppendNote((Note)paragraphContent)) + "}");
            }
        }

        /// <summary>
        /// RTF list: one paragraph per item with a bullet or number, indented 360 twips a level.
        /// first tells whether nothing has been written yet, so no break precedes the list.
        /// </summary>
        private void AppendList(StringBuilder builder, List list, int level, ref bool first)
        {
            if (list.Items == null)
            {
                return;
            }

            bool numbered = false;
            ListStyle listStyle = string.IsNullOrEmpty(list.Style) ? null : GetListStyle(list.Style);

            if (listStyle != null && listStyle.Styles != null)
            {
                foreach (IListStyleContent style in listStyle.Styles)
                {
                    if (style is NumberLevelStyle)
                    {
                        numbered = true;
                        break;
                    }
                }
            }

            int number = 0;

            foreach (ListItem item in list.Items)
            {
                number++;

                if (item.Content == null)
                {
                    continue;
                }

                foreach (ITextContent itemContent in item.Content)
                {
                    if (itemContent is List)
                    {
                        AppendList(builder, (List)itemContent, level + 1, ref first);
                        continue;
                    }

                    IList<IParagraphContent> inline = itemContent is Paragraph ? ((Paragraph)itemContent).Content : itemContent is Heading ? ((Heading)itemContent).Content : null;

                    if (inline == null)
                    {
                        continue;
                    }

                    if (!first)
                    {
                        builder.Append(@"\pard\par");
                    }

                    int indent = 360 * (level + 1);
                    builder.Append(@"\pard\li" + indent.ToString() + @"\fi-360 ");
                    builder.Append(numbered ? number.ToString() + "." : @"\bullet");
                    builder.Append(@"\tab ");

                    foreach (IParagraphContent paragraphContent in inline)
                    {
                        GetRtf(builder, paragraphContent);
                    }

                    first = false;
                }
            }
        }

        /// <summary>
        /// RTF table: one row per row, cells of equal width across the 6.5-inch text width, the
        /// text of each cell's paragraphs.
        /// </summary>
        private void AppendTable(StringBuilder builder, Table table)
        {
            foreach (Row row in table.GetAllRows())
            {
                if (row.Cells == null || row.Cells.Count == 0)
                {
                    continue;
                }

                int cellWidth = 9360 / row.Cells.Count;
                builder.Append(@"\pard\par\trowd");

                for (int i = 1; i <= row.Cells.Count; i++)
                {
                    builder.Append(@"\cellx" + (cellWidth * i).ToString());
                }

                foreach (Cell cell in row.Cells)
                {
                    builder.Append(@"\pard\intbl ");
                    bool firstParagraph = true;

                    foreach (ICellContent cellContent in cell.Content)
                    {
                        IList<IParagraphContent> inline = cellContent is Paragraph ? ((Paragraph)cellContent).Content : cellContent is Heading ? ((Heading)cellContent).Content : null;

                        if (inline == null)
                        {
                            continue;
                        }

                        if (!firstParagraph)
                        {
                            builder.Append(@"\line ");
                        }

                        foreach (IParagraphContent paragraphContent in inline)
                        {
                            GetRtf(builder, paragraphContent);
                        }

                        firstParagraph = false;
                    }

                    builder.Append(@"\cell");
                }

                builder.Append(@"\row");
            }
        }

        private void AppendWritingModeAttribute(StringBuilder result, WritingMode writingMode)
        {
            result.Append("style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\" ");
        }

        /// <summary>
        /// The document as an HTML page. With an image folder, pictures are written into it and
        /// linked; without one they are embedded as data URIs.
        /// </summary>
        private string ToHtml(string imageFolder)
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"UTF-8\">");
            html.AppendLine("</head>");
            html.AppendLine("<body>");

            foreach (ITextContent bodyContent in Body.Content)
            {
                html.Append(ContentToHtml(bodyContent, imageFolder));
            }

            html.AppendLine("</body>");
            html.AppendLine("</html>");

            return html.ToString();
        }

        /// <summary>
        /// One block: a heading, paragraph, list, table or section.
        /// </summary>
        private string ContentToHtml(IContentElement element, string path)
        {
            if (element is Heading)
            {
                Heading heading = (Heading)element;
                int level = Math.Min(Math.Max(heading.Level, 1), 6);
                return "<h" + level + GetParagraphStyleAttribute(heading.Style) + ">" + InlineToHtml(heading.Content, path) + "</h" + level + ">\r\n";
            }

            if (element is Paragraph)
            {
                Paragraph paragraph = (Paragraph)element;
                return "<p" + GetParagraphStyleAttribute(paragraph.Style) + ">" + InlineToHtml(paragraph.Content, path) + "</p>\r\n";
            }

            if (element is List)
            {
                return ListToHtml((List)element, path, 1);
            }

            if (element is Table)
            {
                return TableToHtml((Table)element, path);
            }

            if (element is Section)
            {
                StringBuilder html = new StringBuilder();
                html.Append("<div>\r\n");

                foreach (ITextContent sectionContent in ((Section)element).Content)
                {
                    html.Append(ContentToHtml(sectionContent, path));
                }

                html.Append("</div>\r\n");
                return html.ToString();
            }

            return "";
        }

        private string InlineToHtml(IList<IParagraphContent> inline, string path)
        {
            StringBuilder html = new StringBuilder();

            if (inline != null)
            {
                foreach (IParagraphContent paragraphContent in inline)
                {
                    html.Append(ParagraphContentToHtml(paragraphContent, path));
                }
            }

            return html.ToString();
        }

        /// <summary>
        /// One piece of inline content: text, spaces, tabs, breaks, spans, links, notes and images.
        /// </summary>
        private string ParagraphContentToHtml(IParagraphContent paragraphContent, string path)
        {
            if (paragraphContent is Text)
            {
                return WebUtility.HtmlEncode(((Text)paragraphContent).Value);
            }

            if (paragraphContent is Space)
            {
                int count = ((Space)paragraphContent).Count > 0 ? ((Space)paragraphContent).Count : 1;
                StringBuilder spaces = new StringBuilder();

                for (int i = 0; i < count; i++)
                {
                    spaces.Append("&#160;");
                }

                return spaces.ToString();
            }

            if (paragraphContent is Tab)
            {
                return "&#9;";
            }

            if (paragraphContent is LineBreak)
            {
                return "<br/>";
            }

            if (paragraphContent is AttributedText)
            {
                AttributedText span = (AttributedText)paragraphContent;
                return "<span" + GetTextStyleAttribute(span.Style) + ">" + InlineToHtml(span.Content, path) + "</span>";
            }

            if (paragraphContent is Hyperlink)
            {
                Hyperlink hyperlink = (Hyperlink)paragraphContent;
                return "<a href=\"" + WebUtility.HtmlEncode(hyperlink.Location ?? "") + "\">" + InlineToHtml(hyperlink.Content, path) + "</a>";
            }

            if (paragraphContent is Note)
            {
                Note note = (Note)paragraphContent;
                return "<sup title=\"" + WebUtility.HtmlEncode(AppendNote(note)) + "\">" + WebUtility.HtmlEncode(note.Citation ?? "") + "</sup>";
            }

            if (paragraphContent is Drawing.Frame)
            {
                return FrameToHtml((Drawing.Frame)paragraphContent, path);
            }

            return "";
        }

        private string FrameToHtml(Drawing.Frame frame, string path)
        {
            foreach (Drawing.FrameContentElement element in frame.Content)
            {
                Drawing.Image image = element as Drawing.Image;

                if (image == null || image.FileName == null)
                {
                    continue;
                }

                string fileName = image.FileName.StartsWith("./") ? image.FileName.Substring(2) : image.FileName;
                byte[] data = inputFileTable[fileName];

                if (data == null)
                {
                    return "";
                }

                string source;

                if (path != null)
                {
                    Directory.CreateDirectory(path);
                    string localName = System.IO.Path.GetFileName(fileName);
                    File.WriteAllBytes(System.IO.Path.Combine(path, localName), data);
                    source = System.IO.Path.GetFileName(path) + "/" + localName;
                }
                else
                {
                    source = "data:" + OdfHtmlUtil.GetImageMimeType(fileName) + ";base64," + System.Convert.ToBase64String(data);
                }

                return "<img src=\"" + WebUtility.HtmlEncode(source) + "\" alt=\"" + WebUtility.HtmlEncode(frame.AlternativeText ?? "") + "\"/>";
            }

            return "";
        }
    }
}
