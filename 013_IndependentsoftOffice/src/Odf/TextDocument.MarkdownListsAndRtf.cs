/*
 * Turns the document body into two text formats: list, frame, note and escaping helpers that build
 * Markdown text, and the RTF export that writes a complete RTF string. The Markdown helpers return
 * or append plain strings and call AppendParagraphContent to flatten inline content. ToRtf resets
 * the shared fontTable, colorTable and note counters, then runs CollectFontsAndColors to fill the
 * tables before they are written as the RTF header. It then walks the body, adding paragraph
 * breaks between blocks through a shared 'first' flag that the list helper also updates by
 * reference. The SaveAsRtf overloads only encode the ToRtf result as ASCII bytes and write it out.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Odf
{
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Writes one list as Markdown lines into builder, recursing into nested lists with level +
        /// 1. Each item's first paragraph or heading gets the list marker and later ones are
        /// indented as continuation lines. Items whose Content is null write nothing and take no
        /// number.
        /// </summary>
        private void AppendChildList(StringBuilder builder, List list, int level)
        {
            if (list.Items == null)
            {
                return;
            }

            // Local to this call, so a nested list restarts its own count at 1.
            int number = 1;

            // The list is numbered if its style holds any NumberLevelStyle at any level; otherwise
            // bullets are used. A missing style or a null Styles collection also means bullets.
            bool isNumbered = false;

            ListStyle listStyle = GetListStyle(list.Style);

            if (listStyle != null)
            {
                if (listStyle.Styles != null)
                {
                    foreach (IListStyleContent item in listStyle.Styles)
                    {
                        if (item is NumberLevelStyle)
                        {
                            isNumbered = true;
                            break;
                        }
                    }
                }
            }

            // Four spaces per nesting level, e.g. level 2 gives eight spaces before the marker.
            string levelStyle = new string(' ', level * 4);

            foreach (ListItem item in list.Items)
            {
                if (item.Content != null)
                {
                    // Only the first paragraph or heading of an item carries the marker, even when
                    // a nested list comes before it in the item.
                    bool isFirst = true;

                    foreach (ITextContent content in item.Content)
                    {
                        if (content is Paragraph)
                        {
                            Paragraph paragraph = (Paragraph)content;
                            StringBuilder buffer = new StringBuilder();

                            if (paragraph.Content != null)
                            {
                                foreach (IParagraphContent paragraphContent in paragraph.Content)
                                {
                                    buffer.Append(AppendParagraphContent(paragraphContent));
                                }
                            }

                            string paragraphTextValue = buffer.ToString();

                            // Example: the third item of a numbered list at level 1 is written as
                            // "    3. text"; a bullet list gives "    * text".
                            if (isFirst)
                            {
                                if (isNumbered)
                                {
                                    builder.AppendLine(levelStyle + number.ToString() + ". " + paragraphTextValue);
                                }
                                else
                                {
                                    builder.AppendLine(levelStyle + "* " + paragraphTextValue);
                                }

                                isFirst = false;                                
                            }
                            else
                            {
                                // Two extra spaces line the continuation text up under the text
                                // after a "* " marker.
                                builder.AppendLine(levelStyle + "  " + paragraphTextValue);
                            }
                           
                        }
                        else if (content is Heading)
                        {
                            Heading heading = (Heading)content;
                            StringBuilder buffer = new StringBuilder();

                            if (heading.Content != null)
                            {
                                foreach (IParagraphContent paragraphContent in heading.Content)
                                {
                                    buffer.Append(AppendParagraphContent(paragraphContent));
                                }
                            }

                            if (isFirst)
                            {
                                if (isNumbered)
                                {
                                    // The extra "\n" together with AppendLine leaves a blank line
                                    // after a heading inside a list item.
                                    builder.AppendLine(levelStyle + number.ToString() + ". " + buffer.ToString() + "\n");
                                }
                                else
                                {
                                    builder.AppendLine(levelStyle + "* " + buffer.ToString() + "\n");
                                }

                                isFirst = false;
                            }
                            else
                            {
                                builder.AppendLine(levelStyle + "  " + buffer.ToString() + "\n");
                            }
                        }
                        else if (content is List)
                        {
                            // Nested list lines are written immediately, between this item's own
                            // lines, so they appear under the current item.
                            AppendChildList(builder, (List)content, level + 1);
                        }
                    }

                    // Counted once per item that has Content, no matter how many paragraphs it
                    // holds.
                    number++;
                }
            }

            // Only the outermost call adds the blank line, so nested lists stay joined to their
            // parent.
            if (level == 0)
            {
                builder.AppendLine();
            }
        }

        /// <summary>
        /// Returns Markdown for the first usable element of a frame: an image link for an Image, or
        /// a quoted line for a TextBox with text. A TextBox with no text is skipped and the next
        /// element is tried; if nothing qualifies, an empty string is returned.
        /// </summary>
        private string AppendFrame(Independentsoft.Office.Odf.Drawing.Frame frame)
        {
            if(frame.Content != null)
            {
                foreach(Independentsoft.Office.Odf.Drawing.FrameContentElement element in frame.Content)
                {
                    if(element is Independentsoft.Office.Odf.Drawing.Image)
                    {
                        Independentsoft.Office.Odf.Drawing.Image image = (Independentsoft.Office.Odf.Drawing.Image)element;

                        // Alt text falls back from AlternativeText to Name to the literal "Image".
                        string altText = frame.AlternativeText ?? frame.Name ?? "Image";

                        string fileName = image.FileName ?? "";

                        // A name is only substituted when image data is present; an image with no
                        // file name and no bytes keeps an empty link target.
                        if (string.IsNullOrEmpty(fileName))
                        {
                            byte[] bytes = image.GetBuffer();

                            if (bytes != null && bytes.Length > 0)
                            {
                                fileName = image.FileName ?? "Image.jepg";
                            }
                        }

                        // The alt text is escaped for brackets and parentheses; the file name is
                        // inserted as it is.
                        return @"![" + EscapeTitle(altText) + "](" + fileName + ")";
                    }
                    else if(element is Independentsoft.Office.Odf.Drawing.TextBox)
                    {
                        Independentsoft.Office.Odf.Drawing.TextBox textBox = (Independentsoft.Office.Odf.Drawing.TextBox)element;

                        StringBuilder buffer = new StringBuilder();

                        if(textBox.Content != null)
                        {
                            foreach(ITextContent content in textBox.Content)
                            {
                                if(content is Paragraph)
                                {
                                    Paragraph paragraph = (Paragraph)content;

                                    if(paragraph.Content != null)
                                    {
                                        foreach (IParagraphContent paragraphContent in paragraph.Content)
                                        {
                                            buffer.Append(AppendParagraphContent(paragraphContent));
                                        }
                                    }

                                    // Each paragraph is followed by a space so the text box
                                    // becomes one line; the trailing space is removed by Trim
                                    // below.
                                    buffer.Append(" ");
                                }
                            }
                        }

                        // Example: paragraphs "Hello" and "world" become "> Hello world".
                        string textBoxText = buffer.ToString().Trim();

                        if(!string.IsNullOrEmpty(textBoxText))
                        {
                            return "> " + textBoxText;
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Flattens a note's paragraphs into a single line of plain text, joining paragraphs with
        /// one space. Only Text, Space and Tab pieces are kept, plus Text and Space directly inside
        /// an AttributedText one level down; other content kinds are dropped.
        /// </summary>
        private string AppendNote(Note note)
        {
            StringBuilder buffer = new StringBuilder();

            if(note.Content != null)
            {
                foreach (ITextContent content in note.Content)
                {
                    if (content is Paragraph)
                    {
                        Paragraph paragraph = (Paragraph)content;

                        if (paragraph.Content != null)
                        {
                            foreach (IParagraphContent paragraphContent in paragraph.Content)
                            {
                                if (paragraphContent is Text)
                                {
                                    buffer.Append(((Text)paragraphContent).Value);
                                }
                                else if(paragraphContent is AttributedText)
                                {
                                    AttributedText attributedText = (AttributedText)paragraphContent;

                                    if(attributedText.Content != null)
                                    {
                                        foreach (IParagraphContent attributedParagraphContent in attributedText.Content)
                                        {
                                            if (attributedParagraphContent is Text)
                                            {
                                                buffer.Append(((Text)attributedParagraphContent).Value);
                                            }
                                            else if (attributedParagraphContent is Space)
                                            {
                                                buffer.Append(' ');
                                            }
                                        }
                                    }                                    
                                }
                                else if(paragraphContent is Space)
                                {
                                    buffer.Append(' ');
                                }
                                else if(paragraphContent is Tab)
                                {
                                    // A tab is written as a single space, the same as Space.
                                    buffer.Append(' ');
                                }                                
                            }
                        }

                        // Adds a separator after each paragraph unless the text already ends in a
                        // space, so paragraphs "A" and "B" become "A B" and not "A  B".
                        if(buffer.Length > 0 && buffer[buffer.Length - 1] != ' ')
                        {
                            buffer.Append(' ');
                        }                      
                    }
                }
            }

            // TrimEnd with null removes all trailing white space, including the last paragraph's
            // separator.
            return buffer.ToString().TrimEnd(null);
        }

        /// <summary>
        /// Puts a backslash before Markdown punctuation so it is read as literal text, e.g. "a*b_c"
        /// becomes "a\*b\_c". Null or empty input gives an empty string.
        /// </summary>
        private string EscapeText(string text)
        {
            if(string.IsNullOrEmpty(text))
            {
                return "";
            }

            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                switch (c)
                {
                    case '\\':
                        builder.Append(@"\\");
                        break;
                    case '`':
                        builder.Append(@"\`");
                        break;
                    case '*':
                        builder.Append(@"\*");
                        break;
                    case '_':
                        builder.Append(@"\_");
                        break;
                    case '{':
                        builder.Append(@"\{");
                        break;
                    case '}':
                        builder.Append(@"\}");
                        break;
                    case '[':
                        builder.Append(@"\[");
                        break;
                    case ']':
                        builder.Append(@"\]");
                        break;
                    case '<':
                        builder.Append(@"\<");
                        break;
                    case '>':
                        builder.Append(@"\>");
                        break;
                    case '#':
                        // '#' is escaped only where it could start a heading: at the start of the
                        // text or right after a newline. "#1" becomes "\#1" while "x#1" is
                        // unchanged.
                        if (i == 0 || text[i - 1] == '\n')
                        {
                            builder.Append(@"\#");
                        }
                        else
                        {
                            builder.Append("#");
                        }
                        break;
                    case '|':
                        builder.Append(@"\|");
                        break;
                    case '~':
                        builder.Append(@"\~");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Escapes brackets and parentheses so the text can sit inside a Markdown image or link
        /// label, e.g. "a(b)" becomes "a\(b\)". Each replacement adds a backslash but no new
        /// bracket of another kind, so the chained calls do not affect each other.
        /// </summary>
        private string EscapeTitle(string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return "";
            }

            return title.Replace("[", @"\[").Replace("]", @"\]").Replace("(", @"\(").Replace(")", @"\)");
        }

        /// <summary>
        /// Defaults to not overwriting, so the call fails if the file already exists.
        /// </summary>
        public void SaveAsRtf(string file)
        {
            SaveAsRtf(file, false);
        }

        public void SaveAsRtf(string file, bool overwrite)
        {
            // CreateNew throws an IOException when the file exists; Create truncates and replaces
            // it.
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            using (FileStream stream = new FileStream(file, mode, FileAccess.Write))
            {
                string toRtf = ToRtf();

                // ASCII encoding turns any character above 127 left in the RTF string into '?'.
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(toRtf);

                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Writes at the stream's current position and neither flushes nor closes it; the caller
        /// keeps ownership of the stream.
        /// </summary>
        public void SaveAsRtf(Stream stream)
        {
            string toRtf = ToRtf();

            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(toRtf);

            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Builds a complete RTF document: header with font and color tables, page setup, then the
        /// body content. Each call rebuilds the shared tables and note counters from scratch, so
        /// repeated calls give independent results.
        /// </summary>
        public string ToRtf()
        {
            fontTable = new List<string>();
            colorTable = new List<string>();

            exportFootnoteCount = 0;
            exportEndnoteCount = 0;

            // Called before CollectFontsAndColors so that whatever it registers takes the first
            // slots of the font table.
            GetFontIndex("\n");

            // Index 0 is a placeholder that matches the empty first entry written as the leading
            // ";" of \colortbl, so real colors start at index 1.
            colorTable.Add("");

            CollectFontsAndColors();

            StringBuilder builder = new StringBuilder();

            builder.Append(@"{\rtf1\ansi\ansicpg1252\deff0");
            builder.Append(@"{\fonttbl");

            for (int i = 0; i < fontTable.Count; i++)
            {
                // Each font becomes an entry such as "{\f1\fnil\fcharset0 Name;}", with its list
                // index as the font number used by \fN in the body.
                builder.Append(@"{\f" + i.ToString() + @"\fnil\fcharset0 " + fontTable[i] + ";}\r\n");
            }

            builder.Append(@"}");

            builder.Append(@"{\colortbl;");

            for (int i = 1; i < colorTable.Count; i++)
            {
                string color = colorTable[i];

                // Six hex digits are split into pairs, e.g. "FF8000" gives \red255\green128\blue0.
                // Non-hex digits make Convert.ToInt32 throw a FormatException.
                if(color.Length == 6)
                {
                    int red = Convert.ToInt32(color.Substring(0, 2), 16);
                    int green = Convert.ToInt32(color.Substring(2, 2), 16);
                    int blue = Convert.ToInt32(color.Substring(4, 2), 16);

                    builder.Append(@"\red" + red.ToString() + @"\green" + green.ToString() + @"\blue" + blue.ToString() + ";" + "\r\n");
                }
                else
                {
                    // Any value that is not six characters long is written as black, which keeps
                    // every index in the table valid.
                    builder.Append(@"\red0\green0\blue0;" + "\r\n");
                }                
            }

            builder.Append(@"}");

            AppendPageSetup(builder);

            builder.Append("");

            // Tracks whether any block has been written yet, so "\pard\par" is placed only between
            // blocks and never before the first.
            bool first = true;

            foreach (ITextContent content in Body.Content)
            {
                if (content is Paragraph)
                {
                    if(!first)
                    {
                        builder.Append(@"\pard\par");
                    }

                    AppendRtfParagraph(builder, (Paragraph)content);
                    first = false;
                }
                else if (content is Heading)
                {
                    if (!first)
                    {
                        builder.Append(@"\pard\par");
                    }

                    AppendRtfHeading(builder, (Heading)content);
                    first = false;
                }
                else if (content is List)
                {                                
                    // The list writer receives 'first' by reference so it can add its own breaks
                    // and clear the flag.
                    AppendList(builder, (List)content, 0, ref first);                                
                }
                else if (content is Table)
                {
                    AppendTable(builder, (Table)content);
                    first = false;
                }
                else if(content is Section)
                {
                    // Only the direct children of a section are written, with the same four block
                    // kinds as the body; other element kinds are skipped.
                    Section section = (Section)content;

                    if(section.Content != null)
                    {
                        foreach (IContentElement element in section.Content)
                        {
                            if (element is Paragraph)
                            {
                                if (!first)
                                {
                                    builder.Append(@"\pard\par");
                                }

                                AppendRtfParagraph(builder, (Paragraph)element);
                                first = false;
                            }
                            else if (element is Heading)
                            {
                                if (!first)
                                {
                                    builder.Append(@"\pard\par");
                                }

                                AppendRtfHeading(builder, (Heading)element);
                                first = false;
                            }
                            else if (element is List)
                            {
                                AppendList(builder, (List)element, 0, ref first);                                            
                            }
                            else if (element is Table)
                            {
                                AppendTable(builder, (Table)element);
                                first = false;
                            }
                        }
                    }                                
                }
            }

            // Closes the group opened by "{\rtf1", which ends the document.
            builder.Append(@"}");

            return builder.ToString();            
        }

        /// <summary>
        /// Writes page size and margins in twips. The defaults are 12240 x 15840 twips, 8.5 x 11
        /// inches at 1440 per inch, with 1 inch top and bottom and 1.25 inch left and right
        /// margins. Only the first master page is read, and any value it leaves unset keeps its
        /// default.
        /// </summary>
        private void AppendPageSetup(StringBuilder builder)
        {
            double width = 12240;
            double height = 15840;

            double topMargin = 1440;
            double bottomMargin = 1440;
            double leftMargin = 1800;
            double rightMargin = 1800;

            if (commonStyles != null)
            {
                if (commonStyles.MasterStyles != null)
                {
                    if (commonStyles.MasterStyles.MasterPages != null)
                    {
                        // Every path through this loop ends in a break, so at most one master page
                        // is used.
                        foreach (Independentsoft.Office.Odf.Styles.MasterPage masterPage in commonStyles.MasterStyles.MasterPages)
                        {
                            string pageLayout = masterPage.PageLayout;

                            // A master page without a layout name or a resolvable layout leaves
                            // all defaults in place.
                            if(string.IsNullOrEmpty(pageLayout))
                            {
                                break;
                            }

                            PageLayout pageStyle = GetPageLayout(pageLayout);

                            if(pageStyle == null)
                            {
                                break;
                            }
                            
                            if(pageStyle.PageLayoutProperties == null)
                            {
                                break;
                            }

                            PageLayoutProperties properties = pageStyle.PageLayoutProperties;

                            if(properties.PageWidth != null)
                            {
                                width = DecodeToTwips(properties.PageWidth);
                            }

                            if (properties.PageHeight != null)
                            {
                                height = DecodeToTwips(properties.PageHeight);
                            }

                            if (properties.LeftMargin != null)
                            {
                                leftMargin = DecodeToTwips(properties.LeftMargin);
                            }

                            if (properties.RightMargin != null)
                            {
                                rightMargin = DecodeToTwips(properties.RightMargin);
                            }

                            if (properties.TopMargin != null)
                            {
                                topMargin = DecodeToTwips(properties.TopMargin);
                            }

                            // Stopping here when the bottom margin is missing keeps the default
                            // bottom margin and any values already read above.
                            if (properties.BottomMargin == null)
                            {
                                break;
                            }

                            bottomMargin = DecodeToTwips(properties.BottomMargin);

                            break;                                                        
                        }
                    }
                }
            }            

            // Casting to int truncates any fraction of a twip, e.g. 1440.9 is written as 1440.
            builder.Append(@"\paperw" + ((int)width).ToString());
            builder.Append(@"\paperh" + ((int)height).ToString());
            builder.Append(@"\margl" + ((int)leftMargin).ToString());
            builder.Append(@"\margr" + ((int)rightMargin).ToString());
            builder.Append(@"\margt" + ((int)topMargin).ToString());
            builder.Append(@"\margb" + ((int)bottomMargin).ToString());
        }

        /// <summary>
        /// Starts a new paragraph in RTF and writes its inline content. It adds no break before
        /// itself; ToRtf inserts "\pard\par" between blocks. A null paragraph writes nothing.
        /// </summary>
        private void AppendRtfParagraph(StringBuilder builder, Paragraph paragraph)
        {
            if (paragraph == null)
            {
                return;
            }

            // \pard resets paragraph formatting so settings from the previous paragraph do not
            // carry over.
            builder.Append(@"\pard");
            
            AppendParagraphStyle(builder, paragraph.Style);

            // The space ends the last control word, so the first letter of the text is not read as
            // part of it.
            builder.Append(@" ");

            if (paragraph.Content != null)
            {
                foreach (IParagraphContent content in paragraph.Content)
                {
                    GetRtf(builder, content);
                }
            }
        }
    }
}
