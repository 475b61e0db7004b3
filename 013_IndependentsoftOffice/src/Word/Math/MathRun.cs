using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Fields;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents run (a region of text within a paragraph). MathRun cannot contain any nested elements(with the exception of math properties (Spec: 22.1.2.78)).
    /// </summary>
	public class MathRun : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
		/// <summary>
		/// All three revision IDs are null unless they are set or read from markup, and a null ID
		/// is left out of the output.
		/// </summary>
		private string deletionRevisionId;
        private string propertiesRevisionId;
        private string revisionId;

        /// <summary>
        /// The order of items in this list is the order in which they are written by ToString.
        /// </summary>
        private IList<IRunContent> children = new List<IRunContent>();

        /// <summary>
        /// Every formatting shortcut below reads and writes through this object. If it is set to
        /// null, those shortcuts throw.
        /// </summary>
        private RunProperties runProperties = new RunProperties();
        /// <summary>
        /// ToString and Clone call members on this object, so it must not be null when either is
        /// used.
        /// </summary>
        private MathRunProperties mathRunProperties = new MathRunProperties();

        /// <summary>
        /// Creates a math run.
        /// </summary>
		public MathRun()
		{
            // empty
		}

        /// <summary>
        /// Creates a math run.
        /// </summary>
        /// <param name="text">The text that will be added to the run.</param>
		public MathRun(string text)
		{
			// Whitespace is preserved for text added this way, because AddText(string) passes
			// preserveSpace as true.
			AddText(text);
		}

        internal MathRun(InternalXmlReader reader)
		{
            parse(reader);
		}

        /// <summary>
        /// Determines the font, text effects, etc. which shall be common to all of this run’s contents.
        /// </summary>
        public RunProperties RunProperties
        {
            get 
            { 
                return runProperties; 
            }
            // Replaces the object outright. Values set through the shortcut properties before this
            // call are lost with the old object.
            set
            {
                runProperties = value;
            }
        }

        /// <summary>
        /// Determines the math related properties of this run.
        /// </summary>
        public MathRunProperties MathRunProperties
        {
            get
            {
                return mathRunProperties;
            }
            // Clone and ToString assume a non-null value.
            set
            {
                mathRunProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets the revision ID related to math run deletion assigned to this element. 
        /// This enables consumers to store the revision ID of the revision which deletes this instance of math run inline with it. 
        /// This allows the preservation of a generic, long-term revision counter (which is not guaranteed unique over multiple editing 
        /// sessions or users), while also providing the guarantee of unique revision IDs. (hence, providing two available revision IDs: 
        /// one long-living index which can wrap but is self-consistent, and one guaranteed to be unique but transient in the consumer's session). 
        /// </summary>
        public string DeletionRevisionID
        {
            get 
            { 
                return deletionRevisionId; 
            }
            set
            {
                deletionRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the revision ID related to math run format changes assigned to this element.
        /// This enables consumers to store the revision ID of the revision which changes this instance of math run inline with it. 
        /// This allows the preservation of a generic, long-term revision counter (which is not guaranteed unique over multiple editing 
        /// sessions or users), while also providing the guarantee of unique revision IDs. (hence, providing two available revision IDs: 
        /// one long-living index which can wrap but is self-consistent, and one guaranteed to be unique but transient in the consumer's session). 
        /// </summary>
        public string PropertiesRevisionID
        {
            get
            {
                return propertiesRevisionId;
            }
            set
            {
                propertiesRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the revision ID assigned to this element.
        /// This enables consumers to store the revision ID of the revision which inserts this instance of math run inline with it. 
        /// This allows the preservation of a generic, long-term revision counter (which is not guaranteed unique over multiple editing 
        /// sessions or users), while also providing the guarantee of unique revision IDs. (hence, providing two available revision IDs: 
        /// one long-living index which can wrap but is self-consistent, and one guaranteed to be unique but transient in the consumer's session). 
        /// </summary>
        public string RevisionID
        {
            get 
            { 
                return revisionId; 
            }
            set
            {
                revisionId = value;
            }
        }

        /// <summary>
        /// Adds math text to the end of the run.
        /// </summary>
        /// <param name="text">The math text that will be added.</param>
        public void AddMathText(MathText text)
        {
            Add(text);
        }

        /// <summary>
        /// Adds math text to the end of the run. Whitespaces characters will be preserved.
        /// </summary>
        /// <param name="text">The string that will be added.</param>
        public void AddMathText(string text)
        {
            // Defaults to preserving whitespace. Use the two-argument overload to let leading or
            // trailing spaces collapse.
            AddMathText(text, true);
        }

        /// <summary>
        /// Adds math text to the end of the run.
        /// </summary>
        /// <param name="text">The string that will be added.</param>
        /// <param name="preserveSpace">Indicates whitespace characters will be preserved when true.</param>
        public void AddMathText(string text, bool preserveSpace)
        {
            // The text becomes m:t, which is math text. AddText creates a plain Text child
            // instead.
            MathText runText = new MathText(text, preserveSpace);
            children.Add(runText);
        }

        /// <summary>
        /// Adds text to the end of the run. Whitespaces characters will be preserved.
        /// </summary>
        /// <param name="text">The string that will be added.</param>
        public void AddText(string text)
        {
            AddText(text, true);
        }

        /// <summary>
        /// Adds text to the end of the run.
        /// </summary>
        /// <param name="text">The string that will be added.</param>
        /// <param name="preserveSpace">Indicates whitespace characters will be preserved when true.</param>
        public void AddText(string text, bool preserveSpace)
        {
            Text runText = new Text(text, preserveSpace);
            children.Add(runText);
        }

        /// <summary>
        /// Adds deleted text to the end of the run.
        /// </summary>
        /// <param name="text">The string that will be added.</param>
        public void AddDeletedText(string text)
        {
            // DeletedText is created here without a preserveSpace argument. When parsing, the
            // preserveSpace value comes from xml:space.
            DeletedText runDeletedText = new DeletedText(text);
            children.Add(runDeletedText);
        }

        /// <summary>
        /// Indicates an deleted region of text shall be not be displayed when this document is displayed in a consuming application; 
        /// the contents can be re-inserted into a document using revision tracking so that a user can decide to accept the revision and re-insert the deleted text into the document.
        /// </summary>
        /// <param name="deletedText">Represents deleted text.</param>
        public void Add(DeletedText deletedText)
        {
            children.Add(deletedText);
        }

        /// <summary>
        /// Adds a break to the run.
        /// </summary>
        public void AddBreak()
        {
            Break br = new Break();
            children.Add(br);
        }

        /// <summary>
        /// Adds a break to the run.
        /// </summary>
        /// <param name="type">Represents type of break.</param>
		public void AddBreak(BreakType type)
		{
            Break br = new Break(type);
            children.Add(br);
		}

        /// <summary>
        /// Adds a break to the run. 
        /// </summary>
        /// <param name="clear">Specifies that a break shall be able to move the text flow further down the document in specific cases, depending on the type of the break.</param>
		public void AddBreak(BreakClear clear)
		{
            Break br = new Break(clear);
            children.Add(br);
		}

        /// <summary>
        /// Adds a break to the run.
        /// </summary>
        /// <param name="type">Represents type of break.</param>
        /// <param name="clear">Specifies that a break shall be able to move the text flow further down the document in specific cases, depending on the type of the break.</param>
		public void AddBreak(BreakType type, BreakClear clear)
		{
            Break br = new Break(type, clear);
            children.Add(br);
		}

        /// <summary>
        /// Adds a comment reference.
        /// </summary>
        /// <param name="commentReference">Represents a special word processing character that specifies the placement of a comment within a run’s contents in the main document.</param>
        public void Add(CommentReference commentReference)
        {
            children.Add(commentReference);
        }

        /// <summary>
        /// Adds a footnote reference.
        /// </summary>
        /// <param name="footnoteReference">Represents a special word processing character that specifies the presence of a footnote reference mark in the main document.</param>
        public void Add(Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference footnoteReference)
        {
            children.Add(footnoteReference);
        }

        /// <summary>
        /// Adds an endnote reference.
        /// </summary>
        /// <param name="endnoteReference">Represents a special word processing character that specifies the presence of an endnote reference mark in the main document.</param>
        public void Add(Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference endnoteReference)
        {
            children.Add(endnoteReference);
        }

        /// <summary>
        /// Adds a carriage return character. 
        /// This element’s corresponding Unicode character differs from break in that a carriage return character is treated as a real character in the text of the run. 
        /// A carriage return character indicates that a formatted page break shall be inserted at the current position, at which point the W3C XML Schema definition 
        /// for the run contents shall end, and a new run and paragraph shall be started to continue this same logical flow of text 
        /// (as far as track changes are concerned). This element shall never specify a page break (only break shall be used for this purpose).
        /// </summary>
        public void AddCarriageReturn()
        {
            CarriageReturn cr = new CarriageReturn();
            children.Add(cr);
        }

        /// <summary>
        /// Adds a page number block.
        /// </summary>
        public void AddPageNumberBlock()
        {
            PageNumberBlock pageNumberBlock = new PageNumberBlock();
            children.Add(pageNumberBlock);
        }

        /// <summary>
        /// Adds a non breaking hyphen.
        /// </summary>
        public void AddNonBreakingHyphen()
        {
            NonBreakingHyphen nonBreakingHyphen = new NonBreakingHyphen();
            children.Add(nonBreakingHyphen);
        }

        /// <summary>
        /// Adds a last rendered page break.
        /// </summary>
        public void AddLastRenderedPageBreak()
        {
            LastRenderedPageBreak lastRenderedPageBreak = new LastRenderedPageBreak();
            children.Add(lastRenderedPageBreak);
        }

        /// <summary>
        /// Adds a soft hyphen character. 
        /// </summary>
        public void AddSoftHyphen()
        {
            SoftHyphen softHyphen = new SoftHyphen();
            children.Add(softHyphen);
        }

        ///<summary>
        /// Adds a continuation separator .Controls the position of text following the separator when formatting a note (headers, footers, comments, footnotes, or endnotes).
        /// </summary>
        public void AddContinuationSeparator()
        {
            children.Add(new Independentsoft.Office.Word.FootnoteEndnote.ContinuationSeparator());
        }

        /// <summary>
        /// Add a footnote/endnote separator. Controls the position of text following the separator when formatting a note (headers, footers, comments, footnotes, or endnotes).
        /// </summary>
        public void AddFootnoteEndnoteSeparator()
        {
            children.Add(new Independentsoft.Office.Word.FootnoteEndnote.FootnoteEndnoteSeparator());
        }

        /// <summary>
        /// Adds annotation reference. Represents the position of a link to an associated annotation’s content, such as a comment or footnote, in the main document text.
        /// </summary>
        public void AddAnnotationReference()
        {
            children.Add(new AnnotationReference());
        }

        /// <summary>
        /// Adds footnote reference mark. Represents the appearance of a footnote reference mark within the body of a document.
        /// </summary>
        public void AddFootnoteReferenceMark()
        {
            children.Add(new Independentsoft.Office.Word.FootnoteEndnote.FootnoteReferenceMark());
        }

        /// <summary>
        /// Adds an endnote reference mark. Represents the appearance of an endnote reference mark within the body of a document.
        /// </summary>
        public void AddEndnoteReferenceMark()
        {
            children.Add(new Independentsoft.Office.Word.FootnoteEndnote.EndnoteReferenceMark());
        }

        /// <summary>
        /// Adds a positional tab stop to the run.
        /// </summary>
        public void AddAbsolutePositionTab()
        {
            AbsolutePositionTab absolutePositionTab = new AbsolutePositionTab();
            children.Add(absolutePositionTab);
        }

        /// <summary>
        /// Adds a positional tab stop to the run.
        /// </summary>
        /// <param name="alignment">Represents how the ptab element should align the following run content as specified by XML Schema data type definition.</param>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment)
        {
            AbsolutePositionTab absolutePositionTab = new AbsolutePositionTab(alignment);
            children.Add(absolutePositionTab);
        }

        /// <summary>
        /// Adds a positional tab stop to the run.
        /// </summary>
        /// <param name="alignment">Represents how the ptab element should align the following run content as specified by XML Schema data type definition.</param>
        /// <param name="relativeTo">Represents the base positioning marks to measure a positional tab stop without needing to calculate the position of a similar indent or margin mark within the paragraph.</param>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo)
        {
            AbsolutePositionTab absolutePositionTab = new AbsolutePositionTab(alignment, relativeTo);
            children.Add(absolutePositionTab);
        }

        /// <summary>
        /// Adds a positional tab stop to the run.
        /// </summary>
        /// <param name="alignment">Represents how the ptab element should align the following run content as specified by XML Schema data type definition.</param>
        /// <param name="relativeTo">Represents the base positioning marks to measure a positional tab stop without needing to calculate the position of a similar indent or margin mark within the paragraph.</param>
        /// <param name="leader">Represents the leader character used to fill the space between tabs stops.</param>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo, AbsolutePositionTabLeader leader)
        {
            AbsolutePositionTab absolutePositionTab = new AbsolutePositionTab(alignment, relativeTo, leader);
            children.Add(absolutePositionTab);
        }

        /// <summary>
        /// Adds a special character.
        /// </summary>
        /// <param name="character">Represents the hex value of the character to display at the current insertion point in the main document.</param>
        /// <param name="font">Represents the font to use to display the specified character.</param>
        public void AddSymbol(string character, string font)
        {
            // The character is passed on as it is given. ToString writes whatever Symbol produces
            // from it.
            Symbol symbol = new Symbol(character, font);
            children.Add(symbol);
        }

        /// <summary>
        /// Adds a normal tab character to the run when rendered using the default tab width.
        /// </summary>
        public void AddTab()
        {
            Tab tab = new Tab();
            children.Add(tab);
        }

        /// <summary>
		/// Adds a normal tab character to the run.
		/// </summary>
        /// <param name="position">Specifies the absolute position of a column of text, measured in twips from the left of a page. When possible, it will be used instead of a generic tab character.</param>
		public void AddTab(int position)
		{
			// The position is in twips, and 1440 twips equal one inch, so 720 places the column
			// half an inch from the left of the page.
			Tab tab = new Tab(position);
            children.Add(tab);
		}

        /// <summary>
		/// Adds a normal tab character to the run.
		/// </summary>
        /// <param name="position">Specifies the absolute position of a column of text, measured in twips from the left of a page. When possible, it will be used instead of a generic tab character.</param>
        /// <param name="type">Represents the different types of tab stops available to position a column of text 
        /// as added when rendering for display (e.g. in a view or page layout) or print.</param>
		public void AddTab(int position, TabType type)
		{
            Tab tab = new Tab(position, type);
            children.Add(tab);
		}

        /// <summary>
		/// Adds a normal tab character to the run.
		/// </summary>
        /// <param name="position">Specifies the absolute position of a column of text, measured in twips from the left of a page. When possible, it will be used instead of a generic tab character.</param>
        /// <param name="type">Represents the different types of tab stops available to position a column of text 
        /// as added when rendering for display (e.g. in a view or page layout) or print.</param>
        /// <param name="leader">Represents the leader character used to fill the space between tabs stops.</param>
		public void AddTab(int position, TabType type, TabLeaderCharacter leader)
		{
            Tab tab = new Tab(position, type, leader);
            children.Add(tab);
		}

        /// <summary>
        /// Adds run's child to the run.
        /// </summary>
        /// <param name="contentElement">Represents run's child element such as text, break, soft hyphen etc.</param>
        public void Add(IRunContent contentElement)
        {
            // Any run content is accepted, null included. ToString skips null entries, but
            // GetContentElements and Clone do not.
            children.Add(contentElement);
        }

        /// <summary>
        /// Reads one m:r element. The reader must sit on the m:r start tag, because the revision
        /// attributes are read before any move. On return the reader rests on the m:r end tag, or
        /// on the start tag itself if the element is empty, and the caller advances past it.
        /// </summary>
        private void parse(InternalXmlReader reader)
        {
            deletionRevisionId = reader.XmlReader.GetAttribute("rsidDel", Namespace.M);
            revisionId = reader.XmlReader.GetAttribute("rsidR", Namespace.M);
            propertiesRevisionId = reader.XmlReader.GetAttribute("rsidRPr", Namespace.M);

            // The loop looks at each node in document order until the closing m:r. Word-namespace
            // elements that are not listed are neither collected nor skipped. The reader steps
            // into them, so a recognised element nested inside one is still collected.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.LocalName == "t")
                    {
                        // ReadString gives an empty string, not null, for an element with no text,
                        // so an empty w:t still adds an empty Text child.
                        string content = reader.ReadString();

                        if (content != null)
                        {
                            bool preserveSpace = false;

                            // XmlSpace reflects the nearest xml:space in scope, which includes one
                            // inherited from an ancestor, not only one on this element.
                            if (reader.XmlReader.XmlSpace == XmlSpace.Preserve)
                            {
                                preserveSpace = true;
                            }

                            Text text = new Text(content, preserveSpace);
                            children.Add(text);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "instrText")
                    {
                        string content = reader.ReadString();

                        if (content != null)
                        {
                            bool preserveSpace = false;

                            if (reader.XmlReader.XmlSpace == XmlSpace.Preserve)
                            {
                                preserveSpace = true;
                            }

                            FieldCode fieldCode = new FieldCode(content, preserveSpace);
                            children.Add(fieldCode);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "rPr")
                    {
                        // A later w:rPr replaces an earlier one, so only the last one read is
                        // kept.
                        runProperties = new RunProperties(reader);
                    }
                    else if (reader.XmlReader.LocalName == "br")
                    {
                        string clearAttribute = reader.XmlReader.GetAttribute("clear", Namespace.M);
                        string typeAttribute = reader.XmlReader.GetAttribute("type", Namespace.M);

                        BreakClear clearEnum = Utils.GetBreakClear(clearAttribute);
                        Break br = new Break(Utils.GetBreakType(typeAttribute), clearEnum);
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "cr")
                    {
                        CarriageReturn br = new CarriageReturn();
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "softHyphen")
                    {
                        SoftHyphen br = new SoftHyphen();
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "noBreakHyphen")
                    {
                        NonBreakingHyphen br = new NonBreakingHyphen();
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "lastRenderedPageBreak")
                    {
                        LastRenderedPageBreak br = new LastRenderedPageBreak();
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "pgNum")
                    {
                        PageNumberBlock br = new PageNumberBlock();
                        children.Add(br);
                    }
                    else if (reader.XmlReader.LocalName == "delText")
                    {
                        string content = reader.ReadString();

                        if (content != null)
                        {
                            bool preserveSpace = false;

                            if (reader.XmlReader.XmlSpace == XmlSpace.Preserve)
                            {
                                preserveSpace = true;
                            }

                            DeletedText text = new DeletedText(content, preserveSpace);
                            children.Add(text);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "ptab")
                    {
                        string alignmentAttribute = reader.XmlReader.GetAttribute("alignment", Namespace.M);
                        string relativeToAttribute = reader.XmlReader.GetAttribute("relativeTo", Namespace.M);
                        string leaderAttribute = reader.XmlReader.GetAttribute("leader", Namespace.M);

                        AbsolutePositionTabAlignment alignmentEnum = global::WordEnumConverter.ParseAbsolutePositionTabAlignment(alignmentAttribute);
                        AbsolutePositionTabPositioningBase relativeToEnum = global::WordEnumConverter.ParseAbsolutePositionTabPositioningBase(relativeToAttribute);
                        AbsolutePositionTabLeader leaderEnum = global::WordEnumConverter.ParseAbsolutePositionTabLeader(leaderAttribute);

                        AbsolutePositionTab tab = new AbsolutePositionTab(alignmentEnum, relativeToEnum, leaderEnum);
                        children.Add(tab);
                    }
                    else if (reader.XmlReader.LocalName == "sym")
                    {
                        string character = reader.XmlReader.GetAttribute("char", Namespace.M);
                        string font = reader.XmlReader.GetAttribute("font", Namespace.M);

                        Symbol symbol = new Symbol(character, font);
                        children.Add(symbol);
                    }
                    else if (reader.XmlReader.LocalName == "tab")
                    {
                        string posAttribute = reader.XmlReader.GetAttribute("pos", Namespace.M);
                        string typeAttribute = reader.XmlReader.GetAttribute("val", Namespace.M);
                        string leaderAttribute = reader.XmlReader.GetAttribute("leader", Namespace.M);

                        // A missing or empty position attribute gives 0, so the tab is still added
                        // with position 0.
                        int pos = 0;

                        if (posAttribute != null && posAttribute.Length > 0)
                        {
                            pos = Util.ParseInt(posAttribute);
                        }

                        TabType typeEnum = global::WordEnumConverter.ParseTabType(typeAttribute);
                        TabLeaderCharacter leaderEnum = global::WordEnumConverter.ParseTabLeaderCharacter(leaderAttribute);

                        Tab tab = new Tab(pos, typeEnum, leaderEnum);
                        children.Add(tab);
                    }
                    else if (reader.XmlReader.LocalName == "endnoteRef")
                    {
                        children.Add(new Independentsoft.Office.Word.FootnoteEndnote.EndnoteReferenceMark());
                    }
                    else if (reader.XmlReader.LocalName == "footnoteRef")
                    {
                        children.Add(new Independentsoft.Office.Word.FootnoteEndnote.FootnoteReferenceMark());
                    }
                    else if (reader.XmlReader.LocalName == "continuationSeparator")
                    {
                        children.Add(new Independentsoft.Office.Word.FootnoteEndnote.ContinuationSeparator());
                    }
                    else if (reader.XmlReader.LocalName == "separator")
                    {
                        children.Add(new Independentsoft.Office.Word.FootnoteEndnote.FootnoteEndnoteSeparator());
                    }
                    else if (reader.XmlReader.LocalName == "annotationRef")
                    {
                        children.Add(new AnnotationReference());
                    }
                    else if (reader.XmlReader.LocalName == "footnoteReference")
                    {
                        // Reference elements build themselves from the reader, which lets them
                        // read their own attributes.
                        Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference footnoteReference = new Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference(reader);
                        children.Add(footnoteReference);
                    }
                    else if (reader.XmlReader.LocalName == "endnoteReference")
                    {
                        Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference endnoteReference = new Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference(reader);
                        children.Add(endnoteReference);
                    }
                    else if (reader.XmlReader.LocalName == "commentReference")
                    {
                        CommentReference commentReference = new CommentReference(reader);
                        children.Add(commentReference);
                    }
                    else if (reader.XmlReader.LocalName == "fldChar")
                    {
                        ComplexField complexField = new ComplexField(reader);
                        children.Add(complexField);
                    }
                    else if (reader.XmlReader.LocalName == "del")
                    {
                        //ignore this
                        reader.XmlReader.Skip();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    // m:t becomes MathText, while a w:t becomes plain Text. Both go into the same
                    // children list in the order they are read.
                    if (reader.XmlReader.LocalName == "t")
                    {
                        string text = reader.ReadString();

                        if (text != null)
                        {
                            bool preserveSpace = false;

                            if (reader.XmlReader.XmlSpace == XmlSpace.Preserve)
                            {
                                preserveSpace = true;
                            }

                            MathText runText = new MathText(text, preserveSpace);
                            children.Add(runText);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "rPr")
                    {
                        // A later m:rPr replaces an earlier one, in the same way as w:rPr.
                        mathRunProperties = new MathRunProperties(reader);
                    }
                }

                // This check runs after the dispatch so that an empty <m:r/> ends the loop at
                // once. If it ran before the attribute reads or the dispatch, the loop would
                // either stop before any content or read past the end of the run.
                if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Every branch that does not consume a subtree relies on this single Read to move
                // on. A branch that returns on its own end tag is also advanced here.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets the content elements in this instance and those owned by its content.
        /// </summary>
        /// <returns>The content elements in this instance and those owned by its content.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a flattened list in depth-first pre-order. For example, children [A, B],
            // where A owns [a1], give [A, a1, B]. Each child's GetContentElements result is
            // spliced in after the child itself.
            List<IContentElement> list = new List<IContentElement>();

            // Each child is used as an IContentElement. A child that does not implement that
            // interface makes the foreach cast throw, and a null child causes an exception when
            // GetContentElements is called on it.
            foreach (IContentElement contentElement in children)
            {
                list.Add(contentElement);

                foreach (IContentElement contentElementChild in contentElement.GetContentElements())
                {
                    list.Add(contentElementChild);
                }
            }

            return list;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public MathRun Clone()
        {
            // Produces a deep copy. Each child and both property objects are cloned, so changes to
            // the copy do not reach this run. The revision IDs are strings, which are immutable,
            // so they are shared.
            MathRun run = new MathRun();

            foreach (IRunContent item in children)
            {
                // A null child would throw here, even though Add accepts null and ToString
                // tolerates it.
                run.children.Add(item.Clone());
            }

            run.deletionRevisionId = deletionRevisionId;
            run.mathRunProperties = mathRunProperties.Clone();
            run.propertiesRevisionId = propertiesRevisionId;
            run.revisionId = revisionId;
            run.runProperties = runProperties.Clone();

            return run;
        }

        /// <summary>
        /// The explicit interface clones return the same deep copy as the public Clone.
        /// </summary>
        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Produces the run's markup. The attributes are collected first so they can be placed
            // inside the opening tag.
            string xml = "";

            // An attribute is written only when its ID is non-null. An empty string is still
            // written, as an empty attribute value.
            if (deletionRevisionId != null)
            {
                // The IDs are XML-encoded so that quotes or angle brackets in them cannot break
                // the attribute.
                xml += " m:" + "rsidDel" + "=\"" + Util.EncodeEscapeCharacters(deletionRevisionId) + "\"";
            }

            if (revisionId != null)
            {
                xml += " m:" + "rsidR" + "=\"" + Util.EncodeEscapeCharacters(revisionId) + "\"";
            }

            if (propertiesRevisionId != null)
            {
                xml += " m:" + "rsidRPr" + "=\"" + Util.EncodeEscapeCharacters(propertiesRevisionId) + "\"";
            }

            xml = "<m:" + "r" + xml + ">";

            // Math properties are written before run properties, and both come before the content
            // elements. This is the order in which an m:r element lays out its children.
            string innerXml = mathRunProperties.ToString();

            // The properties are written only when HasValue accepts their markup.
            if (!MathRunProperties.IsEmpty(innerXml))
            {
                xml += innerXml;
            }

            innerXml = runProperties.ToString();

            if (!RunProperties.IsEmpty(innerXml))
            {
                xml += innerXml;
            }

            for (int i = 0; i < this.children.Count; i++)
            {
                // Null entries, which Add and Content allow, are left out of the output rather
                // than causing a failure.
                if (children[i] != null)
                {
                    xml += children[i].ToString();
                }
            }

            xml += "</m:" + "r" + ">";

            return xml;
        }

        /// <summary>
        /// Gets collection of run's child elements such as text, break, soft hyphen etc.
        /// </summary>
        public IList<IRunContent> Content
        {
            // Returns the live list, not a copy. Adding or removing items through it changes what
            // ToString and Clone produce.
            get
            {
                return children;
            }
        }

        /// <summary>
        /// Specifies that any non-complex script characters within this run shall be displayed with a bold appearance.
        /// </summary>
        public ExtendedBoolean Bold
        {
            get
            {
                return runProperties.Bold;
            }
            set
            {
                runProperties.Bold = value;
            }
        }

        /// <summary>
        /// Specifies that any complex script characters within this run shall be displayed with a bold appearance; any non-complex script characters are not affected.
        /// </summary>
        public ExtendedBoolean ComplexScriptBold
        {
            get
            {
                return runProperties.ComplexScriptBold;
            }
            set
            {
                runProperties.ComplexScriptBold = value;
            }
        }

        /// <summary>
        /// Specifies that any non-complex script characters within this run shall be displayed with an italicized appearance.
        /// </summary>
        public ExtendedBoolean Italic
        {
            get
            {
                return runProperties.Italic;
            }
            set
            {
                runProperties.Italic = value;
            }
        }

        /// <summary>
        /// (Use Document Grid Line Pitch For Text)   (Spec: paragraph 17.3.1.29)
        /// </summary>
        public ExtendedBoolean SnapToGrid
        {
            get
            {
                return runProperties.SnapToGrid;
            }
            set
            {
                runProperties.SnapToGrid = value;
            }
        }

        /// <summary>
        /// Specifies that any lowercase characters in this run shall be formatted for display only as their capital letter character equivalents in a smaller font size.
        /// </summary>
        public ExtendedBoolean SmallCaps
        {
            get
            {
                return runProperties.SmallCaps;
            }
            set
            {
                runProperties.SmallCaps = value;
            }
        }

        /// <summary>
        /// Specifies that any text in the current run shall be displayed with each non white-space 
        /// character (primarily the plane effect of cast shadowing) shall be displayed with a shadow.
        /// </summary>
        public ExtendedBoolean Shadow
        {
            get
            {
                return runProperties.Shadow;
            }
            set
            {
                runProperties.Shadow = value;
            }
        }

        /// <summary>
        /// Specifies the text shall be displayed with right to left text flow semantics regardless of the understood language of the run or the underlying Unicode character values within the run.
        /// </summary>
        public ExtendedBoolean RightToLeft
        {
            get
            {
                return runProperties.RightToLeft;
            }
            set
            {
                runProperties.RightToLeft = value;
            }
        }

        /// <summary>
        /// Specifies whether the contents of this run shall be displayed with an engraved appearance.
        /// </summary>
        public ExtendedBoolean Imprint
        {
            get
            {
                return runProperties.Imprint;
            }
            set
            {
                runProperties.Imprint = value;
            }
        }

        /// <summary>
        /// Specifies whether the content shall be displayed with an outline appearance.
        /// </summary>
        public ExtendedBoolean Outline
        {
            get
            {
                return runProperties.Outline;
            }
            set
            {
                runProperties.Outline = value;
            }
        }

        /// <summary>
        /// Specifies all contents of this run are intended to be displayed as part of an equation contained within an m:oMath element.
        /// </summary>
        public ExtendedBoolean Math
        {
            get
            {
                return runProperties.Math;
            }
            set
            {
                runProperties.Math = value;
            }
        }

        /// <summary>
        /// Specifies that the contents of all contained text elements are either already proofed or should not be proofed.
        /// </summary>
        public ExtendedBoolean NoProof
        {
            get
            {
                return runProperties.NoProof;
            }
            set
            {
                runProperties.NoProof = value;
            }
        }

        /// <summary>
        /// Specifies that any complex script characters within this run shall be displayed with an italicized appearance.
        /// </summary>
        public ExtendedBoolean ComplexScriptItalic
        {
            get
            {
                return runProperties.ComplexScriptItalic;
            }
            set
            {
                runProperties.ComplexScriptItalic = value;
            }
        }

        /// <summary>
        /// A box or border to be placed around all the contents of this run.
        /// </summary>
        public Border Border
        {
            get
            {
                return runProperties.Border;
            }
            set
            {
                runProperties.Border = value;
            }
        }

        /// <summary>
        /// Specifies that any lowercase characters in this run shall be formatted for display only as their capital letter character equivalents.
        /// </summary>
        public ExtendedBoolean CapitalLetters
        {
            get
            {
                return runProperties.CapitalLetters;
            }
            set
            {
                runProperties.CapitalLetters = value;
            }
        }

        /// <summary>
        /// Specifies the text color which is to be used to display all of the content in this run.
        /// </summary>
        public RunContentColor Color
        {
            get
            {
                return runProperties.Color;
            }
            set
            {
                runProperties.Color = value;
            }
        }

        /// <summary>
        /// Specifies that the contents of this run shall be formatted using the fonts and properties that are applied to a complex script section of text.
        /// </summary>
        public ExtendedBoolean UseComplexScriptFormating
        {
            get
            {
                return runProperties.UseComplexScriptFormating;
            }
            set
            {
                runProperties.UseComplexScriptFormating = value;
            }
        }

        /// <summary>
        /// Specifies whether the contents of this run shall be hidden from display.
        /// </summary>
        public ExtendedBoolean HiddenText
        {
            get
            {
                return runProperties.HiddenText;
            }
            set
            {
                runProperties.HiddenText = value;
            }
        }

        /// <summary>
        /// Specifies whether the contents of this run shall be hidden from display in a web page view.
        /// </summary>
        public ExtendedBoolean WebHiddenText
        {
            get
            {
                return runProperties.WebHiddenText;
            }
            set
            {
                runProperties.WebHiddenText = value;
            }
        }

        /// <summary>
        /// Specifies whether the paragraph mark at the end of the paragraph shall be hidden.
        /// </summary>
        public ExtendedBoolean HiddenParagraphMark
        {
            get
            {
                return runProperties.HiddenParagraphMark;
            }
            set
            {
                runProperties.HiddenParagraphMark = value;
            }
        }

        /// <summary>
        /// Specifies that all non complex script character data within this run shall be displayed with a double strikethrough.
        /// </summary>
        public ExtendedBoolean DoubleStrikethrough
        {
            get
            {
                return runProperties.DoubleStrikethrough;
            }
            set
            {
                runProperties.DoubleStrikethrough = value;
            }
        }

        /// <summary>
        /// Specifies that all non complex script character data within this run shall be displayed with a single strikethrough.
        /// </summary>
        public ExtendedBoolean SingleStrikethrough
        {
            get
            {
                return runProperties.SingleStrikethrough;
            }
            set
            {
                runProperties.SingleStrikethrough = value;
            }
        }

        /// <summary>
        /// Specifies whether the contents of this run shall be displayed with an embossed appearance.
        /// </summary>
        public ExtendedBoolean Emboss
        {
            get
            {
                return runProperties.Emboss;
            }
            set
            {
                runProperties.Emboss = value;
            }
        }

        /// <summary>
        /// Specifies the font size in half points.
        /// </summary>
        public int FontSize
        {
            get
            {
                // The value is in half points, so 24 means a 12-point font.
                return runProperties.FontSize;
            }
            set
            {
                runProperties.FontSize = value;
            }
        }

        /// <summary>
        /// Specifies a typographical adjustment of left/right widths. Scaling one or more character's 
        /// dimensions in a run shall have a scaled appearance, but also shall not alter the flow of text within the run/line.
        /// </summary>
        public int TextScale
        {
            get
            {
                return runProperties.TextScale;
            }
            set
            {
                runProperties.TextScale = value;
            }
        }

        /// <summary>
        /// Specifies the name of the style which has been applied to the run.
        /// </summary>
        public string StyleName
        {
            get
            {
                return runProperties.StyleName;
            }
            set
            {
                runProperties.StyleName = value;
            }
        }

        /// <summary>
        /// Specifies that the contents of this run shall be manually raised or lowered 
        /// with respect to the base line of the surrounding non-positioned content.
        /// </summary>
        public int Position
        {
            get
            {
                return runProperties.Position;
            }
            set
            {
                runProperties.Position = value;
            }
        }

        /// <summary>
        /// Specifies size to be applied to complex script text within the parent run.
        /// </summary>
        public int ComplexScriptFontSize
        {
            get
            {
                // The value is in half points, as with FontSize, so 24 means 12 points for complex
                // script text.
                return runProperties.ComplexScriptFontSize;
            }
            set
            {
                runProperties.ComplexScriptFontSize = value;
            }
        }

        /// <summary>
        /// Specifies the type of underline which shall be applied to a run of content.
        /// </summary>
        public Underline Underline
        {
            get
            {
                return runProperties.Underline;
            }
            set
            {
                runProperties.Underline = value;
            }
        }

        /// <summary>
        /// Specifies whether the contents of this run shall be subscript or superscript.
        /// </summary>
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return runProperties.VerticalAlignment;
            }
            set
            {
                runProperties.VerticalAlignment = value;
            }
        }

        /// <summary>
        /// Specifies the properties, effects, etc. to be applied to Asian characters within the parent run.
        /// </summary>
        public EastAsianLayout EastAsianLayout
        {
            get
            {
                return runProperties.EastAsianLayout;
            }
            set
            {
                runProperties.EastAsianLayout = value;
            }
        }

        /// <summary>
        /// Specifies an animated text effect that shall be applied to all text within the parent run.
        /// </summary>
        public TextEffect TextEffect
        {
            get
            {
                return runProperties.TextEffect;
            }
            set
            {
                runProperties.TextEffect = value;
            }
        }

        /// <summary>
        /// Specifies east Asian typography emphasis mark properties that shall be applied to each non-whitespace character within the parent run.
        /// </summary>
        public EmphasisMarkType EmphasisMark
        {
            get
            {
                return runProperties.EmphasisMark;
            }
            set
            {
                runProperties.EmphasisMark = value;
            }
        }

        /// <summary>
        /// Specifies manual run content width properties to be applied to a run when it is displayed within a compatible consumer.
        /// </summary>
        public ManualRunWidth ManualWidth
        {
            get
            {
                return runProperties.ManualWidth;
            }
            set
            {
                runProperties.ManualWidth = value;
            }
        }

        /// <summary>
        /// Specifies the highlighting color which shall be applied as a background behind the contents of this run.
        /// </summary>
        public HighlightColor HighlightColor
        {
            get
            {
                return runProperties.HighlightColor;
            }
            set
            {
                runProperties.HighlightColor = value;
            }
        }

        /// <summary>
        /// Specifies the minimum font size at which character level kerning occurs for this run.
        /// </summary>
        public int FontKern
        {
            get
            {
                return runProperties.FontKern;
            }
            set
            {
                runProperties.FontKern = value;
            }
        }

        /// <summary>
        /// Specifies the languages which shall be used when processing the contents of this run.
        /// </summary>
        public Language Language
        {
            get
            {
                return runProperties.Language;
            }
            set
            {
                runProperties.Language = value;
            }
        }

        /// <summary>
        /// Specifies the name of the font which shall be used to display and print the ASCII contents of this run.
        /// </summary>
        public string AsciiFont
        {
            get
            {
                // The font shortcuts go through runProperties.Fonts, so they need both
                // RunProperties and its Fonts to be non-null.
                return runProperties.Fonts.AsciiFont;
            }
            set
            {
                runProperties.Fonts.AsciiFont = value;
            }
        }

        /// <summary>
        /// Specifies the theme font which shall be used as the default ASCII font.
        /// </summary>
        public Independentsoft.Office.Word.Fonts.ThemeFont AsciiThemeFont
        {
            get
            {
                return runProperties.Fonts.AsciiThemeFont;
            }
            set
            {
                runProperties.Fonts.AsciiThemeFont = value;
            }
        }

        /// <summary>
        /// Specifies the name of the font which shall be used to display and print the complex script contents of this run.
        /// </summary>
        public string ComplexScriptFont
        {
            get
            {
                return runProperties.Fonts.ComplexScriptFont;
            }
            set
            {
                runProperties.Fonts.ComplexScriptFont = value;
            }
        }

        /// <summary>
        /// Specifies the theme font which shall be used as the default complex script font.
        /// </summary>
        public Independentsoft.Office.Word.Fonts.ThemeFont ComplexScriptThemeFont
        {
            get
            {
                return runProperties.Fonts.ComplexScriptThemeFont;
            }
            set
            {
                runProperties.Fonts.ComplexScriptThemeFont = value;
            }
        }

        /// <summary>
        /// Specifies the name of the font which shall be used to display and print the East Asian contents of this run.
        /// </summary>
        public string EastAsiaFont
        {
            get
            {
                return runProperties.Fonts.EastAsiaFont;
            }
            set
            {
                runProperties.Fonts.EastAsiaFont = value;
            }
        }

        /// <summary>
        /// Specifies the theme font which shall be used as the default East Asian font.
        /// </summary>
        public Independentsoft.Office.Word.Fonts.ThemeFont EastAsiaThemeFont
        {
            get
            {
                return runProperties.Fonts.EastAsiaThemeFont;
            }
            set
            {
                runProperties.Fonts.EastAsiaThemeFont = value;
            }
        }

        /// <summary>
        /// Specifies the name of the font which shall be used to display and print the run with its high ANSI content.
        /// </summary>
        public string HighAnsiFont
        {
            get
            {
                return runProperties.Fonts.HighAnsiFont;
            }
            set
            {
                runProperties.Fonts.HighAnsiFont = value;
            }
        }

        /// <summary>
        /// Specifies the theme font which shall be used as the default high ANSI font.
        /// </summary>
        public Independentsoft.Office.Word.Fonts.ThemeFont HighAnsiThemeFont
        {
            get
            {
                return runProperties.Fonts.HighAnsiThemeFont;
            }
            set
            {
                runProperties.Fonts.HighAnsiThemeFont = value;
            }
        }

        /// <summary>
        /// Specifies the East Asian font which should be used to render ambiguous code points.
        /// </summary>
        public Independentsoft.Office.Word.Fonts.FontTypeHint FontTypeHint
        {
            get
            {
                return runProperties.Fonts.FontTypeHint;
            }
            set
            {
                runProperties.Fonts.FontTypeHint = value;
            }
        }

        /// <summary>
        /// Specifies the spacing between characters expanded or condensed.
        /// </summary>
        public int Spacing
        {
            get
            {
                return runProperties.Spacing;
            }
            set
            {
                runProperties.Spacing = value;
            }
        }
	}
}
