/*
 * Turns HTML text into the Word body by parsing it with MarkupParser and walking the resulting
 * node tree. Block elements such as p, div, h1 to h6, table, ul and ol each become their own
 * paragraph, table or list paragraphs. Loose text, br and img at block level go into one shared
 * "current paragraph", and any block element resets that paragraph. Inside a paragraph, inline
 * tags add to an InlineCss object that each nested call receives. Style attributes on paragraphs
 * and table cells are parsed into paragraph and cell properties by the ApplyHtmlStyle overloads.
 */
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Tables;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Word document. 
    /// </summary>
	public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Puts a backslash in front of each backslash, square bracket, angle bracket, hash and
        /// backtick, so "a[b]" becomes "a\[b\]"; null or empty input gives an empty string.
        /// </summary>
        private string Escape(string stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
            {
                return "";
            }

            StringBuilder stringBuilder = new StringBuilder();

            foreach (char character in stringValue)
            {
                if (character == '\\' || character == '[' || character == ']' || character == '<' || character == '>' || character == '#' || character == '`')
                {
                    stringBuilder.Append("\\");
                }

                stringBuilder.Append(character);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
	    /// Loads a document from an HTML file. 
	    /// </summary>
	    /// <param name="file">The HTML file.</param>
        public void LoadFromHtml(string file)
        {
            // File.ReadAllText detects the encoding from a byte order mark and falls back to
            // UTF-8, then the text is handled exactly as in LoadFromHtmlString.
            string htmlContent = File.ReadAllText(file);

            LoadFromHtmlString(htmlContent);
        }

        /// <summary>
	    /// Loads a document from an HTML string. 
	    /// </summary>
	    /// <param name="htmlContent">The HTML content.</param>
        public void LoadFromHtmlString(string htmlContent)
        {
            // The body is replaced before parsing, so any earlier content is discarded even when
            // the HTML yields nothing.
            body = new Body();

            MarkupParser htmlParser = new MarkupParser(htmlContent);

            // Only the first body element is used; any content outside it, such as the head, is
            // ignored.
            List<MarkupNode> bodyTags = htmlParser.FindElements("body");
            MarkupNode root = null;

            if (bodyTags.Count > 0)
            {
                root = bodyTags[0];
            }
            else
            {
                // Fragments without a body tag are converted from the parser's root node instead.
                root = htmlParser.Root;
            }

            if (root != null)
            {
                // Passing null selects the Paragraph overload, because null cannot convert to the
                // bool of the list overload; no current paragraph exists yet.
                Convert(root, body, null);
            }            
        }

        /// <summary>
        /// Block-level walker: it adds paragraphs, tables and list items to the body in document
        /// order. paragraph is the open paragraph that loose inline content is added to. It is a
        /// value parameter, so a paragraph opened inside a recursive call is not seen by the
        /// caller: for "&lt;span&gt;a&lt;/span&gt;b" with no open paragraph, "a" and "b" end up in
        /// two separate paragraphs.
        /// </summary>
        private void Convert(MarkupNode htmlNode, Body body, Paragraph paragraph)
        {
            if (htmlNode == null)
            {
                return;
            }

            foreach (MarkupNode childNode in htmlNode.Children)
            {
                // Unlike the inline overload, whitespace-only text is not skipped here, so a
                // newline between two p elements also opens a paragraph of its own.
                if (childNode.IsText)
                {
                    if (paragraph == null)
                    {
                        paragraph = new Paragraph();
                        body.Add(paragraph);
                    }

                    Run run = new Run();
                    run.AddText(childNode.Text);

                    paragraph.Add(run);                    
                }
                else
                {
                    // Tag names are lower-cased, so matching is case-insensitive ("P" and "p" both
                    // match).
                    string tagName = childNode.Name.ToLower();

                    switch (tagName)
                    {
                        case "div":
                        case "p":
                        {
                            Paragraph innerParagraph = ConvertParagraph(childNode);
                            body.Add(innerParagraph);

                            // Clearing the open paragraph makes any text after a block element
                            // start a new paragraph instead of joining the one before the block.
                            paragraph = null;
                            break;
                        }
                        case "h1":
                        case "h2":
                        case "h3":
                        case "h4":
                        case "h5":
                        case "h6":
                        {
                            Paragraph innerParagraph = ConvertParagraph(childNode);
                            ApplyHeading(innerParagraph, tagName);
                            body.Add(innerParagraph);

                            paragraph = null;
                            break;
                        }
                        case "table":
                        {
                            Table table = ConvertTable(childNode);
                            body.Add(table);

                            paragraph = null;
                            break;
                        }
                        case "ul":
                        case "ol":
                        {
                            // The bool argument selects the list overload; true marks an ordered
                            // list.
                            Convert(childNode, body, tagName == "ol");
                            paragraph = null;
                            break;
                        }
                        case "br":
                        {
                            if (paragraph == null)
                            {
                                paragraph = new Paragraph();
                                body.Add(paragraph);
                            }

                            Run run = new Run();
                            run.AddBreak();
                            paragraph.Add(run);
                            break;
                        }
                        case "img":
                        {
                            if (paragraph == null)
                            {
                                paragraph = new Paragraph();
                                body.Add(paragraph);
                            }

                            // Calls the two-argument overload, which adds a text run built from
                            // the img element's attributes rather than an image.
                            Convert(childNode, paragraph);
                            break;
                        }
                        default:
                        {
                            // Any other element, including inline tags such as b or span, is
                            // walked with the same open paragraph, so its text is kept but its
                            // formatting tag has no effect at this level.
                            Convert(childNode, body, paragraph);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one paragraph from a block element. The element's style attribute sets paragraph
        /// properties, and its children are converted starting from an empty InlineCss, so no
        /// inherited run formatting applies.
        /// </summary>
        private Paragraph ConvertParagraph(MarkupNode htmlNode)
        {
            Paragraph paragraph = new Paragraph();

            string style = htmlNode.GetAttribute("style");

            if (!string.IsNullOrEmpty(style))
            {
                ApplyHtmlStyle(paragraph, style);
            }

            InlineCss textProperties = new InlineCss();

            Convert(htmlNode, paragraph, textProperties);

            return paragraph;
        }

        /// <summary>
        /// Inline walker: it adds runs and hyperlinks to one paragraph. textProperties holds the
        /// formatting built up by the enclosing tags; each tag case changes a per-child object and
        /// recurses, so for "&lt;b&gt;&lt;i&gt;x&lt;/i&gt;&lt;/b&gt;" the run x gets both Bold and
        /// Italic set.
        /// </summary>
        private void Convert(MarkupNode htmlNode, Paragraph paragraph, InlineCss textProperties)
        {
            using (IEnumerator<MarkupNode> i = htmlNode.Children.GetEnumerator())
            {
                while (i.MoveNext())
                {
                    MarkupNode childNode = i.Current;

                    if (childNode.IsText)
                    {
                        // Whitespace-only text is dropped, so the single space in "<b>a</b>
                        // <i>b</i>" does not survive and the two words are joined.
                        if (string.IsNullOrWhiteSpace(childNode.Text))
                        {
                            continue;
                        }

                        Run run = new Run(childNode.Text);
                        Convert(run, textProperties);
                        paragraph.Add(run);
                    }
                    else
                    {
                        string tagName = childNode.Name.ToLower();

                        // Each child element starts from Copy() of the inherited properties, and
                        // the cases below set flags on that result only, so formatting meant for
                        // one element is not applied to its siblings.
                        InlineCss innerTextProperties = textProperties.Copy();

                        switch (tagName)
                        {
                            case "a":
                            {
                                Hyperlink hyperlink = new Hyperlink();
                                hyperlink.Target = childNode.GetAttribute("href");
                                hyperlink.ToolTip = childNode.GetAttribute("title");

                                // Only the link's direct text children become runs; elements
                                // nested inside the link, and their text, are skipped.
                                foreach (MarkupNode tagNode in childNode.Children)
                                {
                                    if (tagNode.IsText)
                                    {
                                        Run run = new Run(tagNode.Text);
                                        Convert(run, innerTextProperties);
                                        // Colour and underline are set after the inherited
                                        // formatting is applied, so every link run is blue and
                                        // single-underlined whatever the surrounding style says.
                                        run.Color = new RunContentColor("0000FF");
                                        run.Underline = new Underline(UnderlinePattern.Single);
                                        hyperlink.Add(run);
                                    }
                                }

                                paragraph.Add(hyperlink);
                                break;
                            }
                            case "b":
                            case "strong":
                            {
                                innerTextProperties.Bold = true;
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "i":
                            case "em":
                            {
                                innerTextProperties.Italic = true;
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "u":
                            {
                                innerTextProperties.Underline = true;
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "s":
                            case "strike":
                            case "del":
                            {
                                innerTextProperties.Strikethrough = true;
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "sup":
                            {
                                innerTextProperties.VerticalAlign = "super";
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "sub":
                            {
                                innerTextProperties.VerticalAlign = "sub";
                                Convert(childNode, paragraph, innerTextProperties);

                                break;
                            }
                            case "br":
                            {
                                Run run = new Run();
                                run.AddBreak();
                                paragraph.Add(run);

                                break;
                            }
                            case "span":
                            case "font":
                            {
                                string style = childNode.GetAttribute("style");

                                if (!string.IsNullOrEmpty(style))
                                {
                                    // The style attribute is applied first, so for font elements
                                    // the size, face and color attributes handled below take
                                    // precedence over the same properties in the style.
                                    ParseInlineCss(style, innerTextProperties);
                                }

                                if (tagName == "font")
                                {
                                    string sizeStr = childNode.GetAttribute("size");
                                    string face = childNode.GetAttribute("face");
                                    string color = childNode.GetAttribute("color");

                                    if (!string.IsNullOrEmpty(sizeStr))
                                    {
                                        // The size attribute is an HTML font size number
                                        // from 1 to 7.
                                        innerTextProperties.FontSize = GetDefaultFontSizeFromHtml(sizeStr);
                                    }

                                    if (!string.IsNullOrEmpty(face))
                                    {
                                        innerTextProperties.FontName = face;
                                    }

                                    if (!string.IsNullOrEmpty(color))
                                    {
                                        // ConvertFontColor converts the HTML color attribute
                                        // before it is stored on the properties.
                                        innerTextProperties.Color = ConvertFontColor(color);
                                    }
                                }

                                Convert(childNode, paragraph, innerTextProperties);
                                break;
                            }
                            default:
                            {
                                Convert(childNode, paragraph, innerTextProperties);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single-line-bordered table from its direct tr children and from tr elements one
        /// level down in thead, tbody and tfoot. Any other child, and tr elements nested deeper,
        /// are ignored. Rows are added in source order, so a thead that comes after tbody in the
        /// source is not moved to the top.
        /// </summary>
        private Table ConvertTable(MarkupNode htmlNode)
        {
            Table table = new Table(StandardBorderStyle.SingleLine);

            foreach (MarkupNode childNode in htmlNode.Children)
            {
                string tagName = childNode.Name.ToLower();

                switch (tagName)
                {                   
                    case "tr":
                    {
                        Row row = ConvertRow(childNode);
                        table.Add(row);
                        break;
                    }
                    case "tbody":
                    case "tfoot":
                    case "thead":
                    {
                        foreach (MarkupNode tagNode in childNode.Children)
                        {
                            if (tagNode.Name.ToLower() != "tr")
                            {
                                continue;
                            }

                            Row row = ConvertRow(tagNode);
                            table.Add(row);
                        }

                        break;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Only td and th children become cells. Within a cell, each direct text node becomes its
        /// own paragraph, a p child becomes a converted paragraph, and a nested table is converted
        /// recursively. Other child elements such as span, b, ul or div are dropped along with
        /// their text.
        /// </summary>
        private Row ConvertRow(MarkupNode htmlNode)
        {
            Row row = new Row();

            foreach (MarkupNode childNode in htmlNode.Children)
            {
                string tagName = childNode.Name.ToLower();

                switch (tagName)
                {                   
                    case "td":
                    case "th":
                    {
                        Cell cell = new Cell();

                        string style = childNode.GetAttribute("style");

                        if (!string.IsNullOrEmpty(style))
                        {
                            ApplyHtmlStyle(cell, style);
                        }

                        foreach (MarkupNode tagNode in childNode.Children)
                        {
                            // Whitespace is not filtered here, so in "<td>\n<p>x</p>\n</td>" the
                            // two newlines also become paragraphs around the one holding x.
                            if (tagNode.IsText)
                            {
                                Paragraph paragraph = new Paragraph();
                                Run run = new Run(tagNode.Text);
                                if (tagName == "th")
                                {
                                    // Only bare text in a th is made bold; a p inside a th is
                                    // converted without that bold.
                                    run.Bold = ExtendedBoolean.True;
                                }

                                paragraph.Add(run);
                                cell.Add(paragraph);
                            }
                            else
                            {
                                if (tagNode.Name.ToLower() == "p")
                                {
                                    Paragraph p = ConvertParagraph(tagNode);
                                    cell.Add(p);
                                }
                                else if (tagNode.Name.ToLower() == "table")
                                {
                                    Table table = ConvertTable(tagNode);
                                    cell.Add(table);
                                }
                            }
                        }

                        // A WordprocessingML table cell needs at least one block element, so a
                        // cell with no kept content gets an empty paragraph.
                        if (cell.Content.Count == 0)
                        {
                            cell.Add(new Paragraph());
                        }

                        row.Add(cell);
                        break;
                    }
                }
            }

            return row;
        }

        /// <summary>
        /// Converts the li children of ul or ol into numbered paragraphs added to the body. Non-li
        /// children are skipped. Each item's content goes through the inline walker, so a nested
        /// list inside an item has its text joined into that item's paragraph:
        /// "&lt;li&gt;a&lt;ul&gt;&lt;li&gt;b&lt;/li&gt;&lt;/ul&gt;&lt;/li&gt;" gives one paragraph
        /// with runs a and b.
        /// </summary>
        private void Convert(MarkupNode htmlNode, Body body, bool indentation)
        {
            // level is never changed, so every item, nested or not, refers to numbering level 0.
            int level = 0;

            foreach (MarkupNode childNode in htmlNode.Children)
            {
                if (childNode.Name.ToLower() != "li")
                {
                    continue;
                }

                Paragraph paragraph = new Paragraph();

                NumberingReference numberingReference = new NumberingReference();
                // The numbering instance is chosen by ID only: ordered lists use 1 and unordered
                // lists use 2.
                numberingReference.NumberingID = indentation ? 1 : 2;
                numberingReference.NumberingLevelID = level;

                paragraph.NumberingReference = numberingReference;

                Convert(childNode, paragraph, new InlineCss());
                body.Add(paragraph);
            }
        }

        /// <summary>
        /// Handles img elements by adding a single text run. The run holds three backticks, then
        /// the pre attribute, or the lang attribute if pre is missing, or "js" if both are missing,
        /// then a newline, a space and a newline.
        /// </summary>
        private void Convert(MarkupNode htmlNode, Paragraph paragraph)
        {
            string start = "```";
            string markup = htmlNode.GetAttribute("pre");

            if (markup == null)
            {
                markup = htmlNode.GetAttribute("lang");

                if (markup == null)
                {
                    markup = "js";
                }
            }

            Run run = new Run(start + markup + "\n \n");
            paragraph.Add(run);
        }

        /// <summary>
        /// Maps a paragraph's inline CSS onto paragraph properties. Property names and values are
        /// lower-cased before matching, so colour values also reach ConvertTextColor in lower case.
        /// Properties not listed in the switch are ignored.
        /// </summary>
        private void ApplyHtmlStyle(Paragraph paragraph, string htmlStyle)
        {
            Dictionary<string, string> styles = ParseStyleProperties(htmlStyle);

            foreach (KeyValuePair<string, string> style in styles)
            {
                string name = style.Key.ToLower();
                string value = style.Value.ToLower();

                switch (name)
                {
                    case "text-align":
                    {
                        if (value == "center")
                        {
                            paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Center;
                        }
                        else if (value == "right")
                        {
                            paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Right;
                        }
                        else if (value == "justify")
                        {
                            paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Both;
                        }
                        else
                        {
                            // Any value other than center, right or justify, including an invalid
                            // one, gives left alignment.
                            paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Left;
                        }

                        break;
                    }
                    case "margin-left":
                    {
                        // Lengths are converted by ConvertFontSize; a result of zero or less
                        // leaves the indentation as it is.
                        int length = ConvertFontSize(value);
                        if (length > 0)
                        {
                            if (paragraph.Indentation == null)
                            {
                                paragraph.Indentation = new Indentation();
                            }

                            paragraph.Indentation.Left = length;
                        }

                        break;
                    }
                    case "margin-right":
                    {
                        int length = ConvertFontSize(value);
                        if (length > 0)
                        {
                            if (paragraph.Indentation == null)
                            {
                                paragraph.Indentation = new Indentation();
                            }

                            paragraph.Indentation.Right = length;
                        }

                        break;
                    }
                    case "text-indent":
                    {
                        // Unlike the margin cases, text-indent is stored without a positive check,
                        // so a zero or negative converted value is also written.
                        int length = ConvertFontSize(value);

                        if (paragraph.Indentation == null)
                        {
                            paragraph.Indentation = new Indentation();
                        }

                        paragraph.Indentation.FirstLine = length;
                        break;
                    }
                    case "margin-top":
                    {
                        int length = ConvertFontSize(value);
                        if (length > 0)
                        {
                            if (paragraph.Spacing == null)
                            {
                                paragraph.Spacing = new Spacing();
                            }

                            paragraph.Spacing.Before = length;
                        }

                        break;
                    }
                    case "margin-bottom":
                    {
                        int length = ConvertFontSize(value);
                        if (length > 0)
                        {
                            if (paragraph.Spacing == null)
                            {
                                paragraph.Spacing = new Spacing();
                            }

                            paragraph.Spacing.After = length;
                        }

                        break;
                    }
                    case "background-color":
                    {
                        string backgroundColor = ConvertTextColor(value);
                        if (string.IsNullOrEmpty(backgroundColor))
                        {
                            // continue moves on to the next style property, so a colour that
                            // cannot be converted leaves any existing shading unchanged.
                            continue;
                        }

                        if (paragraph.Shading == null)
                        {
                            paragraph.Shading = new Shading();
                        }

                        paragraph.Shading.BackgroundColor = backgroundColor;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the background-color and vertical-align properties of a td or th style onto the
        /// cell; other properties are ignored.
        /// </summary>
        private void ApplyHtmlStyle(Cell cell, string htmlStyle)
        {
            Dictionary<string, string> styles = ParseStyleProperties(htmlStyle);

            foreach (KeyValuePair<string, string> style in styles)
            {
                string name = style.Key.ToLower();
                string value = style.Value.ToLower();

                switch (name)
                {
                    case "background-color":
                    {
                        string backgroundColor = ConvertTextColor(value);
                        if (string.IsNullOrEmpty(backgroundColor))
                        {
                            continue;
                        }

                        if (cell.Shading == null)
                        {
                            cell.Shading = new Shading();
                        }

                        cell.Shading.BackgroundColor = backgroundColor;
                        break;
                    }
                    case "vertical-align":
                    {
                        if (value == "middle")
                        {
                            cell.VerticalAlignment = VerticalAlignmentType.Center;
                        }
                        else if (value == "bottom")
                        {
                            cell.VerticalAlignment = VerticalAlignmentType.Bottom;
                        }
                        else
                        {
                            // Any value other than middle or bottom, such as baseline, gives top
                            // alignment.
                            cell.VerticalAlignment = VerticalAlignmentType.Top;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Formats a paragraph produced from h1 to h6. The level is the digit after "h", and the
        /// size is 24 minus twice the level: h1 gives 22, h3 gives 18 and h6 gives 12. int.Parse
        /// cannot fail here because the only caller passes one of those six tag names.
        /// </summary>
        private void ApplyHeading(Paragraph paragraph, string tagName)
        {
            int level = int.Parse(tagName.Substring(1));

            int size = 24 - (level * 2);

            RunProperties runProperties = paragraph.ParagraphMarkRunProperties;
            // If the paragraph has no mark run properties, an empty bold run of the heading size
            // is appended after the converted content.
            if (runProperties == null)
            {
                Run headingRun = new Run();
                headingRun.Bold = ExtendedBoolean.True;
                headingRun.FontSize = size;

                paragraph.Add(headingRun);
            }

            using (IEnumerator<IParagraphContent> i = paragraph.Content.GetEnumerator())
            {
                while (i.MoveNext())
                {
                    IParagraphContent paragraphContent = i.Current;

                    // Only runs placed directly in the paragraph are made bold; runs inside
                    // hyperlinks are left as they are.
                    if (paragraphContent is Run)
                    {
                        Run subRun = paragraphContent as Run;
                        subRun.Bold = ExtendedBoolean.True;

                        // A size already set on the run, for example by a font or span tag, is
                        // kept; only runs without a positive size get the heading size.
                        if (subRun.FontSize <= 0)
                        {
                            subRun.FontSize = size;
                        }
                    }
                }
            }
        }
    }
}
