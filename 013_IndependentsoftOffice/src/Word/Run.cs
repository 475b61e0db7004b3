/*
 * Models a Word run element (w:r): an ordered list of run content items, one RunProperties object
 * and three revision attribute strings. Content gets into the list in two ways: the public Add
 * methods append one item at a time, and the internal constructor walks an XmlReader positioned on
 * a w:r element, building one object for each recognised child. ToString turns the same state back
 * into w:r markup: attributes first, then properties, then each content item in list order, so the
 * list order is the document order. Clone makes a copy whose content items and properties are
 * cloned one by one. The many formatting properties at the end keep no state of their own and read
 * and write straight through to the current RunProperties instance.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.Fonts;

namespace Independentsoft.Office.Word
{    
	/// <summary>
	/// Represents a run that is a contiguous set of run content that have the same run properties.
	/// </summary>
    public class Run : IContentRunContent, IParagraphContent, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// Ordered run content, written by ToString in this order. Every Add method appends here,
        /// and the Content property returns this same list object.
        /// </summary>
        private  IList<IRunContent> content = new List<IRunContent>();

        /// <summary>
        /// Holds the w:id attribute. Parse reads it and ToString writes it back under that same
        /// attribute name.
        /// </summary>
        private  string deletionRevisionID;
        /// <summary>
        /// Holds the w:rsidRPr attribute, read in Parse and written back by ToString only when not
        /// null.
        /// </summary>
        private  string propertiesRevisionID;
        /// <summary>
        /// Holds the w:rsidDel attribute, read in Parse and written back by ToString only when not
        /// null.
        /// </summary>
        private  string revisionID;

        /// <summary>
        /// Created up front so the formatting pass-through properties work on a new run. Parse
        /// replaces it when it meets an rPr child, and Clone gives the copy its own clone of it.
        /// </summary>
        private  RunProperties properties = new RunProperties();

        /// <summary>
		/// Creates a new Run instance.
		/// </summary>
        public Run()
        {
        }

        /// <summary>
		/// Creates a new Run instance.
		/// </summary>
        public Run(string text)
        {
            // Text added through this constructor keeps its spaces, because the one-argument
            // AddText passes true.
            AddText(text);
        }

        /// <summary>
        /// The reader must be positioned on the w:r start element, because Parse reads the run's
        /// attributes from the current node before it walks the children.
        /// </summary>
        internal Run(InternalXmlReader handler)
        {
            Parse(handler);
        }

        public void AddText(string text)
        {
            // Defaults to preserving spaces. Text read by Parse preserves them only when
            // xml:space="preserve" is in scope.
            AddText(text, true);
        }

        public void AddText(string text, bool preserveSpace)
        {
            // No check is made here, so a null string reaches the Text constructor unchanged.
            Text newContent = new Text(text, preserveSpace);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new DrawingObject instance to the end of the run.
        /// </summary>
        public void Add(DrawingObject drawingObject)
        {
            // Items are only ever appended after the existing content. To put an item at another
            // position, edit the list returned by Content.
            content.Add(drawingObject);
        }

        /// <summary>
        /// Adds a new VmlObject instance to the end of the run.
        /// </summary>
        public void Add(VmlObject vmlObject)
        {
            content.Add(vmlObject);
        }
        
        /// <summary>
        /// Adds a new EmbeddedObject instance to the end of the run.
        /// </summary>
        public void Add(EmbeddedObject embeddedObject)
        {
            content.Add(embeddedObject);
        }      
        
        /// <summary>
        /// Adds a new ComplexField instance to the end of the run.
        /// </summary>
        public void Add(ComplexField complexField)
        {
            content.Add(complexField);
        }        
        
        /// <summary>
        /// Adds a new CommentReference instance to the end of the run.
        /// </summary>
        public void Add(CommentReference commentReference)
        {
            content.Add(commentReference);
        }
        
        /// <summary>
        /// Footnote and endnote references are supplied ready-made by the caller, while the
        /// reference marks and separators are created by their own parameterless methods below.
        /// </summary>
        public void Add(FootnoteReference footnoteReference)
        {
            content.Add(footnoteReference);
        }

        /// <summary>
        /// Appended as given, like the footnote overload; Parse builds the same type from the
        /// endnoteReference element.
        /// </summary>
        public void Add(EndnoteReference endnoteReference)
        {
            content.Add(endnoteReference);
        }

        /// <summary>
        /// Adds a new NonBreakingHyphen instance to the end of the run.
        /// </summary>
        public void AddNonBreakingHyphen()
        {
            // Each call creates and appends a fresh marker, so calling twice puts two hyphens in
            // the run.
            content.Add(new NonBreakingHyphen());
        }
                
        /// <summary>
        /// Adds a new SoftHyphen instance to the end of the run.
        /// </summary>
        public void AddSoftHyphen()
        {
            // Parameterless marker, matching the softHyphen element that Parse turns into the same
            // type.
            content.Add(new SoftHyphen());
        }

        /// <summary>
        /// Adds a new ContinuationSeparator instance to the end of the run.
        /// </summary>
        public void AddContinuationSeparator()
        {
            // Parse creates this same type from the continuationSeparator element.
            content.Add(new ContinuationSeparator());
        }

        /// <summary>
        /// Adds a new FootnoteEndnoteSeparator instance to the end of the run.
        /// </summary>
        public void AddFootnoteEndnoteSeparator()
        {
            // Parse creates this same type from the separator element.
            content.Add(new FootnoteEndnoteSeparator());
        }

        /// <summary>
        /// Adds a new AnnotationReference instance to the end of the run.
        /// </summary>
        public void AddAnnotationReference()
        {
            // Parse creates this same type from the annotationRef element.
            content.Add(new AnnotationReference());
        }

        /// <summary>
        /// Adds a new FootnoteReferenceMark instance to the end of the run.
        /// </summary>
        public void AddFootnoteReferenceMark()
        {
            // This is the mark (footnoteRef element in Parse), not the FootnoteReference object
            // that carries its own data from the footnoteReference element.
            content.Add(new FootnoteReferenceMark());
        }

        /// <summary>
        /// Adds a new EndnoteReferenceMark instance to the end of the run.
        /// </summary>
        public void AddEndnoteReferenceMark()
        {
            // Endnote counterpart of AddFootnoteReferenceMark; Parse builds it from the endnoteRef
            // element.
            content.Add(new EndnoteReferenceMark());
        }

        /// <summary>
        /// Adds a new DeletedText instance to the end of the run.
        /// </summary>
        public void AddDeletedText(string text)
        {
            // Uses the one-argument DeletedText constructor, whereas Parse passes the xml:space
            // flag it finds on the delText element.
            DeletedText newContent = new DeletedText(text);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new DeletedText instance to the end of the run.
        /// </summary>
        public void AddDeletedText(DeletedText deletedText)
        {
            // Lets a caller supply a DeletedText built with its own space setting instead of the
            // default used by the string overload.
            content.Add(deletedText);
        }

        /// <summary>
        /// Adds a new Break instance with default values to the end of the run.
        /// </summary>
        public void AddBreak()
        {
            // Uses the Break defaults; the other overloads set the type, the clear value, or both.
            content.Add(new Break());            
        }

        /// <summary>
        /// Adds a new Break instance to the end of the run.
        /// </summary>
        public void AddBreak(BreakType type)
        {
            // Sets only the type; the clear value comes from the Break constructor.
            Break newContent = new Break(type);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new Break instance to the end of the run.
        /// </summary>
        public void AddBreak(BreakClear clear)
        {
            // Sets only the clear value; the type comes from the Break constructor.
            Break newContent = new Break(clear);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new Break instance to the end of the run.
        /// </summary>
        public void AddBreak(BreakType type, BreakClear clear)
        {
            // Parse builds every break with this same two-argument constructor after converting
            // the type and clear attributes.
            Break newContent = new Break(type, clear);
            content.Add(newContent);
        }
        
        /// <summary>
        /// Adds a new CarriageReturn instance to the end of the run.
        /// </summary>
        public void AddCarriageReturn()
        {
            // Parse creates this same type from the cr element.
            content.Add(new CarriageReturn());
        }

        /// <summary>
        /// Adds a new PageNumberBlock instance to the end of the run.
        /// </summary>
        public void AddPageNumberBlock()
        {
            // Parse creates this same type from the pgNum element.
            content.Add(new PageNumberBlock());
        }

        /// <summary>
        /// Adds a new LastRenderedPageBreak instance to the end of the run.
        /// </summary>
        public void AddLastRenderedPageBreak()
        {
            // Parse creates this same type from the lastRenderedPageBreak element.
            content.Add(new LastRenderedPageBreak());
        }

        /// <summary>
        /// Adds a new AbsolutePositionTab instance with default values to the end of the run.
        /// </summary>
        public void AddAbsolutePositionTab()
        {
            AbsolutePositionTab newContent = new AbsolutePositionTab();
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new AbsolutePositionTab instance to the end of the run.
        /// </summary>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment)
        {
            // Only the alignment is given; the positioning base and leader come from the
            // AbsolutePositionTab constructor.
            AbsolutePositionTab newContent = new AbsolutePositionTab(alignment);
            content.Add(newContent);
        }
        
        /// <summary>
        /// Adds a new AbsolutePositionTab instance to the end of the run.
        /// </summary>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo)
        {
            // Leaves only the leader to the AbsolutePositionTab constructor.
            AbsolutePositionTab newContent = new AbsolutePositionTab(alignment, relativeTo);
            content.Add(newContent);
        }
                       
        /// <summary>
        /// Adds a new AbsolutePositionTab instance to the end of the run.
        /// </summary>
        public void AddAbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo, AbsolutePositionTabLeader leader)
        {
            // Parse uses this three-argument form for every ptab element, after converting the
            // three attributes.
            AbsolutePositionTab newContent = new AbsolutePositionTab(alignment, relativeTo, leader);
            content.Add(newContent);
        }
        
        /// <summary>
        /// Adds a new Symbol instance to the end of the run.
        /// </summary>
        public void AddSymbol(string character, string font)
        {
            // The character and font strings are stored without conversion, just as Parse passes
            // the raw char and font attributes.
            Symbol newContent = new Symbol(character, font);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new Tab instance with default values to the end of the run.
        /// </summary>
        public void AddTab()
        {
            // Tabs read by Parse are built from the reader instead of from these overloads.
            Tab newContent = new Tab();
            content.Add(newContent);
        }
        
        /// <summary>
        /// Adds a new Tab instance to the end of the run.
        /// </summary>
        public void AddTab(int position)
        {
            // Position is passed to the Tab constructor as given; Run does no range check.
            Tab newContent = new Tab(position);
            content.Add(newContent);
        }

        public void AddTab(int position, TabType type)
        {
            // Adds a tab type to the position; the leader comes from the Tab constructor.
            Tab newContent = new Tab(position, type);
            content.Add(newContent);
        }        

        /// <summary>
        /// Adds a new Tab instance to the end of the run.
        /// </summary>
        public void AddTab(int position, TabType type, TabLeaderCharacter leader)
        {
            // Fullest form; all three values go straight to the Tab constructor.
            Tab newContent = new Tab(position, type, leader);
            content.Add(newContent);
        }

        /// <summary>
        /// Adds a new run content instance to the end of the run.
        /// </summary>
        public void Add(IRunContent runContent)
        {
            // General entry for any IRunContent, including types that have no dedicated overload
            // here. Parse, for example, adds AlternateContent through the same list.
            content.Add(runContent);
        }

        private void Parse(InternalXmlReader handler)
        {
			// Name of the element whose end stops the loop; it is matched together with the W
			// namespace.
			string name = "r";

			// Read while the reader is still on the w:r start element. A missing attribute gives
			// null, and ToString then leaves that attribute out.
			deletionRevisionID = handler.XmlReader.GetAttribute("id", Namespace.W);
			revisionID = handler.XmlReader.GetAttribute("rsidDel", Namespace.W);
			propertiesRevisionID = handler.XmlReader.GetAttribute("rsidRPr", Namespace.W);

			// A do-while loop, so the first pass sees the w:r start element itself. No branch
			// matches the name r, so on that pass only the end checks below run.
			do
            {
				// Only start elements in the W namespace are dispatched by local name. An
				// unrecognised name adds nothing, and the reader moves on to the next node.
				if (handler.XmlReader.IsStartElement() && handler.XmlReader.NamespaceURI == Namespace.W) 
				{
					if(handler.XmlReader.LocalName == "t")
					{
						// A null result adds nothing to the run. An element with empty content
						// still produces a Text when the handler returns an empty string.
						// Parsed text defaults to not preserving spaces, unlike
						// AddText(string), which defaults to true. Space preservation follows
						// the reader's xml:space scope on the element, read before its text.
						bool preserveSpace = false;
						if(handler.XmlReader.XmlSpace == XmlSpace.Preserve)
						{
							preserveSpace = true;
						}
						string text = handler.ReadString();
						if(text != null)
						{
							Text t = new Text(text, preserveSpace);
							content.Add(t);
						}
					}
					else if(handler.XmlReader.LocalName == "rPr")
					{
						// A later rPr replaces the earlier one, so only the last properties
						// element read is kept.
						properties = new RunProperties(handler); 
					}
					else if(handler.XmlReader.LocalName == "tab")
					{ 
						// This type, like the note references, field characters, drawings,
						// pictures and objects below, takes the reader and reads its own
						// attributes and children.
						Tab t = new Tab(handler);
						content.Add(t);
					}
					else if(handler.XmlReader.LocalName == "cr")
					{ 
						// Elements with no data of their own become parameterless marker objects.
						// The same pattern repeats below for hyphens, page breaks, page numbers,
						// note marks and separators.
						CarriageReturn carriageReturn = new CarriageReturn();
						content.Add(carriageReturn);
					}
					else if(handler.XmlReader.LocalName == "instrText")
					{
						// Field instruction text follows the same xml:space and null rules as w:t,
						// but the result becomes a FieldCode instead of a Text.
						bool preserveSpace = false;
						if(handler.XmlReader.XmlSpace == XmlSpace.Preserve)
						{
							preserveSpace = true;
						}
						string text = handler.ReadString();
						if(text != null)
						{
	                        FieldCode f = new FieldCode(text, preserveSpace);
							content.Add(f);
						}
					}
					else if(handler.XmlReader.LocalName == "br")
					{ 
						// An absent attribute gives null, and that is what the Utils converters
						// receive when they pick the enum values.
						string typeAttribute = handler.XmlReader.GetAttribute("type", Namespace.W);
						string clearAttribute = handler.XmlReader.GetAttribute("clear", Namespace.W);

						BreakClear clear = Utils.GetBreakClear(clearAttribute);

						Break br = new Break(Utils.GetBreakType(typeAttribute), clear);
						content.Add(br);
					}
					else if(handler.XmlReader.LocalName == "softHyphen")
					{ 
						SoftHyphen softHyphen = new SoftHyphen();
						content.Add(softHyphen);
					}
					else if(handler.XmlReader.LocalName == "noBreakHyphen")
					{ 
						NonBreakingHyphen nonBreakingHyphen = new NonBreakingHyphen();
						content.Add(nonBreakingHyphen);
					}
					else if(handler.XmlReader.LocalName == "lastRenderedPageBreak")
					{
						LastRenderedPageBreak lastRenderedPageBreak = new LastRenderedPageBreak();
						content.Add(lastRenderedPageBreak);
					}
					else if(handler.XmlReader.LocalName == "pgNum")
					{
						PageNumberBlock pageNumberBlock = new PageNumberBlock();
						content.Add(pageNumberBlock);
					}
					else if(handler.XmlReader.LocalName == "delText")
					{
						// Deleted text follows the same rules as text: null adds nothing, and
						// space preservation comes from the reader's xml:space scope on the element.
						bool preserveSpace = false;
						if(handler.XmlReader.XmlSpace == XmlSpace.Preserve)
						{
							preserveSpace = true;
						}
						string text = handler.ReadString();
						if(text != null)
						{
							DeletedText t = new DeletedText(text, preserveSpace);
							content.Add(t);
						}
					}
					else if(handler.XmlReader.LocalName == "ptab")
					{
						// All three attributes are read first, then converted one by one by
						// WordEnumConverter into the enums the three-argument constructor takes.
						string alignmentAttribute = handler.XmlReader.GetAttribute("alignment", Namespace.W);
						string relativeToAttribute = handler.XmlReader.GetAttribute("relativeTo", Namespace.W);
						string leaderAttribute = handler.XmlReader.GetAttribute("leader", Namespace.W);

						AbsolutePositionTabAlignment alignment = global::WordEnumConverter.ParseAbsolutePositionTabAlignment(alignmentAttribute);
						AbsolutePositionTabPositioningBase relativeTo = global::WordEnumConverter.ParseAbsolutePositionTabPositioningBase(relativeToAttribute);
						AbsolutePositionTabLeader leader = global::WordEnumConverter.ParseAbsolutePositionTabLeader(leaderAttribute);

						AbsolutePositionTab ptab = new AbsolutePositionTab(alignment, relativeTo, leader);
						content.Add(ptab);
					}
					else if(handler.XmlReader.LocalName == "sym")
					{
						// char and font stay raw strings, with no conversion, matching AddSymbol.
						string charAttribute = handler.XmlReader.GetAttribute("char", Namespace.W);
						string fontAttribute = handler.XmlReader.GetAttribute("font", Namespace.W);
						
						Symbol symbol = new Symbol(charAttribute,fontAttribute);
						content.Add(symbol);
					}
					else if(handler.XmlReader.LocalName == "endnoteRef")
					{
						// endnoteRef and footnoteRef become the marker objects. They differ from
						// endnoteReference and footnoteReference further down, which build objects
						// from the reader.
						content.Add(new EndnoteReferenceMark());
					}
					else if(handler.XmlReader.LocalName == "footnoteRef")
					{
						content.Add(new FootnoteReferenceMark());
					}
					else if(handler.XmlReader.LocalName == "separator")
					{
						content.Add(new FootnoteEndnoteSeparator());
					}
					else if(handler.XmlReader.LocalName == "continuationSeparator")
					{
						content.Add(new ContinuationSeparator());
					}
					else if(handler.XmlReader.LocalName == "annotationRef")
					{
						content.Add(new AnnotationReference());
					}
					else if(handler.XmlReader.LocalName == "footnoteReference")
					{
                        // Built from the reader, unlike the footnoteRef mark above.
                        FootnoteReference reference = new FootnoteReference(handler);
						content.Add(reference);
					}
					else if(handler.XmlReader.LocalName == "endnoteReference")
					{
						EndnoteReference reference = new EndnoteReference(handler);
						content.Add(reference);
					}
					else if(handler.XmlReader.LocalName == "commentReference")
					{
						CommentReference r = new CommentReference(handler);
						content.Add(r);
					}
					else if(handler.XmlReader.LocalName == "fldChar")
					{
                        // Each fldChar becomes its own ComplexField entry; instrText between them
                        // becomes a separate FieldCode entry, so the list keeps their order.
                        ComplexField f = new ComplexField(handler);
						content.Add(f);
					}
					else if(handler.XmlReader.LocalName == "drawing")
					{
                        DrawingObject d = new DrawingObject(handler);
						content.Add(d);
					}
					else if(handler.XmlReader.LocalName == "pict")
					{
                        VmlObject p = new VmlObject(handler);
						content.Add(p);
					}
					else if(handler.XmlReader.LocalName == "object")
					{
						EmbeddedObject e = new EmbeddedObject(handler);
						content.Add(e);
					}
				} 
				else if(handler.XmlReader.IsStartElement() && handler.XmlReader.NamespaceURI == Namespace.MC) 
				{
					// Markup-compatibility AlternateContent is the only MC element kept; other MC
					// start elements add nothing.
					if(handler.XmlReader.LocalName == "AlternateContent")
					{
						AlternateContent alternateContent = new AlternateContent(handler);
						this.content.Add(alternateContent);
					}
				}

				// The loop ends on the run's own end tag. An empty <w:r/> never produces an end
				// element, so the IsEmptyElement check below stops on the first pass instead of
				// reading on past the run.
				if(handler.XmlReader.LocalName == name && handler.XmlReader.NamespaceURI == Namespace.W && handler.XmlReader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
                else if (handler.XmlReader.LocalName == name && handler.XmlReader.NamespaceURI == Namespace.W && handler.XmlReader.IsEmptyElement)
                {
                    break;
                }

				// Moves forward one node at a time, so text, whitespace and unrecognised nodes are
				// each visited and passed over.
				handler.XmlReader.Read();

			}while(!handler.XmlReader.EOF);
        }        
        
        /// <summary>
        /// Flattens the run's content: each item is followed by the elements its own
        /// GetContentElements returns. For a Text followed by a DrawingObject that returns two
        /// inner elements, the list is Text, DrawingObject, then those two. The foreach casts each
        /// IRunContent to IContentElement at run time.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // This local list shadows the field, which is why the loop below reads the field
            // through this.content.
            IList<IContentElement> content = new List<IContentElement>();

            foreach(IContentElement element in this.content)
            {
                content.Add(element);

                // Nested results are appended right after their parent, so parents always come
                // before their own children in the result.
                foreach (IContentElement element1 in element.GetContentElements())
                {
                    content.Add(element1);
                }
            }

            return content;
        }

        /// <summary>
        /// Builds a new run in which each content item is replaced by its own Clone and the
        /// properties by properties.Clone. The revision strings are assigned directly, and strings
        /// are immutable.
        /// </summary>
        public Run Clone()
        {
            // Starts from an empty run; its default properties are overwritten below, not merged
            // with the source.
            Run newRun = new Run();

            foreach(IRunContent tempContent in content)
            {
                // Items are cloned in order, so the copy serializes its content in the same
                // sequence as the source.
                newRun.content.Add(tempContent.Clone());
            }
            
            newRun.deletionRevisionID = deletionRevisionID;
            newRun.propertiesRevisionID = propertiesRevisionID;
            newRun.revisionID = revisionID;
            newRun.properties = properties.Clone();
            
            return newRun;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            // Both explicit interface versions return the same copy as the public Clone, so a
            // container cloning its paragraph or track-change children gets a Run back.
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// Builds the w:r markup by string concatenation. Example: with revisionID "00A1", the
        /// other two IDs null, properties that IsEmpty treats as empty and no content, the result
        /// is &lt;w:r w:rsidDel="00A1"&gt;&lt;/w:r&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (deletionRevisionID != null)
            {
                // The value passes through Util.EncodeEscapeCharacters before it is placed inside
                // the double-quoted attribute.
                value = value + " w:id=\"" + Util.EncodeEscapeCharacters(deletionRevisionID) + "\"";
            }

            if (revisionID != null)
            {
                value = value + " w:rsidDel=\"" + Util.EncodeEscapeCharacters(revisionID) + "\"";
            }

            if (propertiesRevisionID != null)
            {
                value = value + " w:rsidRPr=\"" + Util.EncodeEscapeCharacters(propertiesRevisionID) + "\"";
            }

            // Attributes appear in a fixed order, w:id, then w:rsidDel, then w:rsidRPr, regardless
            // of the order they had in the source.
            string xml = "<w:r" + value + ">";

            // Properties are serialized before the content. When RunProperties.IsEmpty judges the
            // string empty, nothing is added between the start tag and the first content item.
            string prporties = properties.ToString();

            if (!RunProperties.IsEmpty(prporties))
            {
                xml = xml + prporties;
            }
          
            for(int i = 0; i < content.Count; i++)
            {
                // Null entries, which Add(IRunContent) does not reject, are skipped rather than
                // written.
                if(content[i] != null)
                {
                    xml = xml + content[i].ToString();
                }
            }

            // The closing tag is written even for an empty run; no self-closing form is produced.
            xml = xml + "</w:r>";

            return xml;
        }

        /// <summary>
        /// Returns the field itself, not a copy, so items added or removed through it change what
        /// ToString writes and what Clone copies.
        /// </summary>
        public IList<IRunContent> Content
        {
            get
            {
                return content;
            }
        }
        
        /// <summary>
        /// Maps to the w:id attribute in Parse and ToString, not to a w:rsid attribute.
        /// </summary>
        public string DeletionRevisionID
        {
            get
            {
                return deletionRevisionID;
            }
            set
            {
                deletionRevisionID = value;
            }
        }

        /// <summary>
        /// Maps to the w:rsidDel attribute in Parse and ToString.
        /// </summary>
        public string RevisionID
        {
            get
            {
                return revisionID;
            }
            set
            {
                revisionID = value;
            }
        }

        /// <summary>
        /// Maps to the w:rsidRPr attribute in Parse and ToString.
        /// </summary>
        public string PropertiesRevisionID
        {
            get
            {
                return propertiesRevisionID;
            }
            set
            {
                propertiesRevisionID = value;
            }
        }
        
        /// <summary>
        /// This and every formatting property after it forwards to the current properties object.
        /// After Parse meets rPr they show the parsed values, and on a clone they act on the
        /// clone's own copy.
        /// </summary>
        public ExtendedBoolean Bold
        {
            get
            {
                return properties.Bold;
            }
            set
            {
                properties.Bold = value;
            }
        }

        public ExtendedBoolean ComplexScriptBold
        {
            get
            {
                return properties.ComplexScriptBold;
            }
            set
            {
                properties.ComplexScriptBold = value;
            }
        }

        public ExtendedBoolean Italic
        {
            get
            {
                return properties.Italic;
            }
            set
            {
                properties.Italic = value;
            }
        }

        public ExtendedBoolean SnapToGrid
        {
            get
            {
                return properties.SnapToGrid;
            }
            set
            {
                properties.SnapToGrid = value;
            }
        }
        
        public ExtendedBoolean SmallCaps
        {
            get
            {
                return properties.SmallCaps;
            }
            set
            {
                properties.SmallCaps = value;
            }
        }
        
        public ExtendedBoolean Shadow
        {
            get
            {
                return properties.Shadow;
            }
            set
            {
                properties.Shadow = value;
            }
        }

        public ExtendedBoolean RightToLeft
        {
            get
            {
                return properties.RightToLeft;
            }
            set
            {
                properties.RightToLeft = value;
            }
        }
        
        public ExtendedBoolean Imprint
        {
            get
            {
                return properties.Imprint;
            }
            set
            {
                properties.Imprint = value;
            }
        }

        public ExtendedBoolean Outline
        {
            get
            {
                return properties.Outline;
            }
            set
            {
                properties.Outline = value;
            }
        }

        public ExtendedBoolean Math
        {
            get
            {
                return properties.Math;
            }
            set
            {
                properties.Math = value;
            }
        }
        
        public ExtendedBoolean NoProof
        {
            get
            {
                return properties.NoProof;
            }
            set
            {
                properties.NoProof = value;
            }
        }

        public ExtendedBoolean ComplexScriptItalic
        {
            get
            {
                return properties.ComplexScriptItalic;
            }
            set
            {
                properties.ComplexScriptItalic = value;
            }
        }

        /// <summary>
        /// Object-valued properties such as Border hand back whatever RunProperties holds, so
        /// changes made to the returned object act on this run's formatting.
        /// </summary>
        public Border Border
        {
            get
            {
                return properties.Border;
            }
            set
            {
                properties.Border = value;
            }
        }
        
        public ExtendedBoolean CapitalLetters
        {
            get
            {
                return properties.CapitalLetters;
            }
            set
            {
                properties.CapitalLetters = value;
            }
        }
        
        public RunContentColor Color
        {
            get
            {
                return properties.Color;
            }
            set
            {
                properties.Color = value;
            }
        }
        
        public ExtendedBoolean UseComplexScriptFormating
        {
            get
            {
                return properties.UseComplexScriptFormating;
            }
            set
            {
                properties.UseComplexScriptFormating = value;
            }
        }
        
        public ExtendedBoolean HiddenText
        {
            get
            {
                return properties.HiddenText;
            }
            set
            {
                properties.HiddenText = value;
            }
        }

        public ExtendedBoolean WebHiddenText
        {
            get
            {
                return properties.WebHiddenText;
            }
            set
            {
                properties.WebHiddenText = value;
            }
        }
        
        public ExtendedBoolean HiddenParagraphMark
        {
            get
            {
                return properties.HiddenParagraphMark;
            }
            set
            {
                properties.HiddenParagraphMark = value;
            }
        }
        
        public ExtendedBoolean DoubleStrikethrough
        {
            get
            {
                return properties.DoubleStrikethrough;
            }
            set
            {
                properties.DoubleStrikethrough = value;
            }
        }
        
        public ExtendedBoolean SingleStrikethrough
        {
            get
            {
                return properties.SingleStrikethrough;
            }
            set
            {
                properties.SingleStrikethrough = value;
            }
        }

        public ExtendedBoolean Emboss
        {
            get
            {
                return properties.Emboss;
            }
            set
            {
                properties.Emboss = value;
            }
        }
        
        /// <summary>
        /// The value goes straight to RunProperties; Run adds no range or unit check.
        /// </summary>
        public int FontSize
        {
            get
            {
                return properties.FontSize;
            }
            set
            {
                properties.FontSize = value;
            }
        }

        public int TextScale
        {
            get
            {
                return properties.TextScale;
            }
            set
            {
                properties.TextScale = value;
            }
        }

        /// <summary>
        /// Stored as a plain string; Run does not check that the style exists.
        /// </summary>
        public string StyleName
        {
            get
            {
                return properties.StyleName;
            }
            set
            {
                properties.StyleName = value;
            }
        }
        
        public int Position
        {
            get
            {
                return properties.Position;
            }
            set
            {
                properties.Position = value;
            }
        }
        
        public int ComplexScriptFontSize
        {
            get
            {
                return properties.ComplexScriptFontSize;
            }
            set
            {
                properties.ComplexScriptFontSize = value;
            }
        }

        public Underline Underline
        {
            get
            {
                return properties.Underline;
            }
            set
            {
                properties.Underline = value;
            }
        }
        
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return properties.VerticalAlignment;
            }
            set
            {
                properties.VerticalAlignment = value;
            }
        }
        
        public EastAsianLayout EastAsianLayout
        {
            get
            {
                return properties.EastAsianLayout;
            }
            set
            {
                properties.EastAsianLayout = value;
            }
        }

        public TextEffect TextEffect
        {
            get
            {
                return properties.TextEffect;
            }
            set
            {
                properties.TextEffect = value;
            }
        }

        public EmphasisMarkType EmphasisMark
        {
            get
            {
                return properties.EmphasisMark;
            }
            set
            {
                properties.EmphasisMark = value;
            }
        }

        public ManualRunWidth ManualWidth
        {
            get
            {
                return properties.ManualWidth;
            }
            set
            {
                properties.ManualWidth = value;
            }
        }

        public HighlightColor HighlightColor
        {
            get
            {
                return properties.HighlightColor;
            }
            set
            {
                properties.HighlightColor = value;
            }
        }

        public int FontKern
        {
            get
            {
                return properties.FontKern;
            }
            set
            {
                properties.FontKern = value;
            }
        }

        public Language Language
        {
            get
            {
                return properties.Language;
            }
            set
            {
                properties.Language = value;
            }
        }

        /// <summary>
        /// Each font slot, name and theme font alike, forwards one level deeper, to the RunFonts
        /// object held by the properties.
        /// </summary>
        public string AsciiFont
        {
            get
            {
                return properties.Fonts.AsciiFont;
            }
            set
            {
                properties.Fonts.AsciiFont = value;
            }
        }

        public ThemeFont AsciiThemeFont
        {
            get
            {
                return properties.Fonts.AsciiThemeFont;
            }
            set
            {
                properties.Fonts.AsciiThemeFont = value;
            }
        }

        public string ComplexScriptFont
        {
            get
            {
                return properties.Fonts.ComplexScriptFont;
            }
            set
            {
                properties.Fonts.ComplexScriptFont = value;
            }
        }

        public ThemeFont ComplexScriptThemeFont
        {
            get
            {
                return properties.Fonts.ComplexScriptThemeFont;
            }
            set
            {
                properties.Fonts.ComplexScriptThemeFont = value;
            }
        }

        public string EastAsiaFont
        {
            get
            {
                return properties.Fonts.EastAsiaFont;
            }
            set
            {
                properties.Fonts.EastAsiaFont = value;
            }
        }

        public ThemeFont EastAsiaThemeFont
        {
            get
            {
                return properties.Fonts.EastAsiaThemeFont;
            }
            set
            {
                properties.Fonts.EastAsiaThemeFont = value;
            }
        }

        public string HighAnsiFont
        {
            get
            {
                return properties.Fonts.HighAnsiFont;
            }
            set
            {
                properties.Fonts.HighAnsiFont = value;
            }
        }

        public ThemeFont HighAnsiThemeFont
        {
            get
            {
                return properties.Fonts.HighAnsiThemeFont;
            }
            set
            {
                properties.Fonts.HighAnsiThemeFont = value;
            }
        }

        public FontTypeHint FontTypeHint
        {
            get
            {
                return properties.Fonts.FontTypeHint;
            }
            set
            {
                properties.Fonts.FontTypeHint = value;
            }
        }

        /// <summary>
        /// Setting Fonts replaces the object that AsciiFont, the theme fonts and FontTypeHint read
        /// and write.
        /// </summary>
        public RunFonts Fonts
        {
            get
            {
                return properties.Fonts;
            }
            set
            {
                properties.Fonts = value;
            }
        }
        
        public Shading Shading
        {
            get
            {
                return properties.Shading;
            }
            set
            {
                properties.Shading = value;
            }
        }
        
        public int Spacing
        {
            get
            {
                return properties.Spacing;
            }
            set
            {
                properties.Spacing = value;
            }
        }

        /// <summary>
        /// Forwards to the revision record kept in the properties, which is separate from the three
        /// revision ID strings Run keeps as attributes.
        /// </summary>
        public RunPropertiesRevision Revision
        {
            get
            {
                return properties.Revision;
            }
            set
            {
                properties.Revision = value;
            }
        }
    }
}
