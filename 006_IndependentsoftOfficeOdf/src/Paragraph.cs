/*
 * Models an ODF text:p paragraph as an ordered list of inline content items plus five optional
 * attribute strings, built either by the public Add methods or by parsing from an
 * InternalXmlReader. Parsing reads the attributes first, then calls a static Parse that enforces a
 * nesting limit with a per-thread counter and, when that counter reaches 64, moves the work to a
 * new thread with an 8 MB stack. ParseContent then walks the reader node by node, mapping each
 * element by namespace and local name to a content type, until it reaches the end tag of the
 * element it started on. ToString writes the paragraph back as text:p markup, Clone copies it
 * deeply, and GetContentElements flattens the item tree while recording this paragraph as the
 * parent of its direct children.
 */
using System;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Fields;
using System.Xml;
using System.Collections.Generic;
using System.Threading;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a text paragraph in a document.
    /// </summary>
    public class Paragraph : ITextContent, IIndexContent, IContentElement, ICellContent, IDrawText, IHeaderFooterContent
    {
        /// <summary>
        /// Value of text:cond-style-name; null when the attribute was absent or never set, and
        /// ToString then leaves the attribute out.
        /// </summary>
        private string conditionalStyle;
        /// <summary>
        /// Value of text:class-names; null means ToString omits it.
        /// </summary>
        private string classNames;
        /// <summary>
        /// Value of text:style-name; null means ToString omits it.
        /// </summary>
        private string style;
        /// <summary>
        /// Value of marker-style-name in the loext namespace. No property in this class exposes it,
        /// so it is set only by Parse and copied by Clone, and ToString writes it with the loext
        /// prefix when non-null.
        /// </summary>
        private string loextMarkerStyleName;
        /// <summary>
        /// Value of text:id; null means ToString omits it.
        /// </summary>
        private string id;
        /// <summary>
        /// Ordered inline items; list order is the output order in ToString. Parse replaces this
        /// list with the parsed one, and the Content property hands out this same instance, so
        /// changes made through it change the paragraph.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// Container set through IContentElement.SetParent; null until a container calls it, and
        /// Clone does not copy it.
        /// </summary>
        private IContentElement parent;

        // Depth guard for content nesting. The counter is per-thread;
        // ParseOnDeepStack parses on a fresh thread for payloads beyond the
        // inline budget.
        [ThreadStatic]
        private static int nesting;
        /// <summary>
        /// Limit for both the explicit depth argument and the per-thread counter. The check runs
        /// before the increment, so a call entered with the counter at 1024 still parses (raising
        /// it to 1025) and the next nested call is skipped.
        /// </summary>
        private const int MaxNesting = 1024;
        // Inline on the caller's stack up to HopAt levels; deeper payloads are
        // parsed on a thread with a larger stack.
        private const int HopAt = 64;
        /// <summary>
        /// Maximum stack size, 8 MB, requested for the thread that ParseOnDeepStack starts.
        /// </summary>
        private const int DeepStackBytes = 8 * 1024 * 1024;

        /// <summary>
        /// Creates a new Paragraph instance.
        /// </summary>
        public Paragraph()
        {
        }

        /// <summary>
        /// Builds a paragraph from the element the reader is on: the attributes are read from the
        /// current node, so the reader must be positioned on the text:p start tag when this runs.
        /// </summary>
        internal Paragraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds one space to this paragraph.
        /// </summary>
        public void AddSpace()
        {
            // Delegates so the positive-count check lives in one place.
            AddSpace(1);
        }

        /// <summary>
        /// Adds a space characters to this paragraph.
        /// </summary>
        /// <param name="spaceCount">The space count.</param>
        public void AddSpace(int spaceCount)
        {
            // Zero or negative counts add nothing. For example AddSpace(3) appends one Space item
            // with count 3, not three items, while AddSpace(0) leaves content unchanged.
            if(spaceCount > 0)
            {
                Space space = new Space(spaceCount);
                content.Add(space);
            }
        }

        /// <summary>
        /// Adds a tab to this paragraph.
        /// </summary>
        public void AddTab()
        {
            // Tab and line break items carry no data; each call appends a new instance at the end
            // of content.
            Tab tab = new Tab();
            content.Add(tab);
        }

        /// <summary>
        /// Adds a line break to this paragraph.
        /// </summary>
        public void AddLineBreak()
        {
            LineBreak lineBreak = new LineBreak();
            content.Add(lineBreak);
        }

        /// <summary>
        /// Add text to this paragraph.
        /// </summary>
        /// <param name="text"></param>
        public void Add(string text)
        {
            // Null text is ignored rather than added as an empty item.
            if(text == null)
            {
                return;
            }

            // TextEncoder turns the string into paragraph items. The second argument is true only
            // while content is still empty: true for the first Add on a new paragraph, false after
            // an earlier AddTab().
            IList<IParagraphContent> encodedTextList = TextEncoder.Encode(text, (content.Count == 0));

            // The encoded items are appended in the order the encoder returned them, after any
            // existing content.
            for(int i =0; i < encodedTextList.Count; i++)
            {
                content.Add(encodedTextList[i]);
            }
        }

		/// <summary>
		/// Add text to this paragraph.
		/// </summary>
		/// <param name="text"></param>
		public void Add(Text text)
		{
			// Like every typed Add overload below, this appends the item unchanged at the end of
			// content; the overloads differ only in the type they accept and all store into the
			// same list.
			content.Add(text);
		}

		/// <summary>
		/// Add annotation to this paragraph.
		/// </summary>
		/// <param name="annotation"></param>
		public void Add(Annotation annotation)
		{
			// Annotations added here sit in the same list as text, so their position relative to
			// text items is the order of the Add calls.
			content.Add(annotation);
		}
        
        /// <summary>
		/// Add style to this paragraph.
		/// </summary>
		/// <param name="attributedText"></param>
		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}
	
		/// <summary>
		/// Add hyperlink to this paragraph.
		/// </summary>
		/// <param name="hyperlink"></param>
		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}

		/// <summary>
		/// Add field to this paragraph.
		/// </summary>
		/// <param name="field"></param>
		public void Add(Field field)
		{
			content.Add(field);
		}

		/// <summary>
		/// Add bookmark to this paragraph.
		/// </summary>
		/// <param name="bookmark"></param>
		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}

		/// <summary>
		/// Add bookmark start to this paragraph.
		/// </summary>
		/// <param name="bookmarkStart"></param>
		public void Add(BookmarkStart bookmarkStart)
		{
			// Start and end markers are stored as separate items; nothing here checks that a start
			// has a matching end, so pairing is up to the caller.
			content.Add(bookmarkStart);
		}

		/// <summary>
		/// Add bookmark end to this paragraph.
		/// </summary>
		/// <param name="bookmarkEnd"></param>
		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}

		/// <summary>
		/// Add change to this paragraph.
		/// </summary>
		/// <param name="change"></param>
		public void Add(Change change)
		{
			content.Add(change);
		}

		/// <summary>
		/// Add soft page break to this paragraph.
		/// </summary>
		/// <param name="softPageBreak"></param>
		public void Add(SoftPageBreak softPageBreak)
		{
			content.Add(softPageBreak);
		}

        /// <summary>
		/// Add change end to this paragraph.
		/// </summary>
		/// <param name="changeEnd"></param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Add change start to this paragraph.
        /// </summary>
        /// <param name="changeStart"></param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Add shape to this paragraph.
        /// </summary>
        /// <param name="shape"></param>
        public void Add(Drawing.Shape shape)
        {
            // Accepts any Drawing.Shape, which is stored as one inline item like the shapes
            // ParseContent reads from drawing-namespace elements.
            content.Add(shape);
        }

        /// <summary>
        /// Add note to this paragraph.
        /// </summary>
        /// <param name="note"></param>
        public void Add(Note note)
        {
            content.Add(note);
        }
        
        /// <summary>
        /// Add ruby to this paragraph.
        /// </summary>
        /// <param name="ruby"></param>
        public void Add(Ruby ruby)
        {
            content.Add(ruby);
        }

        /// <summary>
        /// Add point reference to this paragraph.
        /// </summary>
        /// <param name="pointReference"></param>
        public void Add(PointReference pointReference)
        {
            content.Add(pointReference);
        }

        /// <summary>
        /// Add range reference to this paragraph.
        /// </summary>
        /// <param name="rangeReference"></param>
        public void Add(RangeReference rangeReference)
        {
            content.Add(rangeReference);
        }

        /// <summary>
        /// Add general paragraph content to this paragraph.
        /// </summary>
        /// <param name="paragraphContent"></param>
        public void Add(IParagraphContent paragraphContent)
        {
            // Accepts any IParagraphContent, including types with no dedicated overload.
            // GetContentElements later treats each item as an IContentElement, so an item that is
            // not one makes that call throw.
            content.Add(paragraphContent);
        }

        /// <summary>
        /// Reads the five paragraph attributes from the current start tag before the reader moves
        /// on, then parses the children into a new list.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // XmlReader.GetAttribute returns null for a missing attribute, and that null is kept
            // so ToString leaves the attribute out again.
            style = reader.XmlReader.GetAttribute("style-name", Namespace.TEXT);
            conditionalStyle = reader.XmlReader.GetAttribute("cond-style-name", Namespace.TEXT);
            // This attribute belongs to a separate extension namespace, given here by its URI
            // string rather than by a Namespace constant.
            loextMarkerStyleName = reader.XmlReader.GetAttribute("marker-style-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            classNames = reader.XmlReader.GetAttribute("class-names", Namespace.TEXT);
            id = reader.XmlReader.GetAttribute("id", Namespace.TEXT);

            // Content parsing stops at the matching text:p end tag; the result replaces the list
            // created by the field initializer.
            content = Parse(reader, "p", Namespace.TEXT);
        }

        /// <summary>
        /// Entry point for a top-level element: the explicit depth starts at 0. The per-thread
        /// counter is not reset, so a call made from inside another parse still counts the levels
        /// already open on this thread.
        /// </summary>
        internal static IList<IParagraphContent> Parse(InternalXmlReader reader, string startLocalName, string startNamespaceURI)
        {
            return Parse(reader, startLocalName, startNamespaceURI, 0);
        }

        /// <summary>
        /// Returns the items found in the element the reader is on. The depth argument is what
        /// callers pass down through nested spans, while the static counter counts every Parse
        /// level open on the current thread; either one exceeding MaxNesting stops the descent.
        /// </summary>
        internal static IList<IParagraphContent> Parse(InternalXmlReader reader, string startLocalName, string startNamespaceURI, int depth)
        {
            // Created before the checks so that the skip path returns an empty list rather than
            // null.
            List<IParagraphContent> content = new List<IParagraphContent>();

            // Skip the remainder of a subtree that is nested too deeply.
            if(depth > MaxNesting || nesting > MaxNesting)
            {
                // Only a non-empty element is skipped past; an empty one is left where it is.
                // Either way the caller gets no items for it, e.g. a call with depth 1025 returns
                // an empty list.
                if(!reader.XmlReader.IsEmptyElement)
                {
                    reader.XmlReader.Skip();
                }

                // The too-deep subtree contributes nothing to the paragraph, but the read loop of
                // the caller can continue with what follows.
                return content;
            }

            // Shallow payloads stay inline; only deeper ones move to a separate thread.
            if(nesting == HopAt)
            {
                // The outermost call sees the counter at 0 and raises it to 1, so the 65th nested
                // call sees 64 and hops. On the new thread the counter starts above 64, so any
                // Parse call there keeps parsing inline.
                return ParseOnDeepStack(reader, startLocalName, startNamespaceURI, depth);
            }

            // Counts this level before parsing children so that nested Parse calls made while it
            // runs see the higher value.
            nesting++;

            try
            {
                // ParseContent fills the list created above and returns that same instance.
                return ParseContent(reader, startLocalName, startNamespaceURI, depth, content);
            }
            finally
            {
                // Runs even when parsing throws, so the counter goes back to its entry value and a
                // failed parse does not push later parses on this thread toward the limit.
                nesting--;
            }
        }

        // Parse on a fresh thread with a larger stack that carries the nesting
        // already accumulated on the caller.
        private static IList<IParagraphContent> ParseOnDeepStack(InternalXmlReader reader, string startLocalName, string startNamespaceURI, int depth)
        {
            // Captured by the thread delegate; the caller reads them only after Join, when the
            // worker has finished writing them.
            IList<IParagraphContent> result = null;
            Exception failure = null;
            // Copies the caller's counter (64 on the path from Parse) because ThreadStatic values
            // are per thread; the new thread would otherwise start from 0.
            int carried = nesting;

            // The second constructor argument sets the new thread's maximum stack size to
            // DeepStackBytes.
            Thread deepStackThread = new Thread(() =>
            {
                // Adds one for this level itself, because ParseContent is called directly here
                // instead of through Parse, which would have incremented it; with 64 carried the
                // thread starts at 65. The value is not decremented afterwards, and the thread
                // ends when this delegate returns.
                nesting = carried + 1;

                try
                {
                    // A fresh list is used; the list Parse allocated on the caller's side is not
                    // passed across and is discarded.
                    result = ParseContent(reader, startLocalName, startNamespaceURI, depth, new List<IParagraphContent>());
                }
                catch(Exception e)
                {
                    // Catches every exception so it can be raised on the calling thread; in .NET
                    // an exception left unhandled on a thread ends the process.
                    failure = e;
                }
            }, DeepStackBytes);

            // Start followed at once by Join makes the hop synchronous: the caller blocks until
            // the worker finishes, so only one thread uses the reader at any time.
            deepStackThread.Start();
            deepStackThread.Join();

            if(failure != null)
            {
                // Raises the worker's exception on the caller, so callers see a failure as they
                // would on the inline path.
                throw failure;
            }

            // On success this is the list ParseContent returned, which is the non-null list passed
            // to it.
            return result;
        }

        /// <summary>
        /// Reads nodes after the current start tag and maps each to a content item, appending to
        /// the given list and returning it. Each handled child is passed the reader positioned on
        /// its own start tag, and the loop ends at the end tag of the starting element, recognised
        /// by depth, local name and namespace together.
        /// </summary>
        private static IList<IParagraphContent> ParseContent(InternalXmlReader reader, string startLocalName, string startNamespaceURI, int depth, IList<IParagraphContent> content)
        {

            // An empty element such as <text:p/> has no children and no end tag to wait for, so
            // the list is returned as given; reading on would run into the nodes that follow it.
            if(reader.XmlReader.IsEmptyElement)
            {
                return content;
            }

			// Depth of the starting element. Its end tag reports the same depth, e.g. a start tag
			// at depth 2 has children at depth 3 and its end tag at depth 2 again.
			int initialDepth = reader.XmlReader.Depth;
			// Each pass reads one node; constructors called below may advance the reader further,
			// and the stop test after the branches sees wherever the reader then is. If input ends
			// first, Read returns false and the items collected so far are returned.
			while(reader.XmlReader.Read())
            {
                // Character data and whitespace nodes between elements both become Text items with
                // the raw node value, so a space between two spans is kept.
                if(reader.XmlReader.NodeType == XmlNodeType.Text || reader.XmlReader.NodeType == XmlNodeType.Whitespace)
                {
                    Text text = new Text(reader.XmlReader.Value);
                    content.Add(text);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                {
                    // Elements in the text namespace are matched by local name; any element of
                    // this namespace that matches no name reaches the final else.
                    if(reader.XmlReader.LocalName == "tab")
                    {
                        Tab tab = new Tab();
                        content.Add(tab);
                    }
                    else if (reader.XmlReader.LocalName == "span")
                    {
                        // Spans are the only branch that receives a depth, one more than this
                        // level's, which is the argument the depth guard compares against
                        // MaxNesting.
                        AttributedText attributedText = new AttributedText(reader, depth + 1);
                        content.Add(attributedText);
                    }
                    else if (reader.XmlReader.LocalName == "meta")
                    {
                        // Meta elements are built from the reader like most branches; the
                        // constructor reads whatever it needs from the current node.
                        MetaDataText text = new MetaDataText(reader);
                        content.Add(text);
                    }
                    else if (reader.XmlReader.LocalName == "s")
                    {
                        // A Space starts with the count set by its parameterless constructor; a
                        // present, non-empty c attribute overrides it with the parsed number, e.g.
                        // c="4" gives a count of 4.
                        Space space = new Space();

                        string countString = reader.XmlReader.GetAttribute("c", Namespace.TEXT);
                            
                        if(countString != null && countString.Length > 0)
                        {
                            space.Count = Util.ParseInteger(countString);
                        }

                        content.Add(space);
                    }
                    else if (reader.XmlReader.LocalName == "line-break")
                    {
                        LineBreak lineBreak = new LineBreak();
                        content.Add(lineBreak);
                    }
                    else if (reader.XmlReader.LocalName == "a")
                    {
                        // text:a becomes a Hyperlink, while draw:a further down becomes a
                        // Drawing.HyperlinkFrame, so the same local name maps to different types
                        // by namespace.
                        Hyperlink hyperlink = new Hyperlink(reader);
                        content.Add(hyperlink);
                    }
                    else if (reader.XmlReader.LocalName == "note")
                    {
                        Note note = new Note(reader);
                        content.Add(note);
                    }
                    else if (reader.XmlReader.LocalName == "ruby")
                    {
                        Ruby ruby = new Ruby(reader);
                        content.Add(ruby);
                    }
                    else if (reader.XmlReader.LocalName == "bookmark")
                    {
                        Bookmark bookmark = new Bookmark(reader);
                        content.Add(bookmark);
                    }
                    else if (reader.XmlReader.LocalName == "bookmark-start")
                    {
                        BookmarkStart bookmarkStart = new BookmarkStart(reader);
                        content.Add(bookmarkStart);
                    }
                    else if (reader.XmlReader.LocalName == "bookmark-end")
                    {
                        BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
                        content.Add(bookmarkEnd);
                    }
                    else if (reader.XmlReader.LocalName == "date")
                    {
                        // Date, time and document field branches below each pass the reader to
                        // their type's constructor, which reads its own attributes and value.
                        Date date = new Date(reader);
                        content.Add(date);
                    }
                    else if (reader.XmlReader.LocalName == "time")
                    {
                        Time time = new Time(reader);
                        content.Add(time);
                    }
                    else if (reader.XmlReader.LocalName == "page-number")
                    {
                        PageNumber pageNumber = new PageNumber(reader);
                        content.Add(pageNumber);
                    }
                    else if (reader.XmlReader.LocalName == "chapter")
                    {
                        Chapter chapter = new Chapter(reader);
                        content.Add(chapter);
                    }
                    else if (reader.XmlReader.LocalName == "file-name")
                    {
                        FileName fileName = new FileName(reader);
                        content.Add(fileName);
                    }
                    else if (reader.XmlReader.LocalName == "template-name")
                    {
                        TemplateName templateName = new TemplateName(reader);
                        content.Add(templateName);
                    }
                    else if (reader.XmlReader.LocalName == "sheet-name")
                    {
                        SheetName sheetName = new SheetName(reader);
                        content.Add(sheetName);
                    }
                    else if (reader.XmlReader.LocalName == "user-defined")
                    {
                        UserDefinedField userDefinedField = new UserDefinedField(reader);
                        content.Add(userDefinedField);
                    }
                    else if (reader.XmlReader.LocalName == "user-field-get")
                    {
                        UserVariableGetField variableField = new UserVariableGetField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "user-field-input")
                    {
                        UserVariableInputField variableField = new UserVariableInputField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "variable-get")
                    {
                        SimpleVariableGetField variableField = new SimpleVariableGetField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "variable-set")
                    {
                        SimpleVariableSetField variableField = new SimpleVariableSetField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "variable-input")
                    {
                        SimpleVariableInputField variableField = new SimpleVariableInputField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "sequence")
                    {
                        SequenceVariableField variableField = new SequenceVariableField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "expression")
                    {
                        Expression variableField = new Expression(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "text-input")
                    {
                        TextInputField variableField = new TextInputField(reader);
                        content.Add(variableField);
                    }
                    else if (reader.XmlReader.LocalName == "character-count")
                    {
                        CharacterCount field = new CharacterCount(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "creation-date")
                    {
                        CreationDate field = new CreationDate(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "creation-time")
                    {
                        CreationTime field = new CreationTime(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "description")
                    {
                        Description field = new Description(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "editing-duration")
                    {
                        EditDuration field = new EditDuration(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "image-count")
                    {
                        ImageCount field = new ImageCount(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "initial-creator")
                    {
                        InitialCreator field = new InitialCreator(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "keywords")
                    {
                        Keywords field = new Keywords(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "modification-date")
                    {
                        ModificationDate field = new ModificationDate(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "modification-time")
                    {
                        ModificationTime field = new ModificationTime(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "creator")
                    {
                        // Element and class names differ in several branches, such as creator to
                        // ModifiedBy, editing-cycles to RevisionNumber and database-row-number to
                        // DisplayRow, so finding where an element is handled needs the element
                        // string here, not the class name.
                        ModifiedBy field = new ModifiedBy(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "object-count")
                    {
                        ObjectCount field = new ObjectCount(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "page-count")
                    {
                        PageCount field = new PageCount(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "paragraph-count")
                    {
                        ParagraphCount field = new ParagraphCount(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "print-date")
                    {
                        PrintDate field = new PrintDate(reader);
                        content.Add(field);
                    }
                    else if (reader.XmlReader.LocalName == "printed-by")
                    {
                        PrintedBy field = new PrintedBy(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "print-time")
                    {
                        PrintTime field = new PrintTime(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "editing-cycles")
                    {
                        RevisionNumber field = new RevisionNumber(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "subject")
                    {
                        Subject field = new Subject(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "table-count")
                    {
                        TableCount field = new TableCount(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "title")
                    {
                        Title field = new Title(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "word-count")
                    {
                        WordCount field = new WordCount(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "database-display")
                    {
                        DatabaseDisplay field = new DatabaseDisplay(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "database-name")
                    {
                        DatabaseName field = new DatabaseName(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "database-row-number")
                    {
                        DisplayRow field = new DisplayRow(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "database-next")
                    {
                        NextRow field = new NextRow(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "database-row-select")
                    {
                        SelectRow field = new SelectRow(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "page-variable-set")
                    {
                        PageVariableSetField field = new PageVariableSetField(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "page-variable-get")
                    {
                        PageVariableGetField field = new PageVariableGetField(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "placeholder")
                    {
                        Placeholder field = new Placeholder(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "conditional-text")
                    {
                        ConditionalText field = new ConditionalText(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "hidden-text")
                    {
                        HiddenText field = new HiddenText(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "reference-ref")
                    {
                        Reference field = new Reference(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "bookmark-ref")
                    {
                        BookmarkReference field = new BookmarkReference(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sequence-ref")
                    {
                        SequenceReference field = new SequenceReference(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "note-ref")
                    {
                        NoteReference field = new NoteReference(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-firstname")
                    {
                        // The sender and author fields from here to sender-country are built
                        // inline instead of by a reader constructor: each reads the optional fixed
                        // attribute and then takes the value from reader.ReadString.
                        SenderFirstName field = new SenderFirstName();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        // Only a non-empty attribute is parsed; when it is absent or empty,
                        // IsFixed keeps the value from the field's constructor.
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        // The fixed attribute is fetched first, while the reader still sits on the
                        // start tag; the value is read after it.
                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-lastname")
                    {
                        SenderLastName field = new SenderLastName();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-initials")
                    {
                        SenderInitials field = new SenderInitials();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-title")
                    {
                        SenderTitle field = new SenderTitle();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-position")
                    {
                        SenderPosition field = new SenderPosition();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-email")
                    {
                        SenderEmail field = new SenderEmail();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-phone-private")
                    {
                        SenderPrivatePhone field = new SenderPrivatePhone();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-fax")
                    {
                        SenderFax field = new SenderFax();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-company")
                    {
                        SenderCompany field = new SenderCompany();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-phone-work")
                    {
                        SenderWorkPhone field = new SenderWorkPhone();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-street")
                    {
                        SenderStreet field = new SenderStreet();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-city")
                    {
                        SenderCity field = new SenderCity();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-postal-code")
                    {
                        SenderPostalCode field = new SenderPostalCode();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-state-or-province")
                    {
                        SenderState field = new SenderState();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "author-name")
                    {
                        AuthorName field = new AuthorName();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "author-initials")
                    {
                        AuthorInitials field = new AuthorInitials();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "sender-country")
                    {
                        // sender-country comes after the author fields but follows the same
                        // fixed-plus-value pattern as the other sender fields.
                        SenderCountry field = new SenderCountry();

                        string isFixedString = reader.XmlReader.GetAttribute("fixed", Namespace.TEXT);
                            
                        if(isFixedString != null && isFixedString.Length > 0)
                        {
                            field.IsFixed = Util.ParseBoolean(isFixedString);
                        }

                        field.Value = reader.ReadString();
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "change")
                    {
                        // Tracked-change elements change, change-start and change-end are kept as
                        // separate items in document order.
                        Change change = new Change(reader);
                        content.Add(change);
                    }
                    else if(reader.XmlReader.LocalName == "change-start")
                    {
                        ChangeStart changeStart = new ChangeStart(reader);
                        content.Add(changeStart);
                    }
                    else if(reader.XmlReader.LocalName == "change-end")
                    {
                        ChangeEnd changeEnd = new ChangeEnd(reader);
                        content.Add(changeEnd);
                    }
                    else if(reader.XmlReader.LocalName == "reference-mark")
                    {
                        ReferenceMark field = new ReferenceMark(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "reference-mark-start")
                    {
                        ReferenceMarkStart field = new ReferenceMarkStart(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "reference-mark-end")
                    {
                        ReferenceMarkEnd field = new ReferenceMarkEnd(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "alphabetical-index-mark")
                    {
                        // Index and table-of-contents marks come as single marks or as start and
                        // end elements; each element becomes its own item and no pairing is done
                        // here.
                        AlphabeticalIndexMark field = new AlphabeticalIndexMark(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "alphabetical-index-mark-start")
                    {
                        AlphabeticalIndexMarkStart field = new AlphabeticalIndexMarkStart(reader);
                        content.Add(field);
                    }
                    else if(reader.XmlReader.LocalName == "alphabetical-index-mark-end")
                    {
                        AlphabeticalIndexMarkEnd field = new AlphabeticalIndexMarkEnd(reader);
                        content.Add(field);
                    }
					else if(reader.XmlReader.LocalName == "toc-mark")
					{
						TableOfContentsMark field = new TableOfContentsMark(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "toc-mark-start")
					{
						TableOfContentsMarkStart field = new TableOfContentsMarkStart(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "toc-mark-end")
					{
						TableOfContentsMarkEnd field = new TableOfContentsMarkEnd(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "user-index-mark")
					{
						UserIndexMark field = new UserIndexMark(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "user-index-mark-start")
					{
						UserIndexMarkStart field = new UserIndexMarkStart(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "user-index-mark-end")
					{
						UserIndexMarkEnd field = new UserIndexMarkEnd(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "bibliography-mark")
					{
						BibliographyMark field = new BibliographyMark(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "meta-field")
					{
						MetaField field = new MetaField(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "hidden-paragraph")
					{
						// hidden-paragraph becomes one inline item of its own type here, not a
						// nested Paragraph.
						HiddenParagraph field = new HiddenParagraph(reader);
						content.Add(field);
					}
					else if(reader.XmlReader.LocalName == "soft-page-break")
					{
						// Soft page breaks are created without the reader, so any attributes on
						// the element are not kept; the tab and line-break branches above work the
						// same way.
						SoftPageBreak field = new SoftPageBreak();
						content.Add(field);
					}else
                    {
                        // Any other text-namespace element is handed whole to
                        // VerbatimParagraphContent instead of being dropped, so unrecognised text
                        // elements still end up in content.
                        VerbatimParagraphContent raw = new VerbatimParagraphContent(reader);
                        content.Add(raw);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    // Drawing-namespace elements are matched by local name, each parsed by its own
                    // Drawing type; a drawing element not listed here reaches the namespace test
                    // at the end of the chain.
                    Drawing.Frame frame = new Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.HyperlinkFrame hyperlink = new Drawing.HyperlinkFrame(reader);
                    content.Add(hyperlink);
                }
                 else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Rectangle rectangle = new Drawing.Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Line line = new Drawing.Line(reader);
                    content.Add(line);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Polyline polyline = new Drawing.Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Polygon polygon = new Drawing.Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.RegularPolygon regularPolygon = new Drawing.RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Path path = new Drawing.Path(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Circle circle = new Drawing.Circle(reader);
                    content.Add(circle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Ellipse ellipse = new Drawing.Ellipse(reader);
                    content.Add(ellipse);
                }
                 else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Connector connector = new Drawing.Connector(reader);
                    content.Add(connector);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Caption caption = new Drawing.Caption(reader);
                    content.Add(caption);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Measure measure = new Drawing.Measure(reader);
                    content.Add(measure);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.Control control = new Drawing.Control(reader);
                    content.Add(control);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.PageThumbnail pageThumbnail = new Drawing.PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    // A draw:g group is added as a single item, whatever it contains.
                    Drawing.Group group = new Drawing.Group(reader);
                    content.Add(group);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                {
                    Drawing.CustomShape customShape = new Drawing.CustomShape(reader);
                    content.Add(customShape);
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "annotation" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
			    {
				    // annotation and annotation-end are the only office-namespace elements matched
				    // by name; other office elements reach the namespace test below.
				    Annotation annotation = new Annotation(reader);
				    content.Add(annotation);
			    }
			    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "annotation-end" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
			    {
				    AnnotationEnd annotationEnd = new AnnotationEnd(reader);
				    content.Add(annotationEnd);

			    } else if(reader.XmlReader.IsStartElement() && Util.IsVerbatimInlineNamespace(reader.XmlReader.NamespaceURI))
                {
				    // Start tags in any namespace for which Util.IsVerbatimInlineNamespace returns
				    // true go to VerbatimParagraphContent. A start tag that matches no branch is
				    // not skipped, so Read steps into it on the next pass and its text and
				    // recognised children are collected into this list as if they were direct
				    // children.
				    VerbatimParagraphContent raw = new VerbatimParagraphContent(reader);
				    content.Add(raw);
			    }

                // Stop test, run after every node, including ones a constructor has just consumed.
                // The depth must equal the start's so that a nested element with the same name,
                // whose end tag is deeper, does not end the loop early; the name and namespace
                // tests confirm that the node at that depth is this element's own end.
                if (reader.XmlReader.Depth == initialDepth && reader.XmlReader.LocalName == startLocalName && reader.XmlReader.NamespaceURI == startNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    // Leaves the reader on the end tag, so the caller's next Read moves past this
                    // element.
                    break;
                }
            }

            // Returns the list that was passed in, now filled; callers get back the same instance
            // they provided.
            return content;
        }

        /// <summary>
        /// Retrieves an IList interface of IContentElement interfaces representing all content elements contained in this paragraph.
        /// </summary>
        /// <returns>Returns an IList interface</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new flattened list is built on every call; changes to it do not alter the
            // paragraph.
            IList<IContentElement> list = new List<IContentElement>();

            // The foreach casts each IParagraphContent to IContentElement, so an item that does
            // not implement it throws InvalidCastException here.
            foreach(IContentElement contentElement in content)
            {
                // Parents are assigned here, not in Add or Parse, so a direct child reports this
                // paragraph as its parent only after this method has run at least once.
                contentElement.SetParent(this);
                list.Add(contentElement);

                // Each child's own descendants follow it directly, so the order is depth first:
                // for content [A, B] where A returns [A1], the result is [A, A1, B].
                foreach(IContentElement childElement in contentElement.GetContentElements())
                {
                    list.Add(childElement);
                }
            }

            return list;
        }

        /// <summary>
        /// Retrieves a parent element.
        /// </summary>
        /// <returns>Returns a parent element.</returns>
        public IContentElement GetParent()
        {
            // Null until a container calls SetParent.
            return parent;
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through an IContentElement reference,
        /// not on a Paragraph variable.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Creates a new copy of this Paragraph instance.
        /// </summary>
        /// <returns>Returns a Paragraph instance.</returns>
        public Paragraph Clone()
        {
            // The clone starts with its own new content list and a null parent.
            Paragraph clone = new Paragraph();
            clone.classNames = this.classNames;
            clone.conditionalStyle = this.conditionalStyle;
            clone.style = this.style;
            clone.loextMarkerStyleName = this.loextMarkerStyleName;
            clone.id = this.id; 

            // Each item is copied through its own Clone, so editing the clone's items leaves this
            // paragraph unchanged; the attribute strings above are assigned directly, as strings
            // cannot be changed in place.
            foreach(IParagraphContent paragraphContent in content)
            {
                clone.content.Add(paragraphContent.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Each interface Clone member returns the same deep copy from the public Clone, typed for
        /// that interface.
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
        /// Creates a string that contains text:p element.
        /// <see cref="System.Object.ToString"/>
        /// </summary>
        /// <returns>Returns a string.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order and only when non-null; an empty string
            // still produces the attribute with an empty value.
            string attributes = "";

            if(style != null)
            {
                // Values pass through Util.EncodeEscapeCharacters before going inside double
                // quotes; for example a style of P1 gives <text:p text:style-name="P1">.
                attributes = attributes + " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if(conditionalStyle != null)
            {
                attributes = attributes + " text:cond-style-name=\"" + Util.EncodeEscapeCharacters(conditionalStyle) + "\"";
            }

            if(loextMarkerStyleName != null)
            {
                // The loext prefix is written as is; no namespace declaration for it is written
                // here.
                attributes = attributes + " loext:marker-style-name=\"" + Util.EncodeEscapeCharacters(loextMarkerStyleName) + "\"";
            }

            if(classNames != null)
            {
                attributes = attributes + " text:class-names=\"" + Util.EncodeEscapeCharacters(classNames) + "\"";
            }

            if(id != null)
            {
                attributes = attributes + " text:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            // The start tag is always written in open form, so a paragraph with no content yields
            // <text:p></text:p>, not a self-closing tag.
            string xml = "<text:p" + attributes + ">";

            for(int i = 0; i < content.Count; i++)
            {
                // Each item writes its own markup through ToString; nothing is escaped here, so
                // any escaping of item text happens inside the items' ToString.
                xml += content[i].ToString();
            }

            xml += "</text:p>";

            return xml;
        }

        /// <summary>
        /// Returns an IList interface of IParagraphContent.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                // Returns the live list, not a copy; adding or removing through it changes what
                // ToString, Clone and GetContentElements see.
                return content;    
            }
        }

        /// <summary>
        /// Gets or sets the text:cond-style-name attribute value.
        /// </summary>
        public string ConditionalStyle
        {
            get
            {
                return conditionalStyle;
            }
            set
            {
                // No validation is done; setting null removes text:cond-style-name from ToString
                // output.
                conditionalStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the text:class-names attribute value.
        /// </summary>
        public string ClassNames
        {
            get
            {
                return classNames;
            }
            set
            {
                // Stored as given; null drops text:class-names from the output.
                classNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the text:style-name attribute value.
        /// </summary>
        public string Style
        {
            get 
            {
                return style;
            }
            set
            {
                // Stored as given; null drops text:style-name from the output, and the name is not
                // checked against any style here.
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets the text:id attribute value.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                // Stored as given; null drops text:id from the output, and no uniqueness check is
                // made.
                id = value;
            }
        }
    }
}
