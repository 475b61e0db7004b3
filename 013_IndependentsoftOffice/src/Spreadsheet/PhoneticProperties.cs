namespace Independentsoft.Office.Spreadsheet
{

    /// <summary>Represents the properties of phonetic run.</summary>
    public class PhoneticProperties
    {
        private PhoneticAlignment alignment = PhoneticAlignment.None;
        /// <summary>
        /// A value of -1 means no font is set. fontId is written only when it is 0 or greater.
        /// </summary>
        private int fontId = -1;
        private PhoneticType type = PhoneticType.None;

        /// <summary>Represents the properties of phonetic run.</summary>
        public PhoneticProperties()
        {
        }

        internal PhoneticProperties(NamespaceReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// The reader must be on the phoneticPr start element. Missing or empty attributes keep
        /// their defaults. int.Parse throws on non-numeric fontId text or on values outside the int
        /// range.
        /// </summary>
        private void ParseElement(NamespaceReader reader)
        {
            string readerLocalName = "phoneticPr";
            string readerNamespaceUri = Namespace.OpenPackageMainNamespace;

            string alignmentValue = reader.XmlReader.GetAttribute("alignment");
            string fontIdValue = reader.XmlReader.GetAttribute("fontId");
            string typeValue = reader.XmlReader.GetAttribute("type");

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                alignment = Util.GetPhoneticAlignmentValue(alignmentValue);
            }

            if (fontIdValue != null && fontIdValue.Length > 0)
            {
                fontId = int.Parse(fontIdValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Util.GetPhoneticTypeValue(typeValue);
            }

            // Stops on the end tag of this phoneticPr element, or on the element itself when it is
            // self-closing. This leaves the reader past any nested content for the caller.
            while (!(reader.XmlReader.LocalName == readerLocalName && reader.XmlReader.NamespaceURI == readerNamespaceUri) || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement)
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>Returns a deep copy of the current object.</summary>
        public PhoneticProperties Clone()
        {
            // All three fields are value types, so the copy shares no state with the original.
            return new PhoneticProperties() { alignment = alignment, fontId = fontId, type = type };
        }

        /// <summary>Returns XML representation of the properties.</summary>
        public override string ToString()
        {
            // Attributes are written in the order fontId, type, alignment, regardless of the order
            // they were read in. Unset values are omitted, so a default instance gives
            // "<phoneticPr/>".
            string content = "";

            if (fontId > -1)
            {
                content = content + " fontId=\"" + fontId.ToString() + "\"";
            }

            if (type != PhoneticType.None)
            {
                content = content + " type=\"" + Util.GetPhoneticTypeText(type) + "\"";
            }

            if (alignment != PhoneticAlignment.None)
            {
                content = content + " alignment=\"" + Util.GetPhoneticAlignmentText(alignment) + "\"";
            }

            return "<phoneticPr" + content + "/>";
        }

        internal static bool IsMatch(string tag)
        {
            if (tag == "phoneticPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>Specifies the alignment of the rendered text within its cell when the phonetic properties are set.</summary>
        public PhoneticAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        /// <summary>Gets or sets the identifier of the font used to render the text in this phonetic run.</summary>
        public int FontID
        {
            get { return fontId; }
            set { fontId = value; }
        }

        /// <summary>Specifies the type of text the phonetic properties specify.</summary>
        public PhoneticType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
