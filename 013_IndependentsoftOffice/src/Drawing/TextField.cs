using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a text field.
    /// </summary>
    public class TextField : ITextParagraphContent
    {
        /// <summary>
        /// Initialised so that ToString and the getters never see null, even when no rPr was
        /// parsed.
        /// </summary>
        private TextRunProperties textRunProperties = new TextRunProperties();
        /// <summary>
        /// Initialised for the same reason; when pPr is absent the default instance is still
        /// written.
        /// </summary>
        private TextParagraphProperties textParagraphProperties = new TextParagraphProperties();
        private string text;
        private string id;
        private string type;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TextField()
        { 

        }

        /// <summary>
        /// The reader is expected to be on the start of an fld element; id and type are read from
        /// that element.
        /// </summary>
        internal TextField(AXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(AXmlReader reader)
        {
            // GetAttribute returns null when an attribute is absent, and ToString then omits it.
            id = reader.XmlReader.GetAttribute("id");
            type = reader.XmlReader.GetAttribute("type");

            // Walks the field's children until the fld end tag, or stops at once when fld is
            // self-closing.
            while (!((reader.XmlReader.LocalName == "fld") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textRunProperties = new TextRunProperties(reader);                  
                }
                else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The element name is passed along so the parser knows which end tag closes
                    // the properties.
                    textParagraphProperties = new TextParagraphProperties(reader, "pPr");
                }
                else if (reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // ReadString reads the element's text content; the Read at the bottom of the
                    // loop then advances past the current node.
                    text = reader.ReadString();
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the TextField class.
        /// </summary>
        public TextField Clone()
        {
            // The property objects are cloned rather than shared, so editing the copy's formatting
            // leaves the source untouched.
            return new TextField() {textRunProperties = textRunProperties.Clone(), textParagraphProperties = textParagraphProperties.Clone(), text = text, id = id, type = type };
        }
        ITextParagraphContent ITextParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current field.
        /// </summary>
        /// <returns>String that represents the current field.</returns>
        public override string ToString()
        {
            // A null id or type is omitted, while an empty string is still written as an empty
            // attribute.
            string idAndType = "";
            
            if (id != null)
            {
                idAndType = idAndType + " id=\"" + Utils.EscapeForXml(id) + "\"";
            }

            if (type != null)
            {
                idAndType = idAndType + " type=\"" + Utils.EscapeForXml(type) + "\"";
            }

            string xml = "<a:fld" + idAndType + ">";

            // Child order is rPr, then pPr, then t; the run properties are only added when they
            // produce markup.
            string textRunPropertiesXml = textRunProperties.ToString();

            if (!string.IsNullOrEmpty(textRunPropertiesXml))
            {
                xml += textRunPropertiesXml;
            }

            // The paragraph properties are appended without an emptiness check.
            string textParagraphPropertiesXml = textParagraphProperties.ToString("pPr");

            xml += textParagraphPropertiesXml;

            // A null text writes no t element; an empty string writes an empty one.
            if (text != null)
            {
                xml += "<a:t>" + Utils.EscapeForXml(text) + "</a:t>";
            }
            xml += "</a:fld>";
            return xml;
        }

        /// <summary>
        /// Gets or sets the text of a field.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets a TextRunProperties object, which specifies run level text properties that are to be applied to the parent text run.
        /// </summary>
        public TextRunProperties TextRunProperties
        {
            get { return textRunProperties; }
        }

        /// <summary>
        /// Gets a TextParagraphProperties object, which specifies the paragraph level text properties which are to be applied to the text field within the containing paragraph.
        /// </summary>
        public TextParagraphProperties TextParagraphProperties
        {
            get { return textParagraphProperties; }
        }

        /// <summary>
        /// Gets or sets the unique identifier of this text field.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the type of field.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
