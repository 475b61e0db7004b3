using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a field TextField.
    /// </summary>
    public class TextField : ITextParagraphContent
    {
        /// <summary>
        /// Represents the actual text present in the text field.
        /// </summary>
        private string text;
        /// <summary>
        /// Represents the text run properties that are to be used for this text field.
        /// </summary>
        private TextRunProperties textRunProperties = new TextRunProperties();
        /// <summary>
        /// Represents the text paragraph properties that are to be used for this text field.
        /// </summary>
        private TextParagraphProperties textParagraphProperties = new TextParagraphProperties();
        /// <summary>
        /// Represents a string that is used to identify the type of the field.
        /// </summary>
        private string id;
        /// <summary>
        /// Represents a guid that is used to identify the type of the field.
        /// </summary>
        private string type;

        /// <summary>
        /// Creates a new text field.
        /// </summary>
        public TextField()
        {
        }

        /// <summary>
        /// Parses a fld element. The reader must be on its start tag, and it is left on the end
        /// tag.
        /// </summary>
        internal TextField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fld";

            // id and type are read before the loop moves the reader, while it is still on the fld
            // element. They stay null when the attribute is missing.
            id = reader.XmlReader.GetAttribute("id");
            type = reader.XmlReader.GetAttribute("type");

            while (true)
            {
                if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textRunProperties = new TextRunProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textParagraphProperties = new TextParagraphProperties(reader, "pPr");
                }
                else if (reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // After ReadString the reader has moved on. The end check then runs on the
                    // node it landed on.
                    text = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the text field.
        /// </summary>
        /// <returns>Copy of the text field.</returns>
        public TextField Clone()
        {
            // The run and paragraph properties are always non-null here, because they are
            // initialised with the field or replaced during parsing. That is why they are cloned
            // without a null check.
            TextField copy = new TextField();
            copy.textRunProperties = textRunProperties.Clone();
            copy.textParagraphProperties = textParagraphProperties.Clone();
            copy.text = text;
            copy.id = id;
            copy.type = type;

            return copy;
        }

        ITextParagraphContent ITextParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the text field.
        /// </summary>
        /// <returns>The String representation of the text field.</returns>
        public override string ToString()
        {
            string tempValue = "";

            // Attribute values are escaped before they are written, so quotes and ampersands
            // cannot break the markup.
            if (id != null)
            {
                tempValue += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            if (type != null)
            {
                tempValue += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            string value = "<a:fld" + tempValue + ">";

            string runPropertiesString = textRunProperties.ToString();

            // Run properties are written only when they produce more than an empty element.
            // Paragraph properties are written whatever they contain.
            if (!TextRunProperties.IsEmpty(runPropertiesString))
            {
                value += runPropertiesString;
            }

            string paragraphPropertiesString = textParagraphProperties.ToXml("pPr");
            value += paragraphPropertiesString;

            // A null text omits <a:t>. An empty string still writes an empty <a:t></a:t>.
            if (text != null)
            {
                value += "<a:t>" + Util.EncodeEscapeCharacters(text) + "</a:t>";
            }

            value += "</a:fld>";
            return value;
        }

        /// <summary>
        /// Represents the actual text present in the text field.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Represents the text run properties that are to be used for this text field.
        /// </summary>
        public TextRunProperties TextRunProperties
        {
            // Read-only, so callers edit the contained object in place rather than replace it.
            get
            {
                return textRunProperties;
            }
        }

        /// <summary>
        /// Represents the text paragraph properties that are to be used for this text field.
        /// </summary>
        public TextParagraphProperties TextParagraphProperties
        {
            get
            {
                return textParagraphProperties;
            }
        }

        /// <summary>
        /// Represents a string that is used to identify the type of the field.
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

        /// <summary>
        /// Represents a guid that is used to identify the type of the field.
        /// </summary>
        public string Type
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
    }
}
