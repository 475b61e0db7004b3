/*
 * Holds the phonetic settings of a phoneticPr element: an alignment, a font id and a type, each of
 * which can be absent. Parse reads them from the element the reader is on, and ToString writes
 * back only those that were set. IsEmpty recognises the output with nothing set, so a container
 * can leave the element out.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class PhoneticProperties
    {
        private PhoneticAlignment alignment = PhoneticAlignment.None;
        /// <summary>
        /// -1 marks the font id as unset; ToString writes it only when it is 0 or greater.
        /// </summary>
        private int fontID = -1;
        private PhoneticType type = PhoneticType.None;

        public PhoneticProperties()
        {

        }

        internal PhoneticProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            //phoneticPr
            const string phoneticProperties = "phoneticPr";

            string alignmentValueString = reader.XmlReader.GetAttribute("alignment");
            string fontIdValueString = reader.XmlReader.GetAttribute("fontId");
            string typeValueString = reader.XmlReader.GetAttribute("type");

            if (alignmentValueString != null && alignmentValueString.Length > 0)
            {
                alignment = SpreadsheetEnumUtil.ParsePhoneticAlignment(alignmentValueString);
            }

            if (fontIdValueString != null && fontIdValueString.Length > 0)
            {
                // int.Parse throws on a non-integer or on a value beyond the int range, which
                // aborts the parse.
                fontID = int.Parse(fontIdValueString);
            }

            if (typeValueString != null && typeValueString.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParsePhoneticType(typeValueString);
            }

            // Moves the reader to this element's end tag, or stops at once on a self-closing
            // element, so the caller resumes after phoneticPr.
            while (true)
            {
                if (reader.XmlReader.LocalName == phoneticProperties && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PhoneticProperties Clone()
        {
            PhoneticProperties properties = new PhoneticProperties();
            properties.alignment = alignment;
            properties.fontID = fontID;
            properties.type = type;

            return properties;
        }

        /// <summary>
        /// Writes the attributes in the order fontId, type, alignment, which differs from the order
        /// Parse reads them in; Parse looks attributes up by name, so the order does not affect
        /// reading them back.
        /// </summary>
        public override string ToString()
        {
            string element = "";

            if (fontID > -1)
            {
                element += " fontId=\"" + fontID.ToString() + "\"";
            }

            if (type != PhoneticType.None)
            {
                element += " type=\"" + SpreadsheetEnumUtil.ParsePhoneticType(type) + "\"";
            }

            if (alignment != PhoneticAlignment.None)
            {
                element += " alignment=\"" + SpreadsheetEnumUtil.ParsePhoneticAlignment(alignment) + "\"";
            }

            return "<phoneticPr" + element + "/>";
        }

        /// <summary>
        /// True only for the exact output of an instance whose three fields are all unset.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<phoneticPr/>")
            {
                return true;
            }

            return false;
        }

        public PhoneticAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public int FontID
        {
            get { return fontID; }
            set { fontID = value; }
        }

        public PhoneticType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
