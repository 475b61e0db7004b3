/*
 * Holds one WordprocessingML style definition (a w:style element) in memory, reads it from an XML
 * reader and writes it back as markup text. Parse reads the style element's attributes, then walks
 * its children until the closing or self-closing w:style node. It stores simple flags and
 * identifiers in fields and hands pPr, rPr, tblPr, trPr, tcPr and tblStylePr children to their own
 * property classes, which read from the same shared reader. The public properties expose those
 * fields, Clone copies them, and ToString turns them back into a string in a fixed element order.
 * For the child-element flags, a three-state ExtendedBoolean lets an absent element, an explicit
 * on and an explicit off each come back out as they went in.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Styles
{
	/// <summary>
	/// Mutable style model; scalar fields start in an absent state (ExtendedBoolean.False, null or
	/// -1), so ToString leaves out values that were never parsed or set.
	/// </summary>
	public class Style
	{
		/// <summary>
		/// Value of the w:styleId attribute; ToString writes the attribute only when this is
		/// non-null.
		/// </summary>
		private string id;
		/// <summary>
		/// Written as the w:type attribute only when it differs from StyleType.None.
		/// </summary>
		private StyleType type;
		/// <summary>
		/// Three-state flags: False means nothing was read, so ToString writes nothing, while True
		/// and Off come from parsing or a setter and are written as a bare element or as one with
		/// w:val="0". isDefault and isCustomStyle are attributes instead, and ToString writes them
		/// only when True.
		/// </summary>
		private ExtendedBoolean isDefault = ExtendedBoolean.False;
		private ExtendedBoolean isCustomStyle = ExtendedBoolean.False;
		private string aliases;
		private ExtendedBoolean autoRedefine = ExtendedBoolean.False;
		private ExtendedBoolean hidden = ExtendedBoolean.False;
		private ExtendedBoolean locked = ExtendedBoolean.False;
		private ExtendedBoolean personal = ExtendedBoolean.False;
		private ExtendedBoolean personalCompose = ExtendedBoolean.False;
		private ExtendedBoolean personalReply = ExtendedBoolean.False;
		private ExtendedBoolean primary = ExtendedBoolean.False;
		/// <summary>
		/// parentStyleId (w:basedOn), linkedStyleId (w:link), name and next hold the w:val text of
		/// their elements; Parse stores each only when that text is non-empty.
		/// </summary>
		private string parentStyleId;
		private string linkedStyleId;
		private string name;
		private string next;
        private ExtendedBoolean semiHidden = ExtendedBoolean.False;
        /// <summary>
        /// -1 marks "not present"; ToString writes w:uiPriority only for values above -1, so any
        /// negative value set through the property is left out of the output.
        /// </summary>
        private int userInterfacePriority = -1;
	    private ExtendedBoolean unhideWhenUsed = ExtendedBoolean.False;
        /// <summary>
        /// Same -1 convention for the w:id child element, which ToString writes last of all the
        /// children.
        /// </summary>
        private int uniqueId = -1;
        private string revisionId;
        /// <summary>
        /// Set only when a w:tblPr child is parsed; it makes ToString write the table properties
        /// even when their text counts as empty. Clone copies it, but a style built in code keeps
        /// it false.
        /// </summary>
        private bool hasTableProperties;
        /// <summary>
        /// Sub-objects start as fresh instances rather than null, so the getters, Clone and
        /// ToString use them without null checks; Parse replaces an instance when the matching
        /// child element appears.
        /// </summary>
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private RunProperties runProperties = new RunProperties();
        private Independentsoft.Office.Word.Tables.TableProperties tableProperties = new Independentsoft.Office.Word.Tables.TableProperties();
        private Independentsoft.Office.Word.Tables.RowProperties rowProperties = new Independentsoft.Office.Word.Tables.RowProperties();
        private Independentsoft.Office.Word.Tables.CellProperties cellProperties = new Independentsoft.Office.Word.Tables.CellProperties();
        /// <summary>
        /// One entry per w:tblStylePr child, in the order they were read; ToString writes all of
        /// them in list order.
        /// </summary>
        private IList<Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties> tableStyleConditionalFormattings = new List<Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties>();

        /// <summary>
        /// Leaves every field at its absent default; Clone starts from such an instance and
        /// overwrites the fields.
        /// </summary>
        public Style()
        {
        }

        /// <summary>
        /// The reader must be positioned on the w:style start element, because Parse reads the
        /// style's attributes from the current node before moving on through its children.
        /// </summary>
        internal Style(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Returns with the reader on the w:style end element, or on the self-closing w:style
        /// itself, so the caller moves past it. Nodes that match no branch are passed over one Read
        /// at a time.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // All four attributes are read before the loop, while the reader is still on the
            // w:style element; after the first Read, GetAttribute would look at a different node.
            string wAttributeDefault = reader.XmlReader.GetAttribute("default", Namespace.W);
            string wAttributeCustomStyle = reader.XmlReader.GetAttribute("customStyle", Namespace.W);
            string styleId = reader.XmlReader.GetAttribute("styleId", Namespace.W);
            string type = reader.XmlReader.GetAttribute("type", Namespace.W);

            // A present attribute becomes True or Off and an absent one leaves False. Because
            // ToString writes w:default only for True, an attribute that parses as false is not
            // written back.
            if (wAttributeDefault != null)
            {
                if (Util.ParseBoolean(wAttributeDefault))
                {
                    isDefault = ExtendedBoolean.True;
                }
                else
                {
                    isDefault = ExtendedBoolean.Off;
                }
            }

            if (wAttributeCustomStyle != null)
            {
                if (Util.ParseBoolean(wAttributeCustomStyle))
                {
                    isCustomStyle = ExtendedBoolean.True;
                }
                else
                {
                    isCustomStyle = ExtendedBoolean.Off;
                }
            }

            // Empty styleId and type strings are ignored, so the field keeps its previous value
            // instead of storing an empty one.
            if (styleId != null && styleId.Length > 0)
            {
                id = styleId;
            }

            // Conversion of the type text is left to WordEnumConverter; its result for unknown
            // text is decided there.
            if (type != null && type.Length > 0)
            {
                this.type = global::WordEnumConverter.ParseStyleType(type);
            }

            // Each pass tests the current node against the known child names, then checks for the
            // end of the style, and only then reads the next node. Property constructors are
            // handed the same reader, so wherever they leave it is where the end test and Read
            // continue.
            while (true)
            {
                // Each branch requires the w namespace and a start element, so the end tags of
                // these children and same-named elements from other namespaces fall through to the
                // end test.
                if (reader.XmlReader.LocalName == "aliases" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        aliases = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "autoRedefine" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // For on/off elements a missing w:val means on, as in <w:autoRedefine />, and
                    // a present value becomes True or Off according to Util.ParseBoolean. The same
                    // rule repeats for hidden, locked, personal, personalCompose, personalReply,
                    // unhideWhenUsed, qFormat and semiHidden.
                    if (val == null)
                    {
                        autoRedefine = ExtendedBoolean.True;
                    }
                    else if (Util.ParseBoolean(val))
                    {
                        autoRedefine = ExtendedBoolean.True;
                    }
                    else
                    {
                        autoRedefine = ExtendedBoolean.Off;
                    }
                }
                else if (reader.XmlReader.LocalName == "hidden" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            hidden = ExtendedBoolean.True;
                        }
                        else
                        {
                            hidden = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        hidden = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "locked" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            locked = ExtendedBoolean.True;
                        }
                        else
                        {
                            locked = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        locked = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "personal" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            personal = ExtendedBoolean.True;
                        }
                        else
                        {
                            personal = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        personal = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "personalCompose" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            personalCompose = ExtendedBoolean.True;
                        }
                        else
                        {
                            personalCompose = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        personalCompose = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "personalReply" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            personalReply = ExtendedBoolean.True;
                        }
                        else
                        {
                            personalReply = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        personalReply = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "uiPriority" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty w:val keeps the -1 absent marker; otherwise the text goes
                    // through Util.ParseInt.
                    if (val != null && val.Length > 0)
                    {
                        userInterfacePriority = Util.ParseInt(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "unhideWhenUsed" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            unhideWhenUsed = ExtendedBoolean.True;
                        }
                        else
                        {
                            unhideWhenUsed = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        unhideWhenUsed = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "qFormat" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The w:qFormat element is stored in the primary field and exposed as Primary.
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            primary = ExtendedBoolean.True;
                        }
                        else
                        {
                            primary = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        primary = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "semiHidden" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            semiHidden = ExtendedBoolean.True;
                        }
                        else
                        {
                            semiHidden = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        semiHidden = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "basedOn" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // w:basedOn fills parentStyleId and w:link fills linkedStyleId; if an element
                    // repeats, the later value overwrites the earlier one.
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        parentStyleId = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "link" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        linkedStyleId = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        name = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "next" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        next = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "id" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // This is the w:id child element, not the styleId attribute; it fills
                    // uniqueId.
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        uniqueId = Util.ParseInt(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "rsid" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The w:rsid value is kept as raw text without interpretation.
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        revisionId = val;
                    }
                }
                else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default empty instance; a second w:pPr would replace the first
                    // rather than merge with it.
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    runProperties = new RunProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tblPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The flag records that w:tblPr appeared in the input, whatever the parsed
                    // TableProperties ends up holding.
                    tableProperties = new Independentsoft.Office.Word.Tables.TableProperties(reader);
                    hasTableProperties = true;
                }
                else if (reader.XmlReader.LocalName == "trPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    rowProperties = new Independentsoft.Office.Word.Tables.RowProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tcPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    cellProperties = new Independentsoft.Office.Word.Tables.CellProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tblStylePr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // Unlike the single-instance property blocks, conditional formatting blocks
                    // accumulate, one list entry per element.
                    Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties tableStyleConditionalFormatting = new Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties(reader);
                    tableStyleConditionalFormattings.Add(tableStyleConditionalFormatting);
                }

                // The test runs before Read, so a self-closing <w:style/> ends the loop on the
                // first pass with no children read, and a closing </w:style> stops the reader on
                // that tag.
                if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field into a new Style. The five property objects go through their own
        /// Clone methods, so the copy gets its own property objects instead of sharing the
        /// original's.
        /// </summary>
        public Style Clone()
        {
            Style value = new Style();

            value.aliases = aliases;
            value.autoRedefine = autoRedefine;
            value.cellProperties = cellProperties.Clone();
            value.hidden = hidden;
            value.id = id;            
            value.isCustomStyle = isCustomStyle;
            value.isDefault = isDefault;
            value.linkedStyleId = linkedStyleId;
            value.locked = locked;
            value.name = name;
            value.next = next;
            value.paragraphProperties = paragraphProperties.Clone();
            value.parentStyleId = parentStyleId;
            value.personal = personal;
            value.personalCompose = personalCompose;
            value.personalReply = personalReply;
            value.primary = primary;
            value.revisionId = revisionId;
            value.rowProperties = rowProperties.Clone();
            value.runProperties = runProperties.Clone();
            value.semiHidden = semiHidden;
            value.tableProperties = tableProperties.Clone();
            value.hasTableProperties = hasTableProperties;
            // The list itself is new, so adding or removing entries on the copy leaves the
            // original's list alone; the entries are taken over as they are, without Clone.
            value.tableStyleConditionalFormattings = new List<Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties>(tableStyleConditionalFormattings);
            value.type = type;
            value.unhideWhenUsed = unhideWhenUsed;
            value.userInterfacePriority = userInterfacePriority;
            value.uniqueId = uniqueId;

            return value;
        }

		/// <summary>
		/// Get-only: callers change paragraph formatting by editing the returned object in place,
		/// and that same instance is what ToString serialises.
		/// </summary>
		public ParagraphProperties ParagraphProperties
		{
			get
			{
				return paragraphProperties;
			}
		}

		public RunProperties RunProperties
		{
			get
			{
				return runProperties;
			}
		}

		public Independentsoft.Office.Word.Tables.TableProperties TableProperties
		{
			get
			{
				return tableProperties;
			}
		}

        public Independentsoft.Office.Word.Tables.RowProperties RowProperties
		{
			get
			{
				return rowProperties;
			}
		}

        public Independentsoft.Office.Word.Tables.CellProperties CellProperties
		{
			get
			{
				return cellProperties;
			}
		}

        /// <summary>
        /// The returned list is the live field, so Add or Remove on it changes what ToString
        /// writes; this is how conditional formatting is attached to a style built in code.
        /// </summary>
        public IList<Independentsoft.Office.Word.Tables.TableStyleConditionalFormattingProperties> TableStyleConditionalFormattings
		{
			get
			{
				return tableStyleConditionalFormattings;
			}
		}
		/// <summary>
		/// Gets or sets a semicolon delimited list of synonyms or aliases of this style specified by the user
		/// </summary>
		public string Aliases
		{
			get
            {
                return aliases;
            }
            // No validation here: an empty string set through this setter is written by ToString
            // as an empty w:val, although Parse never stores an empty value.
            set
            {
                this.aliases = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the style is automatically redefined based on the way the formatting in the style is manually modified by the user
		/// </summary>
		public ExtendedBoolean AutoRedefine
		{
			get
            {
                return autoRedefine;
            }
            set
            {
                this.autoRedefine = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether this style is hidden in the user interface
		/// </summary>
		public ExtendedBoolean Hidden
		{
			get
            {
                return hidden;
            }
            set
            {
                this.hidden = value;
            }
		}    

		/// <summary>
		/// Gets or sets a value indicates whether or not the user interface will restrict all applied formatting to be of the styles that have been marked to be displayed at all times
		/// </summary>
		public ExtendedBoolean SemiHidden
		{
			get
            {
                return semiHidden;
            }
            set
            {
                this.semiHidden = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the client application restricts the ability for the user to apply this style 
		/// with any direct formatting, the view of a document would reflect the direct formatting, 
		/// but any additional formatting applied would need to be removed prior to applying additional properties
		/// </summary>
		public ExtendedBoolean Locked
		{
			get
            {
                return locked;
            }
            set
            {
                this.locked = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether this style is a personal style used for email messages
		/// </summary>
		public ExtendedBoolean Personal
		{
			get
            {
                return personal;
            }
            set
            {
                this.personal = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the client application uses this style 
		/// in place of the normal style when the user is composing an email
		/// </summary>
		public ExtendedBoolean PersonalCompose
		{
			get
            {
                return personalCompose;
            }
            set
            {
                this.personalCompose = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the client application uses this style 
		/// in place of the normal style when the user is replying to an email
		/// </summary>
		public ExtendedBoolean PersonalReply
		{
			get
            {
                return personalReply;
            }
            set
            {
                this.personalReply = value;
            }
		}

		/// <summary>
		/// Gets or sets a sort order for this style. 
		/// This sort order can be used to also set the default order that styles are displayed by the user interface if this style is one of the primarily displayed styles
		/// </summary>
		public int UserInterfacePriority
		{
			get
            {
                return userInterfacePriority;
            }
            set
            {
                this.userInterfacePriority = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the client application unhide the style when user applies the style to any content
		/// </summary>
		public ExtendedBoolean UnhideWhenUsed
		{
			get
            {
                return unhideWhenUsed;
            }
            set
            {
                this.unhideWhenUsed = value;
            }
		}

		/// <summary>
		/// Gets or sets a value indicates whether the client application considers this style 
		/// a primary style for a given document and the user interface displays this style first 
		/// when presenting the styles available for the user interface
		/// </summary>
		public ExtendedBoolean Primary
		{
			// Backed by the w:qFormat element; there is no element named primary.
			get
            {
                return primary;
            }
            set
            {
                this.primary = value;
            }
		}

		/// <summary>
		/// Gets or sets a style identifier for the parent of the style being specified
		/// </summary>
		public string ParentStyleID
		{
			// Read from and written as w:basedOn; the identifier is not checked against any other
			// style here.
			get
            {
                return parentStyleId;
            }
            set
            {
                this.parentStyleId = value;
            }
		}

		/// <summary>
		/// Gets or sets a style identifier for the style that is linked to this style
		/// </summary>
		public string LinkedStyleID
		{
			// Read from and written as w:link.
			get
            {
                return linkedStyleId;
            }
            set
            {
                this.linkedStyleId = value;
            }
		}

		/// <summary>
		/// Gets or sets the primary name of the style 
		/// </summary>
		public string Name
		{
			get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
		}

		/// <summary>
		/// Gets or sets the next paragraph style to be linked to the current style.
		/// The paragraph style specified by this element is applied to the next paragraph if the user presses the Enter key when the cursor is at the end of an existing paragraph by this named paragraph style
		/// </summary>
		public string Next
		{
			get
            {
                return next;
            }
            set
            {
                this.next = value;
            }
		}

		/// <summary>
		/// Gets or sets an unique number that identifies this particular revision identifier for this style, previous applications may use that identifier to determine how to handle this style
		/// and can rewrite this element to ensure the latest revision identifier for any known saved style 
		/// </summary>
		public int UniqueID
		{
			// Read from and written as the w:id child element, separate from ID, which maps to the
			// w:styleId attribute; -1 keeps it out of the output.
			get
            {
                return uniqueId;
            }
            set
            {
                this.uniqueId = value;
            }
		}

		/// <summary>
		/// Gets or sets an unique identifier didentifies the last save session that this style was changed during
		/// </summary>
		public string RevisionID
		{
			// Maps to w:rsid; stored and written as text, escaped on output.
			get
            {
                return revisionId;
            }
            set
            {
                this.revisionId = value;
            }
		}

        /// <summary>
		/// Gets or sets a value indicates whether the client application flags style as a custom style
		/// </summary>
		public ExtendedBoolean IsCustomStyle
        {
            // Maps to the w:customStyle attribute; only True is written, so Off gives the same
            // output as False.
            get
            {
                return isCustomStyle;
            }
            set
            {
                this.isCustomStyle = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicates whether the style is the default for each property (of the given type) not specified 
		/// in a document (or when a given property (of the given type) is not specified in the document when inserting a new content)
		/// </summary>
		public ExtendedBoolean Default
		{
			// Maps to the w:default attribute; only True is written as w:default="1", so Off gives
			// the same output as False.
			get
            {
                return isDefault;
            }
            set
            {
                this.isDefault = value;
            }
		}

		/// <summary>
		/// Gets or sets an identifier for this style definition
		/// </summary>
		public string ID
		{
			// Maps to the w:styleId attribute, which ToString escapes; null leaves the attribute
			// out.
			get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
		}

		/// <summary>
		/// Gets or sets the type of the style
		/// </summary>
		public StyleType Type
		{
			// Setting StyleType.None makes ToString leave out the w:type attribute.
			get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
		}

        /// <summary>
        /// Builds the w:style markup by string concatenation in a fixed child order that does not
        /// depend on the order the children were parsed. The w prefix is used without being
        /// declared, so the text only makes sense inside markup that binds w. Example: id
        /// "Heading1", name "heading 1", hidden Off and uiPriority 9, with type None and property
        /// blocks that count as empty, gives &lt;w:style w:styleId="Heading1"&gt;&lt;w:name
        /// w:val="heading 1" /&gt;&lt;w:hidden w:val="0" /&gt;&lt;w:uiPriority w:val="9"
        /// /&gt;&lt;/w:style&gt;.
        /// </summary>
        public override string ToString()
        {
            // Attributes are collected first so they can all go inside the opening tag.
            string attributes = "";

            if (type != StyleType.None)
            {
                attributes += " w:type=\"" + global::WordEnumConverter.StyleTypeToString(type) + "\"";
            }

            // Only null skips the attribute; an empty id produces w:styleId="".
            if (id != null)
            {
                attributes += " w:styleId=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (isDefault == ExtendedBoolean.True)
            {
                attributes += " w:default=\"1\"";
            }

            if (isCustomStyle == ExtendedBoolean.True)
            {
                attributes += " w:customStyle=\"1\"";
            }

            // The opening tag is always written in full, never self-closing, even when no children
            // follow.
            string value = "<w:style" + attributes + ">";

            // String values pass through Util.EncodeEscapeCharacters before they are placed inside
            // the quoted w:val.
            if (name != null)
            {
                value += "<w:name w:val=\"" + Util.EncodeEscapeCharacters(name) + "\" />";
            }

            if (aliases != null)
            {
                value += "<w:aliases w:val=\"" + Util.EncodeEscapeCharacters(aliases) + "\" />";
            }

            if (parentStyleId != null)
            {
                value += "<w:basedOn w:val=\"" + Util.EncodeEscapeCharacters(parentStyleId) + "\" />";
            }

            if (next != null)
            {
                value += "<w:next w:val=\"" + Util.EncodeEscapeCharacters(next) + "\" />";
            }

            if (linkedStyleId != null)
            {
                value += "<w:link w:val=\"" + Util.EncodeEscapeCharacters(linkedStyleId) + "\" />";
            }

            // Each on/off flag makes the same three-way choice: False writes nothing, True writes
            // the bare element, which Parse reads back as True because w:val is missing, and Off
            // writes w:val="0".
            if (autoRedefine != ExtendedBoolean.False)
            {
                if (autoRedefine == ExtendedBoolean.True)
                {
                    value += "<w:autoRedefine />";
                }
                else
                {
                    value += "<w:autoRedefine w:val=\"0\" />";
                }
            }

            if (hidden != ExtendedBoolean.False)
            {
                if (hidden == ExtendedBoolean.True)
                {
                    value += "<w:hidden />";
                }
                else
                {
                    value += "<w:hidden w:val=\"0\" />";
                }
            }

            // Example: a priority of 0 is written as w:val="0", while -1 is left out.
            if (userInterfacePriority > -1)
            {
                value += "<w:uiPriority w:val=\"" + userInterfacePriority.ToString() + "\" />";
            }

            if (semiHidden != ExtendedBoolean.False)
            {
                if (semiHidden == ExtendedBoolean.True)
                {
                    value += "<w:semiHidden />";
                }
                else
                {
                    value += "<w:semiHidden w:val=\"0\" />";
                }
            }

            if (unhideWhenUsed != ExtendedBoolean.False)
            {
                if (unhideWhenUsed == ExtendedBoolean.True)
                {
                    value += "<w:unhideWhenUsed />";
                }
                else
                {
                    value += "<w:unhideWhenUsed w:val=\"0\" />";
                }
            }

            if (primary != ExtendedBoolean.False)
            {
                if (primary == ExtendedBoolean.True)
                {
                    value += "<w:qFormat />";
                }
                else
                {
                    value += "<w:qFormat w:val=\"0\" />";
                }
            }

            if (locked != ExtendedBoolean.False)
            {
                if (locked == ExtendedBoolean.True)
                {
                    value += "<w:locked />";
                }
                else
                {
                    value += "<w:locked w:val=\"0\" />";
                }
            }

            if (personal != ExtendedBoolean.False)
            {
                if (personal == ExtendedBoolean.True)
                {
                    value += "<w:personal />";
                }
                else
                {
                    value += "<w:personal w:val=\"0\" />";
                }
            }

            if (personalCompose != ExtendedBoolean.False)
            {
                if (personalCompose == ExtendedBoolean.True)
                {
                    value += "<w:personalCompose />";
                }
                else
                {
                    value += "<w:personalCompose w:val=\"0\" />";
                }
            }

            if (personalReply != ExtendedBoolean.False)
            {
                if (personalReply == ExtendedBoolean.True)
                {
                    value += "<w:personalReply />";
                }
                else
                {
                    value += "<w:personalReply w:val=\"0\" />";
                }
            }

            if (revisionId != null)
            {
                value += "<w:rsid w:val=\"" + Util.EncodeEscapeCharacters(revisionId) + "\" />";
            }

            // Each property block is rendered first and then tested with its class's static
            // IsEmpty, so a block that counts as empty adds nothing.
            string paragraphPropertiesValue = paragraphProperties.ToString();

            if (!ParagraphProperties.IsEmpty(paragraphPropertiesValue))
            {
                value += paragraphPropertiesValue;
            }

            string runPropertiesValue = runProperties.ToString();

            if (!RunProperties.IsEmpty(runPropertiesValue))
            {
                value += runPropertiesValue;
            }

            string tablePropertiesValue = tableProperties.ToString();

            // hasTableProperties skips the emptiness test, so table properties that came from
            // parsed input are written even when their text counts as empty.
            if (hasTableProperties || !Independentsoft.Office.Word.Tables.TableProperties.IsEmpty(tablePropertiesValue))
            {
                value += tablePropertiesValue;
            }

            string rowPropertiesValue = rowProperties.ToString();

            if (!Independentsoft.Office.Word.Tables.RowProperties.IsEmpty(rowPropertiesValue))
            {
                value += rowPropertiesValue;
            }

            string cellPropertiesValue = cellProperties.ToString();

            if (!Independentsoft.Office.Word.Tables.CellProperties.IsEmpty(cellPropertiesValue))
            {
                value += cellPropertiesValue;
            }

            // Every conditional formatting entry is written in list order, with no emptiness test.
            for (int i = 0; i < tableStyleConditionalFormattings.Count; i++)
            {
                value += tableStyleConditionalFormattings[i].ToString();
            }

            // w:id is placed after all property blocks and conditional formatting.
            if (uniqueId > -1)
            {
                value += "<w:id w:val=\"" + uniqueId.ToString() + "\" />";
            }
            
            // The closing tag pairs with the opening tag written above, so the result is one
            // complete element.
            value += "</w:style>";

            return value;
        }
	}
}
