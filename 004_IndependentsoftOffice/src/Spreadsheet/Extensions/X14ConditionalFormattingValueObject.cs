/*
 * Represents one x14 cfvo element: a type string, an optional gte flag and an optional formula
 * taken from an xm:f child. Parse reads these from the reader and stops on the cfvo end tag.
 * ToString writes the element with an xm:f child when a formula is set and as a self-closing
 * element otherwise, so an element read with no formula is written back without a child.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14ConditionalFormattingValueObject
    {
        public X14ConditionalFormattingValueObject()
        {
        }

        /// <summary>
        /// The reader must be on the cfvo start tag.
        /// </summary>
        internal X14ConditionalFormattingValueObject(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            type = reader.XmlReader.GetAttribute("type");
            string gteAttribute = reader.XmlReader.GetAttribute("gte");

            if (gteAttribute != null && gteAttribute.Length > 0)
            {
                greaterThanOrEqual = SpreadsheetEnumUtil.ParseBoolean(gteAttribute);
            }

            // A self-closing cfvo has no formula and no end tag, so parsing ends here with the
            // formula left null.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // If several f children occur, each overwrites the previous one, so the last one
                // is kept.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    formula = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// All three fields are strings or a nullable bool, so the copy is independent of the
        /// original.
        /// </summary>
        public X14ConditionalFormattingValueObject Clone()
        {
            X14ConditionalFormattingValueObject clone = new X14ConditionalFormattingValueObject();
            clone.type = type;
            clone.greaterThanOrEqual = greaterThanOrEqual;
            clone.formula = formula;
            return clone;
        }

        /// <summary>
        /// For example, type "num", gte false and formula "0" give &lt;x14:cfvo type="num"
        /// gte="0"&gt;&lt;xm:f&gt;0&lt;/xm:f&gt;&lt;/x14:cfvo&gt;. With formula null, the same
        /// values give &lt;x14:cfvo type="num" gte="0"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (type != null)
            {
                str += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            if (greaterThanOrEqual != null)
            {
                str += " gte=\"" + (greaterThanOrEqual.Value == true ? "1" : "0") + "\"";
            }

            if (formula != null)
            {
                return "<x14:cfvo" + str + "><xm:f>" + Util.EncodeEscapeCharacters(formula) + "</xm:f></x14:cfvo>";
            }
            else
            {
                return "<x14:cfvo" + str + "/>";
            }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool? GreaterThanOrEqual
        {
            get { return greaterThanOrEqual; }
            set { greaterThanOrEqual = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        private string type;
        /// <summary>
        /// Null writes no gte attribute; true writes "1" and false writes "0".
        /// </summary>
        private bool? greaterThanOrEqual;
        private string formula;
    }
}
