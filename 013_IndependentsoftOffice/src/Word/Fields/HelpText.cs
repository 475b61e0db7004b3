/*
 * Holds the w:helpText element of a form field, which is an optional help text and an optional
 * info-text type. The internal constructor fills both from the current reader node's attributes
 * and leaves the reader at the element's end, and ToString writes them back as a self-closing
 * element.
 */
using System;
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Word.Fields
{
    public class HelpText
    {
        /// <summary>
        /// Taken from the val attribute; null means the attribute was absent, and ToString then
        /// omits it.
        /// </summary>
        string text;
        /// <summary>
        /// None is the default and stands for a missing or empty type attribute, so ToString leaves
        /// type out in that case.
        /// </summary>
        InfoTextType type = InfoTextType.None;

        public HelpText()
        {
        }

        internal HelpText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            text = reader.XmlReader.GetAttribute("val", Namespace.W);

            string attributeValue = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                type = global::WordEnumConverter.ParseInfoTextType(attributeValue);
            }

            // Reads forward until the reader is on the closing helpText tag, or stops at once when
            // the element is empty, so the caller continues after this element.
            while (true)
            {
                if (reader.XmlReader.LocalName == "helpText" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public HelpText Clone()
        {
            HelpText copy = new HelpText();

            copy.type = type;
            copy.text = text;

            return copy;
        }

        public override string ToString()
        {
            string temp = "";

            if (type != InfoTextType.None)
            {
                temp = temp + " w:type=\"" + global::WordEnumConverter.InfoTextTypeToString(type) + "\"";
            }

            if (text != null)
            {
                temp = temp + " w:val=\"" + Util.EncodeEscapeCharacters(text) + "\"";
            }

            return "<w:helpText" + temp + "/>";
        }

        public InfoTextType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Value
        {
            get { return text; }
            set { text = value; }
        }
    }
}
