/*
 * Parses, copies and writes an alphabetical-index-entry-template element of the ODF text
 * namespace. Parse reads the outline-level and style-name attributes, then walks the shared reader
 * forward. It builds one content object for each recognised child (span, tab stop, chapter, page
 * number, text) and keeps them in document order. It stops at this element's end tag, or at once
 * if the element is empty. Clone and ToString both go over that same content list, so its order
 * decides the order of the copied and written children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    ///<summary>
    ///Represents a defined entry format and is similar to the paragraph style.
    ///</summary>
    public class AlphabeticalIndexEntryTemplate
    {
        ///<summary>
        ///Represents the content of alphabetical index entry.
        ///</summary>
        private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();
        ///<summary>
        ///Represents the outline level attribute of this element.
        ///</summary>
        string outlineLevel;
        ///<summary>
        ///Represents the style of this element.
        ///</summary>
        string style;

        ///<summary>
        ///Creates a new instance of AlphabeticalIndexEntryTemplate class.
        ///</summary>
        public AlphabeticalIndexEntryTemplate()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the template's start tag; Parse leaves it on the matching
        /// end tag, or on the empty element itself, for the caller to continue from.
        /// </summary>
        internal AlphabeticalIndexEntryTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "alphabetical-index-entry-template";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Attributes are read before the loop moves the reader, since they belong to the start
            // tag; a missing attribute leaves the field null.
            outlineLevel = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Nodes whose names match none of the five children are stepped over one at a time, so
            // unknown children are dropped without error.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Each child is built from the same reader, and list position follows its
                    // place in the source.
                    SpanIndexEntry spanIndexEntry = new SpanIndexEntry(reader);
                    content.Add(spanIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TabStopIndexEntry tabStopIndexEntry = new TabStopIndexEntry(reader);
                    content.Add(tabStopIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-chapter" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChapterIndexEntry chapterIndexEntry = new ChapterIndexEntry(reader);
                    content.Add(chapterIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    PageNumberIndexEntry pageNumberIndexEntry = new PageNumberIndexEntry(reader);
                    content.Add(pageNumberIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TextIndexEntry textIndexEntry = new TextIndexEntry(reader);
                    content.Add(textIndexEntry);
                }

                // The exit test runs after the child checks and needs a name, namespace and
                // end-or-empty match, so a closing tag of some other element inside the template
                // does not end the loop.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        ///<summary>
        ///Returns a copy of this AlphabeticalIndexEntryTemplate object.
        ///</summary>
        ///<returns>A copy of AlphabeticalIndexEntryTemplate.</returns>
        public AlphabeticalIndexEntryTemplate Clone()
        {
            // Each content item is copied through its own Clone, so changing the copy's children
            // does not touch this object's list.
            AlphabeticalIndexEntryTemplate copy = new AlphabeticalIndexEntryTemplate();

            foreach (ITableOfContentsEntryTemplateContent element in content)
            {
                copy.content.Add(element.Clone());
            }

            copy.outlineLevel = outlineLevel;
            copy.style = style;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // Both attributes are always written, even when null; for example a null outline level
            // gives text:outline-level="" rather than omitting it.
            attributes += " text:outline-level=\"" + (outlineLevel != null ? Util.EncodeEscapeCharacters(outlineLevel) : "") + "\"";
            attributes += " text:style-name=\"" + (style != null ? Util.EncodeEscapeCharacters(style) : "") + "\"";

            string text = "<text:alphabetical-index-entry-template" + attributes + ">";

            // Children are written in list order, matching the order Parse read them or callers
            // inserted them.
            for (int i = 0; i < content.Count; i++)
            {
                text += content[i].ToString();
            }

            text += "</text:alphabetical-index-entry-template>";

            return text;
        }

		///<summary>
        ///Gets the content of alphabetical index entry template element.
        ///</summary>
        public IList<ITableOfContentsEntryTemplateContent> Content
        {
            // There is no setter; callers edit this list in place, and those edits show up in
            // later Clone and ToString calls.
            get
            {
                return content;
            }
        }

        ///<summary>
        ///Gets or sets the outline level attribute of this element.
        ///</summary>
        public string OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        ///<summary>
        ///Gets or sets the style of this element.
        ///</summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }
    }
}
