/*
 * Models a chapter field of an ODF text document. The internal constructor reads the text:display
 * and text:outline-level attributes and the element's text from an XML reader, leaving the reader
 * on the element's closing node. The public constructor and the property setters build the same
 * field in code. ChapterDisplayType.None and an outline level of -1 mark an attribute as unset,
 * and ToString leaves unset attributes out when it writes a text:chapter element.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class Chapter: Field
    {
        private string value;
        /// <summary>
        /// Stays None when the display attribute is missing or empty, and ToString then writes no
        /// text:display attribute.
        /// </summary>
        private ChapterDisplayType displayType = ChapterDisplayType.None;
        /// <summary>
        /// -1 is the unset marker; ToString writes every value from 0 upward.
        /// </summary>
        private int outlineLevel = -1;

        public Chapter()
        {

        }

        internal Chapter(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "chapter";

            string displayTypeAttribute = reader.Reader.GetAttribute("display", OdfNamespace.TEXT);
            string outlineLevelAttribute = reader.Reader.GetAttribute("outline-level", OdfNamespace.TEXT);

            // A missing or empty attribute keeps its default, so parsing never adds an attribute
            // that the source lacked.
            if (displayTypeAttribute != null && displayTypeAttribute.Length > 0)
            {
                displayType = OdfConvert.ToChapterDisplayType(displayTypeAttribute);
            }

            if (outlineLevelAttribute != null && outlineLevelAttribute.Length > 0)
            {
                outlineLevel = XmlHelper.ToInt32(outlineLevelAttribute);
            }

            value = reader.ReadString();

            // Advance until the reader stands on this element's end tag, or on the element itself
            // when it is self-closing and has no end tag, so the caller resumes after the field.
            while (true)
            {
                if (reader.Reader.LocalName == endElementName && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list on each call, because this field reports no child content
            // elements.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on Chapter.
        /// </summary>
        /// <returns>A deep copy of Chapter.</returns>
        public Chapter Clone()
        {
            // Every field is a string, enum or int, and none of these can be changed through the
            // copy, so plain assignment is enough.
            Chapter chapter = new Chapter();
            chapter.displayType = displayType;
            chapter.outlineLevel = outlineLevel;
            chapter.value = value;

            return chapter;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<text:chapter";

            if (displayType != ChapterDisplayType.None)
            {
                xml = xml + " text:display=\"" + OdfConvert.ToString(displayType) + "\"";
            }

            // Example: outlineLevel 2, displayType None and value null give <text:chapter
            // text:outline-level="2"></text:chapter>.
            if (outlineLevel > -1)
            {
                xml = xml + " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            // The element always gets an explicit end tag, even when value is null.
            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
            }

            xml = xml + "</text:chapter>";

            return xml;
        }
                 
        public ChapterDisplayType DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        public int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
