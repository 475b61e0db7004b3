/*
 * Models a character-count field. Parse reads the style:num-format attribute and the element text,
 * then moves the reader to the closing node. ToString rebuilds a text:character-count element from
 * the same two strings, and null means absent for each.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class CharacterCount: Field
    {
        private string numberFormat;
        private string value;

        public CharacterCount()
        {

        }

        internal CharacterCount(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "character-count";

            // Stored as returned, with no length check. A null result makes ToString skip the
            // attribute, but an empty string is written back as an empty attribute.
            numberFormat = reader.Reader.GetAttribute("num-format", OdfNamespace.STYLE);

            value = reader.ReadString();

            // Stop on the character-count end tag in the text namespace, or on the start tag
            // itself when it is self-closing.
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
            // A new empty list on each call, because this field has no child content elements.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on CharacterCount.
        /// </summary>
        /// <returns>A deep copy of CharacterCount.</returns>
        public CharacterCount Clone()
        {
            // Both fields are strings, so assigning them gives a copy that shares no mutable state
            // with this instance.
            CharacterCount characterCount = new CharacterCount();            
            characterCount.numberFormat = numberFormat;
            characterCount.value = value;

            return characterCount;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<text:character-count";

            // num-format is written in the style namespace even though the element is in the text
            // namespace, and it is passed through XmlHelper.ToXmlString like the value.
            if (numberFormat != null)
            {
                xml = xml + " style:num-format=\"" + XmlHelper.ToXmlString(numberFormat) + "\"";
            }

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
            }

            xml = xml + "</text:character-count>";

            return xml;
        }

        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
