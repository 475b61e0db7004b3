using System.Xml;


namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a style mapping.
    /// </summary>
    public class StyleMapping
    {
        private string condition;
        private string appliedStyle;
        private string baseCellAddress;

        /// <summary>
        /// Initializes a new instance of the StyleMapping class.
        /// </summary>
        public StyleMapping()
        {
        }

        internal StyleMapping(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on a style:map element. Each attribute stays null when it is absent.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string text = "map";
            string uri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            appliedStyle = reader.XmlReader.GetAttribute("apply-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            baseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // A map has no children of interest. The loop only advances to the end tag, or stops
            // at once for a self-closing element.
            while (true)
            {
                if ((reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public StyleMapping Clone()
        {
            // All fields are strings, so a field-by-field copy already yields an independent
            // mapping.
            return new StyleMapping() { appliedStyle = appliedStyle, baseCellAddress = baseCellAddress, condition = condition };
        }

        /// <summary>
        /// Converts this object to XML string.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            // A mapping needs both an applied style and a condition. If either is missing or
            // empty, nothing is written, so an incomplete mapping is silently dropped on save.
            if (appliedStyle == null || appliedStyle.Length == 0)
            {
                return "";
            }

            if (condition == null || condition.Length == 0)
            {
                return "";
            }

            string s = "";

            if (condition != null)
            {
                s += " style:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
            }

            if (appliedStyle != null)
            {
                s += " style:apply-style-name=\"" + Util.EncodeEscapeCharacters(appliedStyle) + "\"";
            }

            // The base cell address is optional and is written only when it has been set.
            if (baseCellAddress != null)
            {
                s += " style:base-cell-address=\"" + Util.EncodeEscapeCharacters(baseCellAddress) + "\"";
            }

            return "<style:map" + s + "/>";
        }

        /// <summary>
        /// Gets a logical expression that represents the condition.
        /// </summary>
        public string Condition
        {
            get
            {
                return condition;
            }

            set
            {
                condition = value;
            }
        }

        /// <summary>
        /// Gets the applied style.
        /// </summary>
        public string AppliedStyle
        {
            get
            {
                return appliedStyle;
            }

            set
            {
                appliedStyle = value;
            }
        }

        /// <summary>
        /// Gets the base cell address.
        /// </summary>
        public string BaseCellAddress
        {
            get
            {
                return baseCellAddress;
            }

            set
            {
                baseCellAddress = value;
            }
        }
    }
}
