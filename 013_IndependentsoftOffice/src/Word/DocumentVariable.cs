using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// This class specifies the document variable name to value mapping for all document variables in the mail merge settings of this WordProcessingML document.
    /// </summary>
    public class DocumentVariable
    {
        private string name;
        private string value;

        /// <summary>
        /// Creates a new DocumentVariable instance.
        /// </summary>
        public DocumentVariable()
        {
        }

        /// <summary>
        /// Reads w:name and w:val, then moves the reader to the end of the w:docVar element so the
        /// caller continues after it.
        /// </summary>
        internal DocumentVariable(InternalXmlReader reader)
        {
            name = reader.XmlReader.GetAttribute("name", Namespace.W);
            value = reader.XmlReader.GetAttribute("val", Namespace.W);

            // An empty w:docVar element ends the loop without any read.
            while (reader.XmlReader.LocalName != "docVar" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public DocumentVariable Clone()
        {
            DocumentVariable copy = new DocumentVariable();
            copy.name = name;
            copy.value = value;
            return copy;
        }

        /// <summary>
        /// Returns the string that represents this instance.
        /// </summary>
        public override string ToString()
        {
            // A null name or value is left out. An empty string is written as an empty attribute.
            string returnValue = "";
            if (name != null)
            {
                returnValue = returnValue + " w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (value != null)
            {
                returnValue = returnValue + " w:val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            // Always a self-closing element. With both values null the result is "<w:docVar/>".
            return "<w:docVar" + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets the name of the document variable.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Gets or sets the value of the document variable.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
