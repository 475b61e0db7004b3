/*
 * Models an ODF text paragraph (text:p) as an ordered list of inline items plus five string
 * attributes, and converts it both ways between that model and XML. Reading goes through the
 * internal constructor: it takes the attributes off the current element and hands the children to
 * the static ParseContent, a dispatch loop that turns each child node into a typed item and stops
 * at the matching end tag. Writing goes through ToString, which rebuilds the start tag from the
 * non-null attributes and joins each item's own ToString. The Add overloads append items, with
 * Add(string) splitting plain text into Text, Tab, LineBreak and Space items. Clone deep-copies
 * the item list, and GetContentElements flattens the item tree while setting parent links.
 */
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Implements several content interfaces so one paragraph type can sit in text bodies, indexes,
    /// table cells, drawing text and headers or footers. Each interface's Clone resolves to the
    /// public Clone further down, so every path returns a full Paragraph.
    /// </summary>
    public class Paragraph : ITextContent, IIndexContent, IContentElement, ICellContent, IDrawText, IHeaderFooterContent
    {
        /// <summary>
        /// Ordered inline items that make up the paragraph body. Add appends to this list and Parse
        /// replaces it wholesale. The Content property returns this same instance, so changes made
        /// through that property change the paragraph directly.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// Value of text:cond-style-name. Null means ToString leaves the attribute out.
        /// </summary>
        private string conditionalStyle;
        /// <summary>
        /// Value of text:class-names. It is written after XML encoding and is not split or checked.
        /// </summary>
        private string classNames;
        /// <summary>
        /// Value of text:style-name, exposed through Style.
        /// </summary>
        private string style;
        /// <summary>
        /// Value of xml:id. It has no public property, so it is set only by Parse, copied by Clone
        /// and written by ToString.
        /// </summary>
        private string xmlId;
        /// <summary>
        /// Value of text:id, exposed through ID.
        /// </summary>
        private string id;

        /// <summary>
        /// Container this paragraph was last attached to through IContentElement.SetParent. It
        /// stays null until a container calls SetParent, and Clone does not copy it.
        /// </summary>
        private IContentElement parent;

        /// <summary>
        /// Creates an empty paragraph with all attributes null. Until items or attributes are
        /// added, ToString yields a bare text:p element with an explicit end tag.
        /// </summary>
        public Paragraph()
        {
        }

        /// <summary>
        /// Builds a paragraph from XML. The reader must be positioned on the text:p start element,
        /// because Parse reads the attributes from the current node and ParseContent records that
        /// node's depth to find the matching end tag.
        /// </summary>
        internal Paragraph(OdfReader odfReader)
        {
            // On return the reader sits on the text:p end tag, or still on the start tag if the
            // element was empty.
            Parse(odfReader);
        }

        /// <summary>
        /// Convenience form that appends exactly one space.
        /// </summary>
        public void AddSpace()
        {
            // Delegates so the positive-count check and Space creation live in one place.
            AddSpace(1);
        }

        /// <summary>
        /// Appends one Space item that carries the whole count, rather than one item per space.
        /// Zero or negative counts add nothing, so AddSpace(0) is a no-op.
        /// </summary>
        public void AddSpace(int spaceCount)
        {
            if (spaceCount > 0)
            {
                // The count goes through the constructor; Add(string) instead sets Count after
                // using the parameterless constructor.
                Space space = new Space(spaceCount);
                content.Add(space);
            }
        }

        /// <summary>
        /// Appends a Tab item. Add(string) creates the same item for each tab character it meets.
        /// </summary>
        public void AddTab()
        {
            Tab tab = new Tab();
            content.Add(tab);
        }

        /// <summary>
        /// Appends a LineBreak item. Add(string) creates the same item for each CR, LF or CRLF it
        /// meets.
        /// </summary>
        public void AddLineBreak()
        {
            LineBreak lineBreak = new LineBreak();
            content.Add(lineBreak);
        }

        /// <summary>
        /// Splits plain text into paragraph items. Runs of ordinary characters become Text, each
        /// tab becomes Tab, each line break becomes LineBreak, and runs of spaces are split between
        /// literal text and a Space item. For example, "a  b" yields Text("a "), a Space with Count
        /// 1 and Text("b"). On an empty paragraph, " x" yields a Space with Count 1 and then
        /// Text("x").
        /// </summary>
        public void Add(string text)
        {
            // A null argument is a no-op rather than an error. An empty string also adds nothing,
            // because the loop never runs and the final flush finds an empty buffer.
            if (text == null)
            {
                return;
            }

            // Buffers ordinary characters until a tab, a line break or a space run forces them out
            // as one Text item.
            StringBuilder stringBuilder = new StringBuilder();

            // The index is advanced by hand, because space runs and CRLF pairs consume more than
            // one character per pass.
            int i = 0;

            while (i < text.Length)
            {
                char ch = text[i];

                // Pending text is flushed first so the Tab lands after it in document order.
                // "a\tb" gives Text("a"), Tab, Text("b").
                if (ch == '\t')
                {
                    AppendText(stringBuilder);
                    content.Add(new Tab());
                    i++;
                    continue;
                }

                // Every CR, LF or CRLF pair becomes one LineBreak, so a lone CR and a lone LF each
                // count as a break.
                if (ch == '\r' || ch == '\n')
                {
                    AppendText(stringBuilder);
                    content.Add(new LineBreak());

                    // A CR followed by LF is a single break, so the LF is skipped. "a\r\nb" gives
                    // Text, LineBreak, Text, while "\r\r" and "\n\r" each give two breaks.
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }

                    // This moves past the CR or LF itself; together with the skip above, a CRLF
                    // advances i by two.
                    i++;
                    continue;
                }

                // Space runs are measured in full before deciding how to emit them. Per the ODF
                // rules, readers collapse consecutive spaces and drop leading ones unless the
                // spaces are written as a space element.
                if (ch == ' ')
                {
                    int spacesStart = i;

                    // Consumes the whole run, leaving i on the first non-space character or at the
                    // end of the string.
                    while (i < text.Length && text[i] == ' ')
                    {
                        i++;
                    }

                    // Length of the run. For "a   b" the run starts at index 1 and i stops at 4,
                    // giving 3.
                    int spaceCount = i - spacesStart;

                    // True only when nothing at all has been added to the paragraph, by this call
                    // or an earlier one. A space that follows an earlier Add, or a tab or break
                    // earlier in this call, is not at the start.
                    bool isParagraphStart = content.Count == 0 && stringBuilder.Length == 0;

                    // A single space in mid-text survives as an ordinary character, so it stays
                    // inside the current Text run and no Space item is made.
                    if (spaceCount == 1)
                    {
                        if (isParagraphStart == false)
                        {
                            stringBuilder.Append(' ');
                            // i already sits past the space, so the loop continues without
                            // incrementing.
                            continue;
                        }
                    }

                    // Reached for runs of two or more, or for any run at the very start of an
                    // empty paragraph.
                    int spacesToEmit = spaceCount;

                    // In mid-text, the first space of the run stays literal and only the rest go
                    // into the Space item: three spaces after "a" give Text("a ") and a Space with
                    // Count 2. At paragraph start all of them go into the Space item, so three
                    // leading spaces give a Space with Count 3.
                    if (isParagraphStart == false)
                    {
                        stringBuilder.Append(' ');
                        // Reduces the count by the one space kept as literal text. A mid-text run
                        // here has at least two spaces, so at least one remains for the Space
                        // item.
                        spacesToEmit -= 1;
                    }

                    // The text, including the literal space just added, is flushed before the
                    // Space item so their order is kept.
                    AppendText(stringBuilder);
                    // spacesToEmit is at least 1 at this point: a run of one at paragraph start
                    // keeps its 1, and longer runs lose at most one to the literal space.
                    Space newSpace = new Space();
                    newSpace.Count = spacesToEmit;
                    // The loop then resumes with i on the character after the run, which is not a
                    // space.
                    content.Add(newSpace);
                    continue;
                }

                stringBuilder.Append(ch);
                i++;
            }

            // Emits any characters left after the last tab, break or space run. For "abc" this is
            // the only place a Text item is created.
            AppendText(stringBuilder);
        }

        /// <summary>
        /// Moves the buffered characters into a new Text item and empties the buffer for reuse.
        /// With an empty buffer it adds nothing, so back-to-back tabs or breaks produce no empty
        /// Text items.
        /// </summary>
        private void AppendText(StringBuilder stringBuilder)
        {
            // This guard is also what keeps a space run at paragraph start from emitting an empty
            // Text before its Space.
            if (stringBuilder.Length > 0)
            {
                content.Add(new Text(stringBuilder.ToString()));
                // Setting Length to zero clears the builder while keeping its capacity for the
                // next run.
                stringBuilder.Length = 0;
            }
        }

        /// <summary>
        /// Appends the item as given, with no splitting of tabs, breaks or spaces. Each typed
        /// overload that follows likewise adds its argument to the end of the list.
        /// </summary>
        public void Add(Text text)
        {
            content.Add(text);
        }

        /// <summary>
        /// Annotations are added here directly. ParseContent reads them from the office annotation
        /// namespace, not the text namespace.
        /// </summary>
        public void Add(Annotation annotation)
        {
            content.Add(annotation);
        }

        public void Add(AttributedText attributedText)
        {
            content.Add(attributedText);
        }

        public void Add(Hyperlink hyperlink)
        {
            content.Add(hyperlink);
        }

        /// <summary>
        /// The fully qualified parameter type names the Fields namespace type directly.
        /// </summary>
        public void Add(Independentsoft.Office.Odf.Fields.Field field)
        {
            content.Add(field);
        }

        /// <summary>
        /// A Bookmark is a single item. BookmarkStart and BookmarkEnd are appended separately, so
        /// the caller keeps a start and its end in the order it wants.
        /// </summary>
        public void Add(Bookmark bookmark)
        {
            content.Add(bookmark);
        }

        public void Add(BookmarkStart bookmarkStart)
        {
            content.Add(bookmarkStart);
        }

        public void Add(BookmarkEnd bookmarkEnd)
        {
            content.Add(bookmarkEnd);
        }

        /// <summary>
        /// Change, ChangeStart and ChangeEnd items are each appended independently, in the order
        /// the caller adds them.
        /// </summary>
        public void Add(Change change)
        {
            content.Add(change);
        }

        public void Add(SoftPageBreak softPageBreak)
        {
            content.Add(softPageBreak);
        }

        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Appends a drawing object inline with the text. Parsed drawing elements arrive through
        /// the draw-namespace branches of ParseContent instead.
        /// </summary>
        public void Add(Shape shape)
        {
            content.Add(shape);
        }

        /// <summary>
        /// Appends a note inline at the current end of the paragraph.
        /// </summary>
        public void Add(Note note)
        {
            content.Add(note);
        }

        /// <summary>
        /// Appends a ruby item at the current end of the paragraph.
        /// </summary>
        public void Add(Ruby ruby)
        {
            content.Add(ruby);
        }


        /// <summary>
        /// Appends a point reference item.
        /// </summary>
        public void Add(PointReference pointReference)
        {
            content.Add(pointReference);
        }

        /// <summary>
        /// Appends a range reference item.
        /// </summary>
        public void Add(RangeReference rangeReference)
        {
            content.Add(rangeReference);
        }

        /// <summary>
        /// General form for any IParagraphContent item, including types with no typed overload
        /// here, such as Space, Tab, LineBreak or VerbatimParagraphContent.
        /// </summary>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }

        /// <summary>
        /// Reads the five attributes from the current start element before ParseContent moves the
        /// reader on. XmlReader.GetAttribute only sees an element's attributes while the reader is
        /// on that element, so this order matters. Absent attributes come back null and stay null,
        /// which makes ToString omit them.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            // Attribute lookups use a local name plus namespace URI, so a prefix other than text:
            // in the source still matches.
            conditionalStyle = reader.xmlReader.GetAttribute(OdfNames.CONDITIONAL_STYLE, Namespace.TEXT);
            classNames = reader.xmlReader.GetAttribute(OdfNames.CLASS_NAMES, Namespace.TEXT);
            style = reader.xmlReader.GetAttribute(OdfNames.STYLE_NAME, Namespace.TEXT);
            // xml:id is looked up in the XML namespace, not the text namespace like the others.
            xmlId = reader.xmlReader.GetAttribute(OdfNames.XML_ID, Namespace.XML);
            id = reader.xmlReader.GetAttribute(OdfNames.ID, Namespace.TEXT);
            // Replaces the field's initial list with the parsed items. The end tag that stops
            // parsing must be text:p in the text namespace.
            content = ParseContent(reader, OdfNames.PARAGRAPH, Namespace.TEXT);
        }

        /// <summary>
        /// Entry point for top-level callers; it starts the nesting count at zero. elementName and
        /// namespaceUri name the element whose end tag stops the loop.
        /// </summary>
        internal static IList<IParagraphContent> ParseContent(OdfReader reader, string elementName, string namespaceUri)
        {
            // Starting at zero leaves 100 levels of span nesting before the guard triggers.
            return ParseContent(reader, elementName, namespaceUri, 0);
        }

        /// <summary>
        /// Reads the children of the element the reader is on and turns each into an item, in
        /// document order. Text and whitespace nodes become Text. Recognised elements become typed
        /// items whose constructors receive the reader on their start tag. Unrecognised
        /// text-namespace elements are kept as VerbatimParagraphContent. The loop stops at the end
        /// tag at the starting depth whose name and namespace match the arguments.
        /// </summary>
        internal static IList<IParagraphContent> ParseContent(OdfReader reader, string elementName, string namespaceUri, int sequenceDepth)
        {
            // A fresh list on every call, so the caller owns the result. Every early return hands
            // it back empty.
            IList<IParagraphContent> paragraphContentList = new List<IParagraphContent>();

            // Caps nesting. Once sequenceDepth reaches 101, the element's subtree is skipped and
            // an empty list is returned, so deeply nested spans cannot recurse without bound. A
            // depth of exactly 100 is still parsed.
            if (sequenceDepth > 100)
            {
                // Skip moves the reader past the whole element, including its end tag, so the
                // caller resumes after it.
                if (!reader.xmlReader.IsEmptyElement)
                {
                    reader.xmlReader.Skip();
                }

                return paragraphContentList;
            }

            // An empty element such as <text:p/> has no children and no end tag, so reading on
            // would run into the following siblings. The method returns at once with the reader
            // still on the start tag.
            if (reader.xmlReader.IsEmptyElement)
            {
                return paragraphContentList;
            }

            // Depth of the start tag, which equals the depth of its matching end tag. This is how
            // the loop tells its own end tag from a nested element of the same name.
            int startDepth = reader.xmlReader.Depth;

            // Each pass reads one node. Child constructors may move the reader further, and the
            // end check below runs on wherever the reader stands afterwards.
            while (reader.xmlReader.Read())
            {
                // Whitespace nodes are kept as Text too, so indentation between child elements
                // becomes content rather than being dropped.
                if (reader.xmlReader.NodeType == XmlNodeType.Text || reader.xmlReader.NodeType == XmlNodeType.Whitespace)
                {
                    // Text node values are already unescaped by XmlReader, so entities such as
                    // &amp; arrive as their characters.
                    Text text = new Text(reader.xmlReader.Value);
                    paragraphContentList.Add(text);
                }
                else
                {
                    // All text-namespace elements are matched here by local name. Anything in that
                    // namespace that is not listed falls through to VerbatimParagraphContent at
                    // the end of this chain.
                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        if (reader.xmlReader.LocalName == OdfNames.TAB)
                        {
                            Tab tab = new Tab();
                            // Tab is built without the reader, so none of the element's attributes
                            // are kept.
                            paragraphContentList.Add(tab);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SPAN)
                        {
                            // Only spans receive the nesting depth, one more than the current one.
                            // That value is what the guard at the top compares against 100.
                            AttributedText text = new AttributedText(reader, sequenceDepth + 1);
                            paragraphContentList.Add(text);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.META_DATA_TEXT)
                        {
                            // Metadata text gets its own item type, built from the reader at its
                            // start tag.
                            MetaDataText text = new MetaDataText(reader);
                            paragraphContentList.Add(text);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SPACE)
                        {
                            Space space = new Space();
                            // The count attribute is read while the reader is still on the start
                            // tag.
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.COUNT, Namespace.TEXT);
                            // A missing or empty attribute leaves the Space with whatever Count
                            // its parameterless constructor gives. Otherwise the parsed number
                            // replaces it.
                            if (attribute != null && attribute.Length > 0)
                            {
                                // Utilities.ParseInt turns the attribute text into the count. For
                                // "4" the item stands for four spaces.
                                space.Count = Utilities.ParseInt(attribute);
                            }
                            paragraphContentList.Add(space);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.LINE_BREAK)
                        {
                            LineBreak lineBreak = new LineBreak();
                            paragraphContentList.Add(lineBreak);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.HYPERLINK)
                        {
                            // A text-namespace hyperlink; the draw-namespace element with the same
                            // local name is handled separately further down as HyperlinkFrame.
                            Hyperlink hyperlink = new Hyperlink(reader);
                            paragraphContentList.Add(hyperlink);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.NOTE)
                        {
                            Note note = new Note(reader);
                            paragraphContentList.Add(note);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.RUBY)
                        {
                            Ruby ruby = new Ruby(reader);
                            paragraphContentList.Add(ruby);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.BOOKMARK)
                        {
                            Bookmark bookmark = new Bookmark(reader);
                            paragraphContentList.Add(bookmark);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.BOOKMARK_START)
                        {
                            BookmarkStart bookmarkStart = new BookmarkStart(reader);
                            paragraphContentList.Add(bookmarkStart);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.BOOKMARK_END)
                        {
                            BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
                            paragraphContentList.Add(bookmarkEnd);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATE)
                        {
                            // Date and time fields are built as the Fields namespace types, each
                            // from the reader at its start tag.
                            Independentsoft.Office.Odf.Fields.Date date = new Independentsoft.Office.Odf.Fields.Date(reader);
                            paragraphContentList.Add(date);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.TIME)
                        {
                            Independentsoft.Office.Odf.Fields.Time time = new Independentsoft.Office.Odf.Fields.Time(reader);
                            paragraphContentList.Add(time);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PAGE_NUMBER)
                        {
                            PageNumber number = new PageNumber(reader);
                            paragraphContentList.Add(number);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CHAPTER)
                        {
                            Chapter variable = new Chapter(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.FILE_NAME)
                        {
                            FileName variable = new FileName(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.TEMPLATE_NAME)
                        {
                            TemplateName variable = new TemplateName(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SHEET_NAME)
                        {
                            SheetName variable = new SheetName(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.USER_DEFINED)
                        {
                            UserDefinedField userDefinedField = new UserDefinedField(reader);
                            paragraphContentList.Add(userDefinedField);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.USER_VARIABLE_GET)
                        {
                            Independentsoft.Office.Odf.Fields.UserVariableGetField userVariableGetField = new Independentsoft.Office.Odf.Fields.UserVariableGetField(reader);
                            paragraphContentList.Add(userVariableGetField);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.USER_VARIABLE_INPUT)
                        {
                            Independentsoft.Office.Odf.Fields.UserVariableInputField text = new Independentsoft.Office.Odf.Fields.UserVariableInputField(reader);
                            paragraphContentList.Add(text);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.VARIABLE_GET)
                        {
                            Independentsoft.Office.Odf.Fields.SimpleVariableGetField variable = new Independentsoft.Office.Odf.Fields.SimpleVariableGetField(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.VARIABLE_SET)
                        {
                            Independentsoft.Office.Odf.Fields.SimpleVariableSetField variable = new Independentsoft.Office.Odf.Fields.SimpleVariableSetField(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.VARIABLE_INPUT)
                        {
                            Independentsoft.Office.Odf.Fields.SimpleVariableInputField variable = new Independentsoft.Office.Odf.Fields.SimpleVariableInputField(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.VARIABLE_SEQUENCE)
                        {
                            Independentsoft.Office.Odf.Fields.SequenceVariableField variable = new Independentsoft.Office.Odf.Fields.SequenceVariableField(reader);
                            paragraphContentList.Add(variable);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.EXPRESSION)
                        {
                            Independentsoft.Office.Odf.Fields.Expression expression = new Independentsoft.Office.Odf.Fields.Expression(reader);
                            paragraphContentList.Add(expression);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.TEXT_INPUT)
                        {
                            Independentsoft.Office.Odf.Fields.TextInputField text = new Independentsoft.Office.Odf.Fields.TextInputField(reader);
                            paragraphContentList.Add(text);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CHARACTER_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.CharacterCount characterCount = new Independentsoft.Office.Odf.Fields.CharacterCount(reader);
                            paragraphContentList.Add(characterCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CREATION_DATE)
                        {
                            Independentsoft.Office.Odf.Fields.CreationDate creationDate = new Independentsoft.Office.Odf.Fields.CreationDate(reader);
                            paragraphContentList.Add(creationDate);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CREATION_TIME)
                        {
                            Independentsoft.Office.Odf.Fields.CreationTime creationTime = new Independentsoft.Office.Odf.Fields.CreationTime(reader);
                            paragraphContentList.Add(creationTime);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DESCRIPTION)
                        {
                            Independentsoft.Office.Odf.Fields.Description description = new Independentsoft.Office.Odf.Fields.Description(reader);
                            paragraphContentList.Add(description);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.EDIT_DURATION)
                        {
                            Independentsoft.Office.Odf.Fields.EditDuration editDuration = new Independentsoft.Office.Odf.Fields.EditDuration(reader);
                            paragraphContentList.Add(editDuration);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.IMAGE_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.ImageCount imageCount = new Independentsoft.Office.Odf.Fields.ImageCount(reader);
                            paragraphContentList.Add(imageCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.INITIAL_CREATOR)
                        {
                            Independentsoft.Office.Odf.Fields.InitialCreator initialCreator = new Independentsoft.Office.Odf.Fields.InitialCreator(reader);
                            paragraphContentList.Add(initialCreator);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.KEYWORDS)
                        {
                            Independentsoft.Office.Odf.Fields.Keywords keywords = new Independentsoft.Office.Odf.Fields.Keywords(reader);
                            paragraphContentList.Add(keywords);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.MODIFICATION_DATE)
                        {
                            Independentsoft.Office.Odf.Fields.ModificationDate modificationDate = new Independentsoft.Office.Odf.Fields.ModificationDate(reader);
                            paragraphContentList.Add(modificationDate);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.MODIFICATION_TIME)
                        {
                            Independentsoft.Office.Odf.Fields.ModificationTime modificationTime = new Independentsoft.Office.Odf.Fields.ModificationTime(reader);
                            paragraphContentList.Add(modificationTime);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.MODIFIED_BY)
                        {
                            Independentsoft.Office.Odf.Fields.ModifiedBy modifiedBy = new Independentsoft.Office.Odf.Fields.ModifiedBy(reader);
                            paragraphContentList.Add(modifiedBy);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.OBJECT_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.ObjectCount objectCount = new Independentsoft.Office.Odf.Fields.ObjectCount(reader);
                            paragraphContentList.Add(objectCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PAGE_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.PageCount pageCount = new Independentsoft.Office.Odf.Fields.PageCount(reader);
                            paragraphContentList.Add(pageCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PARAGRAPH_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.ParagraphCount paragraphCount = new Independentsoft.Office.Odf.Fields.ParagraphCount(reader);
                            paragraphContentList.Add(paragraphCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PRINT_DATE)
                        {
                            Independentsoft.Office.Odf.Fields.PrintDate printDate = new Independentsoft.Office.Odf.Fields.PrintDate(reader);
                            paragraphContentList.Add(printDate);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PRINTED_BY)
                        {
                            Independentsoft.Office.Odf.Fields.PrintedBy printedBy = new Independentsoft.Office.Odf.Fields.PrintedBy(reader);
                            paragraphContentList.Add(printedBy);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PRINT_TIME)
                        {
                            Independentsoft.Office.Odf.Fields.PrintTime printTime = new Independentsoft.Office.Odf.Fields.PrintTime(reader);
                            paragraphContentList.Add(printTime);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.REVISION_NUMBER)
                        {
                            Independentsoft.Office.Odf.Fields.RevisionNumber revisionNumber = new Independentsoft.Office.Odf.Fields.RevisionNumber(reader);
                            paragraphContentList.Add(revisionNumber);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SUBJECT)
                        {
                            Independentsoft.Office.Odf.Fields.Subject subject = new Independentsoft.Office.Odf.Fields.Subject(reader);
                            paragraphContentList.Add(subject);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.TABLE_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.TableCount tableCount = new Independentsoft.Office.Odf.Fields.TableCount(reader);
                            paragraphContentList.Add(tableCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.TITLE)
                        {
                            Independentsoft.Office.Odf.Fields.Title title = new Independentsoft.Office.Odf.Fields.Title(reader);
                            paragraphContentList.Add(title);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.WORD_COUNT)
                        {
                            Independentsoft.Office.Odf.Fields.WordCount wordCount = new Independentsoft.Office.Odf.Fields.WordCount(reader);
                            paragraphContentList.Add(wordCount);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATABASE_DISPLAY)
                        {
                            Independentsoft.Office.Odf.Fields.DatabaseDisplay databaseDisplay = new Independentsoft.Office.Odf.Fields.DatabaseDisplay(reader);
                            paragraphContentList.Add(databaseDisplay);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATABASE_NAME)
                        {
                            Independentsoft.Office.Odf.Fields.DatabaseName databaseName = new Independentsoft.Office.Odf.Fields.DatabaseName(reader);
                            paragraphContentList.Add(databaseName);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATABASE_ROW_NUMBER)
                        {
                            Independentsoft.Office.Odf.Fields.DisplayRow displayRow = new Independentsoft.Office.Odf.Fields.DisplayRow(reader);
                            paragraphContentList.Add(displayRow);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATABASE_NEXT)
                        {
                            Independentsoft.Office.Odf.Fields.NextRow nextRow = new Independentsoft.Office.Odf.Fields.NextRow(reader);
                            paragraphContentList.Add(nextRow);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.DATABASE_ROW_NUMBER)
                        {
                            Independentsoft.Office.Odf.Fields.SelectRow selectRow = new Independentsoft.Office.Odf.Fields.SelectRow(reader);
                            paragraphContentList.Add(selectRow);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PAGE_VARIABLE_SET)
                        {
                            Independentsoft.Office.Odf.Fields.PageVariableSetField pageVariableSetField = new Independentsoft.Office.Odf.Fields.PageVariableSetField(reader);
                            paragraphContentList.Add(pageVariableSetField);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PAGE_VARIABLE_GET)
                        {
                            Independentsoft.Office.Odf.Fields.PageVariableGetField pageVariableGetField = new Independentsoft.Office.Odf.Fields.PageVariableGetField(reader);
                            paragraphContentList.Add(pageVariableGetField);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.PLACEHOLDER)
                        {
                            // Placeholder reads its own attributes and content from the reader.
                            Placeholder placeholder = new Placeholder(reader);
                            paragraphContentList.Add(placeholder);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CONDITIONAL_TEXT)
                        {
                            Independentsoft.Office.Odf.Fields.ConditionalText conditionalText = new Independentsoft.Office.Odf.Fields.ConditionalText(reader);
                            paragraphContentList.Add(conditionalText);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.HIDDEN_TEXT)
                        {
                            Independentsoft.Office.Odf.Fields.HiddenText hiddenText = new Independentsoft.Office.Odf.Fields.HiddenText(reader);
                            paragraphContentList.Add(hiddenText);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.REFERENCE)
                        {
                            // The reference items that follow point at other content; each
                            // constructor reads its target from the reader.
                            Reference reference = new Reference(reader);
                            paragraphContentList.Add(reference);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.BOOKMARK_REFERENCE)
                        {
                            BookmarkReference bookmarkReference = new BookmarkReference(reader);
                            paragraphContentList.Add(bookmarkReference);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SEQUENCE_REFERENCE)
                        {
                            SequenceReference sequenceReference = new SequenceReference(reader);
                            paragraphContentList.Add(sequenceReference);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.NOTE_REFERENCE)
                        {
                            NoteReference noteReference = new NoteReference(reader);
                            paragraphContentList.Add(noteReference);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_FIRST_NAME)
                        {
                            // The sender and author fields are built with the parameterless
                            // constructor and filled in here. The fixed flag is read first, while
                            // the reader is still on the start tag, and then the element's text
                            // becomes Value through reader.ReadString. Every branch down to
                            // SENDER_COUNTRY follows the same steps.
                            Independentsoft.Office.Odf.Fields.SenderFirstName senderFirstName = new Independentsoft.Office.Odf.Fields.SenderFirstName();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            // A missing or empty fixed attribute leaves IsFixed at the field's
                            // default.
                            if (attribute != null && attribute.Length > 0)
                            {
                                // Utilities.ParseBool converts the attribute text into the flag.
                                senderFirstName.IsFixed = Utilities.ParseBool(attribute);
                            }
                            // Reading the content moves the reader off the start tag, which is why
                            // the attribute had to be read first.
                            senderFirstName.Value = reader.ReadString();
                            paragraphContentList.Add(senderFirstName);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_LAST_NAME)
                        {
                            Independentsoft.Office.Odf.Fields.SenderLastName senderLastName = new Independentsoft.Office.Odf.Fields.SenderLastName();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderLastName.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderLastName.Value = reader.ReadString();
                            paragraphContentList.Add(senderLastName);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_INITIALS)
                        {
                            Independentsoft.Office.Odf.Fields.SenderInitials senderInitials = new Independentsoft.Office.Odf.Fields.SenderInitials();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderInitials.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderInitials.Value = reader.ReadString();
                            paragraphContentList.Add(senderInitials);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_TITLE)
                        {
                            Independentsoft.Office.Odf.Fields.SenderTitle senderTitle = new Independentsoft.Office.Odf.Fields.SenderTitle();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderTitle.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderTitle.Value = reader.ReadString();
                            paragraphContentList.Add(senderTitle);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_POSITION)
                        {
                            Independentsoft.Office.Odf.Fields.SenderPosition senderPosition = new Independentsoft.Office.Odf.Fields.SenderPosition();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderPosition.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderPosition.Value = reader.ReadString();
                            paragraphContentList.Add(senderPosition);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_EMAIL)
                        {
                            Independentsoft.Office.Odf.Fields.SenderEmail senderEmail = new Independentsoft.Office.Odf.Fields.SenderEmail();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderEmail.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderEmail.Value = reader.ReadString();
                            paragraphContentList.Add(senderEmail);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_PRIVATE_PHONE)
                        {
                            Independentsoft.Office.Odf.Fields.SenderPrivatePhone senderPrivatePhone = new Independentsoft.Office.Odf.Fields.SenderPrivatePhone();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderPrivatePhone.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderPrivatePhone.Value = reader.ReadString();
                            paragraphContentList.Add(senderPrivatePhone);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_FAX)
                        {
                            Independentsoft.Office.Odf.Fields.SenderFax senderFax = new Independentsoft.Office.Odf.Fields.SenderFax();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderFax.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderFax.Value = reader.ReadString();
                            paragraphContentList.Add(senderFax);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_COMPANY)
                        {
                            Independentsoft.Office.Odf.Fields.SenderCompany senderCompany = new Independentsoft.Office.Odf.Fields.SenderCompany();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderCompany.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderCompany.Value = reader.ReadString();
                            paragraphContentList.Add(senderCompany);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_WORK_PHONE)
                        {
                            Independentsoft.Office.Odf.Fields.SenderWorkPhone senderWorkPhone = new Independentsoft.Office.Odf.Fields.SenderWorkPhone();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderWorkPhone.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderWorkPhone.Value = reader.ReadString();
                            paragraphContentList.Add(senderWorkPhone);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_STREET)
                        {
                            Independentsoft.Office.Odf.Fields.SenderStreet senderStreet = new Independentsoft.Office.Odf.Fields.SenderStreet();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderStreet.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderStreet.Value = reader.ReadString();
                            paragraphContentList.Add(senderStreet);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_CITY)
                        {
                            Independentsoft.Office.Odf.Fields.SenderCity senderCity = new Independentsoft.Office.Odf.Fields.SenderCity();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderCity.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderCity.Value = reader.ReadString();
                            paragraphContentList.Add(senderCity);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_POSTAL_CODE)
                        {
                            Independentsoft.Office.Odf.Fields.SenderPostalCode senderPostalCode = new Independentsoft.Office.Odf.Fields.SenderPostalCode();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderPostalCode.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderPostalCode.Value = reader.ReadString();
                            paragraphContentList.Add(senderPostalCode);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_STATE_OR_PROVINCE)
                        {
                            Independentsoft.Office.Odf.Fields.SenderState senderState = new Independentsoft.Office.Odf.Fields.SenderState();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderState.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderState.Value = reader.ReadString();
                            paragraphContentList.Add(senderState);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.AUTHOR_NAME)
                        {
                            Independentsoft.Office.Odf.Fields.AuthorName authorName = new Independentsoft.Office.Odf.Fields.AuthorName();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                authorName.IsFixed = Utilities.ParseBool(attribute);
                            }
                            authorName.Value = reader.ReadString();
                            paragraphContentList.Add(authorName);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.AUTHOR_INITIALS)
                        {
                            Independentsoft.Office.Odf.Fields.AuthorInitials authorInitials = new Independentsoft.Office.Odf.Fields.AuthorInitials();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                authorInitials.IsFixed = Utilities.ParseBool(attribute);
                            }
                            authorInitials.Value = reader.ReadString();
                            paragraphContentList.Add(authorInitials);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SENDER_COUNTRY)
                        {
                            Independentsoft.Office.Odf.Fields.SenderCountry senderCountry = new Independentsoft.Office.Odf.Fields.SenderCountry();
                            string attribute = reader.xmlReader.GetAttribute(OdfNames.FIXED, Namespace.TEXT);
                            if (attribute != null && attribute.Length > 0)
                            {
                                senderCountry.IsFixed = Utilities.ParseBool(attribute);
                            }
                            senderCountry.Value = reader.ReadString();
                            paragraphContentList.Add(senderCountry);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CHANGE)
                        {
                            // Change, ChangeStart and ChangeEnd are tracked-change markers; each
                            // is built from the reader at its start tag.
                            Change change = new Change(reader);
                            paragraphContentList.Add(change);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CHANGE_START)
                        {
                            ChangeStart changeStart = new ChangeStart(reader);
                            paragraphContentList.Add(changeStart);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.CHANGE_END)
                        {
                            ChangeEnd changeEnd = new ChangeEnd(reader);
                            paragraphContentList.Add(changeEnd);
                        }
                        else if (reader.xmlReader.LocalName == OdfNames.SOFT_PAGE_BREAK)
                        {
                            // Built without the reader, since no attributes are read from the
                            // element.
                            SoftPageBreak softPageBreak = new SoftPageBreak();
                            paragraphContentList.Add(softPageBreak);
                        }
                        else
                        {
                            // Unknown text-namespace elements are kept as VerbatimParagraphContent
                            // rather than dropped.
                            VerbatimParagraphContent text = new VerbatimParagraphContent(reader);
                            paragraphContentList.Add(text);
                        }
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.FRAME && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        // Drawing elements are matched by local name in the draw namespace. Start
                        // elements in any other namespace that match no branch are not consumed,
                        // so the loop goes on into their children and collects any text in them as
                        // Text.
                        Independentsoft.Office.Odf.Drawing.Frame text = new Independentsoft.Office.Odf.Drawing.Frame(reader);
                        paragraphContentList.Add(text);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.HYPERLINK && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        // A draw-namespace hyperlink maps to HyperlinkFrame, which is separate
                        // from the text-namespace Hyperlink above even though the local name is
                        // the same.
                        Independentsoft.Office.Odf.Drawing.HyperlinkFrame text = new Independentsoft.Office.Odf.Drawing.HyperlinkFrame(reader);
                        paragraphContentList.Add(text);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.RECTANGLE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Rectangle text = new Independentsoft.Office.Odf.Drawing.Rectangle(reader);
                        paragraphContentList.Add(text);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.LINE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Line line = new Independentsoft.Office.Odf.Drawing.Line(reader);
                        paragraphContentList.Add(line);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.POLYLINE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Polyline polyline = new Independentsoft.Office.Odf.Drawing.Polyline(reader);
                        paragraphContentList.Add(polyline);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.POLYGON && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Polygon polygon = new Independentsoft.Office.Odf.Drawing.Polygon(reader);
                        paragraphContentList.Add(polygon);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.REGULAR_POLYGON && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.RegularPolygon regularPolygon = new Independentsoft.Office.Odf.Drawing.RegularPolygon(reader);
                        paragraphContentList.Add(regularPolygon);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.PATH && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Path path = new Independentsoft.Office.Odf.Drawing.Path(reader);
                        paragraphContentList.Add(path);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.CIRCLE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Circle circle = new Independentsoft.Office.Odf.Drawing.Circle(reader);
                        paragraphContentList.Add(circle);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.ELLIPSE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Ellipse ellipse = new Independentsoft.Office.Odf.Drawing.Ellipse(reader);
                        paragraphContentList.Add(ellipse);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.CONNECTOR && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Connector connector = new Independentsoft.Office.Odf.Drawing.Connector(reader);
                        paragraphContentList.Add(connector);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.CAPTION && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Caption caption = new Independentsoft.Office.Odf.Drawing.Caption(reader);
                        paragraphContentList.Add(caption);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.MEASURE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Measure measure = new Independentsoft.Office.Odf.Drawing.Measure(reader);
                        paragraphContentList.Add(measure);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.CONTROL && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Control control = new Independentsoft.Office.Odf.Drawing.Control(reader);
                        paragraphContentList.Add(control);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.PAGE_THUMBNAIL && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.PageThumbnail pageThumbnail = new Independentsoft.Office.Odf.Drawing.PageThumbnail(reader);
                        paragraphContentList.Add(pageThumbnail);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.GROUP && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        Independentsoft.Office.Odf.Drawing.Group group = new Independentsoft.Office.Odf.Drawing.Group(reader);
                        paragraphContentList.Add(group);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.CUSTOM_SHAPE && reader.xmlReader.NamespaceURI == Namespace.DRAW)
                    {
                        // Custom shapes have no dedicated class here. Utilities.ParseShape reads
                        // the element, and the result is wrapped in a ShapeContent.
                        ShapeContent shapeContent = new ShapeContent();
                        shapeContent.Value = Utilities.ParseShape(reader);
                        paragraphContentList.Add(shapeContent);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.ANNOTATION && reader.xmlReader.NamespaceURI == Namespace.OFFICE_ANNOTATION)
                    {
                        // Annotations live in the office annotation namespace, so they are matched
                        // only after the text and draw checks.
                        Annotation annotation = new Annotation(reader);
                        paragraphContentList.Add(annotation);
                    }
                    else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == OdfNames.END_ANNOTATION && reader.xmlReader.NamespaceURI == Namespace.OFFICE_ANNOTATION)
                    {
                        // The annotation end marker is kept verbatim, like unknown text elements.
                        VerbatimParagraphContent verbatimParagraphContent = new VerbatimParagraphContent(reader);
                        paragraphContentList.Add(verbatimParagraphContent);
                    }
                }

                // The exit test runs after every node. The reader must be back at the starting
                // depth, on a node with the outer element's name and namespace. After the start
                // tag, the first such node is that element's own end tag.
                if (reader.xmlReader.Depth == startDepth && reader.xmlReader.LocalName == elementName && reader.xmlReader.NamespaceURI == namespaceUri && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    // The reader is left on the end tag. The caller's next Read moves past it.
                    break;
                }
            }

            // If the XML runs out before the matching end tag, Read returns false and the items
            // gathered so far are returned.
            return paragraphContentList;
        }

        /// <summary>
        /// Flattens the paragraph into one list in depth-first order: each direct item, followed by
        /// all elements its own GetContentElements returns. Direct items get this paragraph as
        /// their parent along the way, so their parent links exist only after this has run. The
        /// paragraph itself is not in the list.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            // Walks the live list, so items added after a call get no parent until the next call.
            foreach (IParagraphContent paragraphContent in content)
            {
                // The assignment compiles because IParagraphContent is an IContentElement, which
                // gives access to SetParent through that interface.
                IContentElement contentElement = paragraphContent;
                contentElement.SetParent(this);
                list.Add(contentElement);

                // Nested elements are appended as returned. Whether they get a parent set depends
                // on each item's own GetContentElements.
                foreach (IContentElement element in paragraphContent.GetContentElements())
                {
                    list.Add(element);
                }
            }

            // A new list each call, so changing it does not change the paragraph, though the
            // elements in it are the live items.
            return list;
        }

        /// <summary>
        /// Returns the container set through SetParent, or null if none has been set.
        /// </summary>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, so it can only be called through an IContentElement reference,
        /// the same way this class calls it in GetContentElements.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy. Attribute strings are shared, which is enough because strings are immutable.
        /// Each item is copied through its own Clone, so edits to the copy's items do not reach the
        /// original. The parent link is not copied, leaving the clone detached.
        /// </summary>
        public Paragraph Clone()
        {
            // Starts from the public constructor, so the copy has its own empty list before items
            // are added.
            Paragraph paragraph = new Paragraph();

            // All five attributes are copied, including xmlId, which has no property.
            paragraph.classNames = classNames;
            paragraph.conditionalStyle = conditionalStyle;
            paragraph.style = style;
            paragraph.xmlId = xmlId;
            paragraph.id = id;

            // Items are cloned in order, so the copy serializes to the same item sequence.
            foreach (IParagraphContent paragraphContent in content)
            {
                paragraph.content.Add(paragraphContent.Clone());
            }

            return paragraph;
        }

        /// <summary>
        /// Each interface's Clone returns the same deep copy typed as that interface, so a
        /// paragraph cloned through any container is still a full Paragraph.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        IDrawText IDrawText.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Serializes the paragraph to ODF XML text. Attributes appear only when non-null, in a
        /// fixed order, each value XML-encoded and followed by a space: a style of "P1" gives
        /// &lt;text:p text:style-name="P1" &gt;, and with no attributes the result starts
        /// &lt;text:p &gt;. Items are then written through their own ToString, and the element is
        /// always closed with an explicit end tag, even when empty.
        /// </summary>
        public override string ToString()
        {
            // Collects the attribute text. It stays empty when all five values are null.
            string str = "";

            if (style != null)
            {
                // An empty string is not null, so it still writes the attribute, with an empty
                // value.
                str += "text:style-name=\"" + Utilities.EncodeToXml(style) + "\" ";
            }

            if (conditionalStyle != null)
            {
                str += "text:cond-style-name=\"" + Utilities.EncodeToXml(conditionalStyle) + "\" ";
            }

            if (xmlId != null)
            {
                str += "xml:id=\"" + Utilities.EncodeToXml(xmlId) + "\" ";
            }

            if (classNames != null)
            {
                str += "text:class-names=\"" + Utilities.EncodeToXml(classNames) + "\" ";
            }

            if (id != null)
            {
                str += "text:id=\"" + Utilities.EncodeToXml(id) + "\" ";
            }

            // The space before > comes from the trailing space after each attribute, or from the
            // literal one here when there are none; XML allows it.
            string result = "<text:p " + str + ">";

            // Items are written in list order. The output is only as valid as each item's own
            // ToString.
            for (int i = 0; i < content.Count; i++)
            {
                result += content[i].ToString();
            }

            // The explicit end tag is written even for an empty list, giving <text:p ></text:p>
            // for a new paragraph.
            result += "</text:p>";

            return result;
        }

        /// <summary>
        /// Returns the live list, not a copy. There is no setter, so the list instance changes only
        /// when Parse runs.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Text of text:cond-style-name. Setting null removes the attribute from ToString output.
        /// </summary>
        public string ConditionalStyle
        {
            get
            {
                return conditionalStyle;
            }
            set
            {
                conditionalStyle = value;
            }
        }

        /// <summary>
        /// Text of text:class-names, stored and written as a single string.
        /// </summary>
        public string ClassNames
        {
            get
            {
                return classNames;
            }
            set
            {
                classNames = value;
            }
        }

        /// <summary>
        /// Name of the paragraph style, written as text:style-name. Null leaves it out.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Value written as text:id. The separate xml:id value has no property.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
