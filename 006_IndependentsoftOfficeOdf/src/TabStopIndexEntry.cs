/*
 * Holds one tab stop inside a table-of-contents or illustration-index entry template, with its
 * style name, alignment type, leader character and position, and converts it between XML and
 * objects. The internal constructor reads the attributes from the element the reader is on and
 * then advances the reader to that element's end. ToString writes the element back as a single
 * self-closing tag, leaving out any attribute whose value is unset. Clone is exposed through both
 * template-content interfaces, so one type serves both kinds of index template.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class TabStopIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {
        private string style;
        /// <summary>
        /// Stays at the enum default when the type attribute is absent or empty; ToString treats
        /// TabStopIndexEntryType.None as unset and writes no type attribute for it.
        /// </summary>
        private TabStopIndexEntryType type;
        private string leaderCharacter;
        private string position;

        public TabStopIndexEntry()
        {
        }

        /// <summary>
        /// The reader must be positioned on the index-entry-tab-stop start element, because
        /// GetAttribute only sees the attributes of the current node.
        /// </summary>
        internal TabStopIndexEntry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "index-entry-tab-stop";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The style name is in the text namespace, while the other three attributes are in the
            // style namespace.
            style = reader.XmlReader.GetAttribute("style-name", Constants.TextNamespace);

            leaderCharacter = reader.XmlReader.GetAttribute("leader-char", Constants.StyleNamespace);
            position = reader.XmlReader.GetAttribute("position", Constants.StyleNamespace);

            string typeAttribute = reader.XmlReader.GetAttribute("type", Constants.StyleNamespace);

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                type = EnumUtil.ParseTabStopIndexEntryType(typeAttribute);
            }

            // Advances until the reader stands on this element's end tag. For a self-closing
            // element, IsEmptyElement already holds on the start node, so the loop exits without
            // reading at all. The reader is left on the closing node rather than past it.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// All four fields are strings or an enum, so copying them by value gives a fully
        /// independent copy.
        /// </summary>
        public TabStopIndexEntry Clone()
        {
            return new TabStopIndexEntry() { leaderCharacter = leaderCharacter, position = position, style = style, type = type };
        }

        /// <summary>
        /// The explicit interface implementations return the same copy, typed as each index
        /// template's content interface.
        /// </summary>
        IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
            return Clone();
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return Clone();
        }
        
        public override string ToString()
        {
            string styleAttribute = "";
            string typeAttribute = "";
            string leaderCharacterAttribute = "";
            string positionAttribute = "";

            // Each optional attribute is built as a leading-space fragment or left empty, so the
            // fragments can be joined in a fixed order without extra separators.
            if (style != null)
            {
                styleAttribute = " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if(type != TabStopIndexEntryType.None)
            {
                typeAttribute = " style:type=\"" + EnumUtil.ParseTabStopIndexEntryType(type) + "\"";
            }

            if (leaderCharacter != null)
            {
                leaderCharacterAttribute = " style:leader-char=\"" + Util.EncodeEscapeCharacters(leaderCharacter) + "\"";
            }

            if (position != null)
            {
                positionAttribute = " style:position=\"" + Util.EncodeEscapeCharacters(position) + "\"";
            }

            return "<text:index-entry-tab-stop" + styleAttribute + typeAttribute + leaderCharacterAttribute + positionAttribute + "/>";
        }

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

        public TabStopIndexEntryType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public string LeaderCharacter
        {
            get
            {
                return leaderCharacter;
            }
            set
            {
                leaderCharacter = value;
            }
        }

        public string Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
    }
}
