/*
 * Holds the settings of an ODF text:notes-configuration element: note class, citation and
 * paragraph styles, master page, numbering start, format and scheme, footnote position and the two
 * continuation notices. An instance is filled either through its properties or, internally, by
 * parsing from an InternalXmlReader positioned on the element's start tag; parsing consumes the
 * reader up to the element's end. ToString writes the settings back as XML, emitting only those
 * that are set, and Clone copies every field into a new instance. A start value of -1 and the
 * NotSet enum members mark settings that ToString leaves out.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public  class NotesConfiguration
    {
        NoteClass noteClass;
        string citationStyle;
        string citationBodyStyle;
        string defaultNoteParagraphStyle;
        string masterPage;
        /// <summary>
        /// -1 means no start value. ToString writes the attribute only when the value is above -1,
        /// so any negative value is left out.
        /// </summary>
        int startValue = -1;
        string numberFormat;
        NumberingScheme numberingScheme;
        FootnotesPosition footnotesPosition;
        string noteContinuationNoticeForward;
        string noteContinuationNoticeBackward;

        public NotesConfiguration()
        {
        }

        /// <summary>
        /// Parses the whole element at once; afterwards the reader sits on the closing tag, or on
        /// the element itself when it is self-closing.
        /// </summary>
        internal NotesConfiguration(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first because GetAttribute only sees the node the reader is on, and
        /// the loop below moves the reader away from the start tag.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            string elementName = "notes-configuration";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            // A missing attribute yields null, which ToString omits. An attribute present with an
            // empty value is kept as an empty string and written back as an empty attribute.
            citationStyle = reader.XmlReader.GetAttribute("citation-style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            citationBodyStyle = reader.XmlReader.GetAttribute("citation-body-style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            defaultNoteParagraphStyle = reader.XmlReader.GetAttribute("default-style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            masterPage = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // num-format is read from the style namespace, unlike the other attributes, matching
            // the style: prefix that ToString writes.
            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string attributeNoteClass = reader.XmlReader.GetAttribute("note-class", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeStartValue = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeStartNumberingAt = reader.XmlReader.GetAttribute("start-numbering-at", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeFootnotesPosition = reader.XmlReader.GetAttribute("footnotes-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // The enum and integer attributes are converted only when non-empty, so a missing or
            // empty value leaves the field at its initial value; for example, startValue stays -1.
            if (attributeNoteClass != null && attributeNoteClass.Length > 0)
            {
                noteClass = EnumUtil.ParseNoteClass(attributeNoteClass);
            }  

            if (attributeStartValue != null && attributeStartValue.Length > 0)
            {
                startValue = Util.ParseInteger(attributeStartValue);
            }

            if (attributeStartNumberingAt != null && attributeStartNumberingAt.Length > 0)
            {
                numberingScheme = EnumUtil.ParseNumberingScheme(attributeStartNumberingAt);
            }

            if (attributeFootnotesPosition != null && attributeFootnotesPosition.Length > 0)
            {
                footnotesPosition = EnumUtil.ParseFootnotesPosition(attributeFootnotesPosition);
            }

            // Walks forward node by node and captures the two notice elements wherever they
            // appear. It stops at the end tag of notes-configuration in the text namespace, or at
            // the element itself when it has no content.
            while (true)
            {
                // IsStartElement first moves the reader to content, so whitespace and comments
                // between children are skipped before the name is compared.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "note-continuation-notice-forward" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    noteContinuationNoticeForward = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "note-continuation-notice-backward" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    noteContinuationNoticeBackward = reader.ReadString();
                }

                // The check also runs on the first pass, while the reader is still on the start
                // tag, so an empty <text:notes-configuration/> ends parsing at once with only its
                // attributes read.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field one by one. All fields are strings, ints or enums, so the copy shares
        /// no mutable state with the original. A new field must also be added here, or clones will
        /// lose it.
        /// </summary>
        public NotesConfiguration Clone()
        {
            NotesConfiguration clone = new NotesConfiguration();
            clone.noteClass = noteClass;
            clone.citationStyle = citationStyle;
            clone.citationBodyStyle = citationBodyStyle;
            clone.defaultNoteParagraphStyle = defaultNoteParagraphStyle;
            clone.masterPage = masterPage;
            clone.startValue = startValue;
            clone.numberFormat = numberFormat;
            clone.numberingScheme = numberingScheme;
            clone.footnotesPosition = footnotesPosition;
            clone.noteContinuationNoticeForward = noteContinuationNoticeForward;
            clone.noteContinuationNoticeBackward = noteContinuationNoticeBackward;

            return clone;
        }

        /// <summary>
        /// Builds the element by concatenation, adding each attribute only when its field holds a
        /// value; string values pass through Util.EncodeEscapeCharacters before quoting. The text
        /// and style prefixes are not declared here, so the enclosing XML must bind them. Example:
        /// with only StartValue set to 1, the result is &lt;text:notes-configuration
        /// text:start-value="1"&gt;&lt;/text:notes-configuration&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The enum attributes are skipped when NotSet; any other member is turned back into
            // its attribute text by the EnumUtil overload for that enum.
            if (noteClass != NoteClass.NotSet)
            {
                attributes += " text:note-class=\"" + EnumUtil.ParseNoteClass(noteClass) + "\"";
            }

            if (citationStyle != null)
            {
                attributes += " text:citation-style-name=\"" + Util.EncodeEscapeCharacters(citationStyle) + "\"";
            }
            
            if (citationBodyStyle != null)
            {
                attributes += " text:citation-body-style-name=\"" + Util.EncodeEscapeCharacters(citationBodyStyle) + "\"";
            }
            
            if (defaultNoteParagraphStyle != null)
            {
                attributes += " text:default-style-name=\"" + Util.EncodeEscapeCharacters(defaultNoteParagraphStyle) + "\"";
            }
            
            if (masterPage != null)
            {
                attributes += " text:master-page-name=\"" + Util.EncodeEscapeCharacters(masterPage) + "\"";
            }
            
            // StartValue 0 is written as start-value="0"; only values of -1 or below are treated
            // as unset.
            if (startValue > -1)
            {
                attributes += " text:start-value=\"" + startValue.ToString() + "\"";
            }

            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            if (numberingScheme != NumberingScheme.NotSet)
            {
                attributes += " text:start-numbering-at=\"" + EnumUtil.ParseNumberingScheme(numberingScheme) + "\"";
            }

            if (footnotesPosition != FootnotesPosition.NotSet)
            {
                attributes += " text:footnotes-position=\"" + EnumUtil.ParseFootnotesPosition(footnotesPosition) + "\"";
            }


            // The continuation notices are escaped the same way as the attribute values above.
            string xml = "<text:notes-configuration" + attributes + ">";

            if (noteContinuationNoticeForward != null)
            {
                xml += "<text:note-continuation-notice-forward>" + Util.EncodeEscapeCharacters(noteContinuationNoticeForward) + "</text:note-continuation-notice-forward>";
            }
            
            if (noteContinuationNoticeBackward != null)
            {
                xml += "<text:note-continuation-notice-backward>" + Util.EncodeEscapeCharacters(noteContinuationNoticeBackward) + "</text:note-continuation-notice-backward>";
            }
            
            // The element always gets a separate end tag, even when neither notice is set, rather
            // than a self-closing form.
            xml += "</text:notes-configuration>";

            return xml;
        }

        /// <summary>
        /// Setting NoteClass.NotSet removes note-class from ToString's output.
        /// </summary>
        public NoteClass NoteClass
        {
            get
            {
                return noteClass;
            }
            set
            {
                noteClass = value;
            }
        }

        public string CitationStyle
        {
            get
            {
                return citationStyle;
            }
            set
            {
                citationStyle = value;
            }
        }

        public string CitationBodyStyle
        {
            get
            {
                return citationBodyStyle;
            }
            set
            {
                citationBodyStyle = value;
            }
        }

        public string DefaultNoteParagraphStyle
        {
            get
            {
                return defaultNoteParagraphStyle;
            }
            set
            {
                defaultNoteParagraphStyle = value;
            }
        }

        public string MasterPage
        {
            get
            {
                return masterPage;
            }
            set
            {
                masterPage = value;
            }
        }

        /// <summary>
        /// Any int is accepted, with no range check. Setting -1 or lower removes start-value from
        /// the output instead of writing it.
        /// </summary>
        public int StartValue
        {
            get
            {
                return startValue;
            }
            set
            {
                startValue = value;
            }
        }

        public string NumberFormat
        {
            get
            {
                return numberFormat;
            }
            set
            {
                numberFormat = value;
            }
        }

        /// <summary>
        /// NumberingScheme.NotSet leaves start-numbering-at out of the generated XML.
        /// </summary>
        public NumberingScheme NumberingScheme
        {
            get
            {
                return numberingScheme;
            }

            set
            {
                numberingScheme = value;
            }
        }

        /// <summary>
        /// FootnotesPosition.NotSet leaves footnotes-position out of the generated XML.
        /// </summary>
        public FootnotesPosition FootnotesPosition
        {
            get
            {
                return footnotesPosition;
            }

            set
            {
                footnotesPosition = value;
            }
        }

        /// <summary>
        /// Stored as plain text; ToString escapes it when writing the child element. A null value
        /// omits the element.
        /// </summary>
        public string NoteContinuationNoticeForward
        {
            get
            {
                return noteContinuationNoticeForward;
            }
            set
            {
                noteContinuationNoticeForward = value;
            }
        }

        /// <summary>
        /// Like the forward notice, null omits the element, while an empty string writes it with
        /// empty content.
        /// </summary>
        public string NoteContinuationNoticeBackward
        {
            get
            {
                return noteContinuationNoticeBackward;
            }
            set
            {
                noteContinuationNoticeBackward = value;
            }
        }
    }
}
