/*
 * Holds one numeric pivot item value, the <n> element, with an optional caption, colours, format
 * index, font flags and an optional index child written as <x v=.../>. It is filled either through
 * the public constructors and setters or by the internal reader constructor. That constructor's
 * Parse reads the start tag's attributes and then walks forward to the matching end tag, and
 * ToString writes the same data back as XML text. Unset numbers are marked by sentinels (-1 for
 * count and format index, double.MinValue for the value, int.MinValue for the index) and unset
 * strings by null, and ToString leaves out any attribute still at its sentinel or false. Clone
 * copies every field, and CloneItemValue returns that copy through the ItemValue base.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class NumericValue : ItemValue
	{
        private bool bold = false;
        private string backgroundColor = null;
        private string caption = null;
        /// <summary>
        /// -1 means no cp attribute; ToString writes cp only when count is 0 or more.
        /// </summary>
        private int count = -1;
        private bool hasCalculatedValue = false;
        private string foregroundColor = null;
        private bool italic = false;
        /// <summary>
        /// -1 means no in attribute; as with count, any negative value is left out of the output.
        /// </summary>
        private int formatIndex = -1;
        private bool strikethrough = false;
        private bool isUnusedItem = false;
        private bool underline = false;
        /// <summary>
        /// double.MinValue marks an absent v attribute, so a value actually equal to
        /// double.MinValue is not written by ToString.
        /// </summary>
        private double val = double.MinValue;
        /// <summary>
        /// Taken from the v attribute of an x child; int.MinValue means there is no child, and
        /// ToString then emits no &lt;x&gt; element.
        /// </summary>
        private int index = int.MinValue;

        public NumericValue()
        {
        }

        /// <summary>
        /// Sets only the value and leaves every other field at its unset default, so new
        /// NumericValue(2.5).ToString() gives &lt;n v="2.5"&gt;&lt;/n&gt;.
        /// </summary>
        public NumericValue(double value)
        {
            this.val = value;
        }

        /// <summary>
        /// Expects the reader to be on the &lt;n&gt; start tag, because Parse reads attributes from
        /// the current node; on return the reader sits on &lt;/n&gt; or on the empty &lt;n/&gt;
        /// itself.
        /// </summary>
        internal NumericValue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementLocalName = "n";

            // All attributes are read before the loop moves the reader, because GetAttribute only
            // sees the attributes of the node the reader is on.
            caption = reader.XmlReader.GetAttribute("c");
            backgroundColor = reader.XmlReader.GetAttribute("bc");
            foregroundColor = reader.XmlReader.GetAttribute("fc");
            string bold_string = reader.XmlReader.GetAttribute("b");
            string count_string = reader.XmlReader.GetAttribute("cp");
            string hasCalculatedValue_string = reader.XmlReader.GetAttribute("f");
            string italic_string = reader.XmlReader.GetAttribute("i");
            string formatIndex_string = reader.XmlReader.GetAttribute("in");
            string strikethrough_string = reader.XmlReader.GetAttribute("st");
            string isUnusedItem_string = reader.XmlReader.GetAttribute("u");
            string underline_string = reader.XmlReader.GetAttribute("un");
            string value_string = reader.XmlReader.GetAttribute("v");

            // A missing or empty attribute keeps the field's default; a non-empty cp or in value
            // that is not an integer makes int.Parse throw and ends the parse.
            if (bold_string != null && bold_string.Length > 0)
            {
                bold = SpreadsheetEnumUtil.ParseBoolean(bold_string);
            }

            if (count_string != null && count_string.Length > 0)
            {
                count = int.Parse(count_string);
            }

            if (hasCalculatedValue_string != null && hasCalculatedValue_string.Length > 0)
            {
                hasCalculatedValue = SpreadsheetEnumUtil.ParseBoolean(hasCalculatedValue_string);
            }

            if (italic_string != null && italic_string.Length > 0)
            {
                italic = SpreadsheetEnumUtil.ParseBoolean(italic_string);
            }

            if (formatIndex_string != null && formatIndex_string.Length > 0)
            {
                formatIndex = int.Parse(formatIndex_string);
            }

            if (strikethrough_string != null && strikethrough_string.Length > 0)
            {
                strikethrough = SpreadsheetEnumUtil.ParseBoolean(strikethrough_string);
            }

            if (isUnusedItem_string != null && isUnusedItem_string.Length > 0)
            {
                isUnusedItem = SpreadsheetEnumUtil.ParseBoolean(isUnusedItem_string);
            }

            if (underline_string != null && underline_string.Length > 0)
            {
                underline = SpreadsheetEnumUtil.ParseBoolean(underline_string);
            }

            if (value_string != null && value_string.Length > 0)
            {
                // Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the machine's
                // locale; ToString writes it back with the same culture.
                val = double.Parse(value_string, CultureInfo.InvariantCulture);
            }

            // Scans forward node by node; IsStartElement moves to content first, so whitespace
            // between nodes is skipped. If several x children occur, only the last one's v is
            // kept.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string x_value_string = reader.XmlReader.GetAttribute("v");

                    if (x_value_string != null && x_value_string.Length > 0)
                    {
                        index = int.Parse(x_value_string);
                    }
                }

                // Stops on </n>, or immediately for <n/>, because the first node examined is then
                // the empty start tag. Both the local name and the namespace Util.S must match, so
                // an "n" element in another namespace does not end the loop.
                if (reader.XmlReader.LocalName == elementLocalName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Field-by-field copy; every field is a value type or a string, so the copy shares no
        /// mutable state with the original.
        /// </summary>
        public NumericValue Clone()
        {
            return new NumericValue() { bold = bold, backgroundColor = backgroundColor, caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, foregroundColor = foregroundColor, italic = italic, formatIndex = formatIndex, strikethrough = strikethrough, isUnusedItem = isUnusedItem, underline = underline, val = val, index = index };
        }

        /// <summary>
        /// Lets code that holds only an ItemValue duplicate this object without knowing its
        /// concrete type.
        /// </summary>
        internal override ItemValue CloneItemValue()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order with v first, and each boolean is written
            // as "1" only when true.
            string attributes = "";

            if (val > double.MinValue)
            {
                attributes += " v=\"" + val.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (isUnusedItem)
            {
                attributes += " u=\"1\"";
            }

            if (hasCalculatedValue)
            {
                attributes += " f=\"1\"";
            }

            // Strings pass through Util.EncodeEscapeCharacters before they go inside the quotes;
            // numbers are written without escaping.
            if (caption != null)
            {
                attributes += " c=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
            }

            if (count > -1)
            {
                attributes += " cp=\"" + count.ToString() + "\"";
            }

            if (formatIndex > -1)
            {
                attributes += " in=\"" + formatIndex.ToString() + "\"";
            }

            if (backgroundColor != null)
            {
                attributes += " bc=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
            }

            if (foregroundColor != null)
            {
                attributes += " fc=\"" + Util.EncodeEscapeCharacters(foregroundColor) + "\"";
            }

            if (italic)
            {
                attributes += " i=\"1\"";
            }

            if (underline)
            {
                attributes += " un=\"1\"";
            }

            if (strikethrough)
            {
                attributes += " st=\"1\"";
            }

            if (bold)
            {
                attributes += " b=\"1\"";
            }

            // A separate closing tag is always written, so a value with no attributes renders as
            // <n></n>. For example, value 3 with index 0 gives <n v="3"><x v="0"/></n>.
            string xml = "<n" + attributes + ">";

            if (index > int.MinValue)
            {
                xml += "<x v=\"" + index.ToString() + "\"/>";
            }

            xml += "</n>";

            return xml;
        }

        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public int Count
        {
            // Returns -1 when no count has been read or set.
            get { return count; }
            set { count = value; }
        }

        public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { hasCalculatedValue = value; }
        }

        public string ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; }
        }

        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        public int FormatIndex
        {
            // Returns -1 when no format index has been read or set.
            get { return formatIndex; }
            set { formatIndex = value; }
        }

        public bool Strikethrough
        {
            get { return strikethrough; }
            set { strikethrough = value; }
        }

        public bool IsUnusedItem
        {
            get { return isUnusedItem; }
            set { isUnusedItem = value; }
        }

        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        public double Value
        {
            // Returns double.MinValue when no value has been read or set.
            get { return val; }
            set { val = value; }
        }

        public int Index
        {
            // Returns int.MinValue when no x child was read and no index was set.
            get { return index; }
            set { index = value; }
        }
	}
}
