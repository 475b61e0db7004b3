using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// A string item of a pivot cache, with display formatting, and an optional shared item
    /// reference held as a child x element.
    /// </summary>
    public class StringValue : ItemValue
    {
        private bool bold;
        private string backgroundColor;
        private string caption;
        /// <summary>
        /// Both count and formatIndex use -1 for absent, and index uses Int32.MinValue, each
        /// omitted from the output when unset.
        /// </summary>
        private int count = -1;
        private bool hasCalculatedValue;
        private string foregroundColor;
        private bool italic;
        private int formatIndex = -1;
        private bool strikethrough;
        private bool isUnusedItem;
        private bool underline;
        private string val;
        private int index = Int32.MinValue;

        public StringValue()
        {

        }

        public StringValue(string value)
        {
            Value = value;
        }

        internal StringValue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String endElement = "s";
            caption = reader.XmlReader.GetAttribute("c");

            backgroundColor = reader.XmlReader.GetAttribute("bc");
            foregroundColor = reader.XmlReader.GetAttribute("fc");

            // The v attribute is kept as given, and null when absent, so an empty string and a
            // missing value stay distinct.
            val = reader.XmlReader.GetAttribute("v");

            string boldValue = reader.XmlReader.GetAttribute("b");
            string sharedItemCount = reader.XmlReader.GetAttribute("cp");
            string calculatedValue = reader.XmlReader.GetAttribute("f");
            string italicValue = reader.XmlReader.GetAttribute("i");
            string formatIndexValue = reader.XmlReader.GetAttribute("in");
            string strikethroughValue = reader.XmlReader.GetAttribute("st");
            string unusedValue = reader.XmlReader.GetAttribute("u");
            string underlineValue = reader.XmlReader.GetAttribute("un");

            if (boldValue != null && boldValue.Length > 0)
            {
                bold = SpreadsheetEnumUtil.ParseBoolean(boldValue);
            }

            if (sharedItemCount != null && sharedItemCount.Length > 0)
            {
                // Int32.Parse throws on malformed cp or in values, ending the parse.
                count = Int32.Parse(sharedItemCount);
            }

            if (calculatedValue != null && calculatedValue.Length > 0)
            {
                hasCalculatedValue = SpreadsheetEnumUtil.ParseBoolean(calculatedValue);
            }

            if (italicValue != null && italicValue.Length > 0)
            {
                italic = SpreadsheetEnumUtil.ParseBoolean(italicValue);
            }

            if (formatIndexValue != null && formatIndexValue.Length > 0)
            {
                formatIndex = Int32.Parse(formatIndexValue);
            }

            if (strikethroughValue != null && strikethroughValue.Length > 0)
            {
                strikethrough = SpreadsheetEnumUtil.ParseBoolean(strikethroughValue);
            }

            if (unusedValue != null && unusedValue.Length > 0)
            {
                isUnusedItem = SpreadsheetEnumUtil.ParseBoolean(unusedValue);
            }

            if (underlineValue != null && underlineValue.Length > 0)
            {
                underline = SpreadsheetEnumUtil.ParseBoolean(underlineValue);
            }

            // Reads the v of a child x element into index; if several x children occur, the last
            // one wins.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string indexValue = reader.XmlReader.GetAttribute("v");

                    if (indexValue != null && indexValue.Length > 0)
                    {
                        index = Int32.Parse(indexValue);
                    }
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of StringValue.
        /// <returns>Returns a new copy of StringValue.</returns>
        /// </summary>
        public StringValue Clone()
        {
            // All fields are value types or strings, so a memberwise copy gives an independent
            // item.
            return new StringValue { bold = bold, backgroundColor = backgroundColor, caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, foregroundColor = foregroundColor, italic = italic, formatIndex = formatIndex, strikethrough = strikethrough, isUnusedItem = isUnusedItem, underline = underline, val = val, index = index };
        }

        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // String attributes are escaped before writing so quotes and markup characters in
            // values keep the XML well formed.
            if (val != null)
            {
                attributes += " v=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            if (isUnusedItem)
            {
                attributes += " u=\"1\"";
            }

            if (hasCalculatedValue)
            {
                attributes += " f=\"1\"";
            }

            if (caption != null)
            {
                attributes += " c=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
            }

            if (count > -1)
            {
                attributes += " cp=\"" + count + "\"";
            }

            if (formatIndex > -1)
            {
                attributes += " in=\"" + formatIndex + "\"";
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

            // The element always has a closing tag, with the x child only when an index is set;
            // for index 4 it writes <s ...><x v="4"/></s>.
            String str = "<s" + attributes + ">";

            if (index > Int32.MinValue)
            {
                str += "<x v=\"" + index + "\"/>";
            }

            str += "</s>";

            return str;
        }

        /// <summary>
        /// Gets or sets the bold attribute. The bold attribute is a boolean that 
        /// shows that a member has been formatted to display bold such as specific formatting for subtotals.
        /// </summary>
        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        /// <summary>
        /// Gets or sets the background color attribute.
        /// </summary>
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the caption attribute. The caption attribute is an optional string attribute. 
        /// The caption attribute shows the formatted caption to display for a group, a grand total, or a subtotal. 
        /// If the item is not a group, grand total, or subtotal, the attribute shall be omitted.
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets or sets the count attribute. The count attribute indicates the total number of individual child elements of this collection persisted including any duplicates.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Gets or sets the calculated attribute. The calculated attribute is a boolean that shows that the actual value of 
        /// a member is defined in a formula. If this attribute is omitted, hasCalculatedValue is false.
        /// </summary>
        public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { hasCalculatedValue = value; }
        }

        /// <summary>
        /// Gets or sets the foreground color attribute.
        /// </summary>
        public string ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the italic attribute. The italic attribute is a boolean that shows that a member has been formatted 
        /// to display italics such as specific formatting for subtotals.
        /// </summary>
        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        /// <summary>
        /// Gets or sets the formatIndex attribute. The formatIndex attribute is an integer that contains the number which shows the index in the list of member formats.
        /// </summary>
        public int FormatIndex
        {
            get { return formatIndex; }
            set { formatIndex = value; }
        }

        /// <summary>
        /// Gets or sets the strikethrough attribute. The strikethrough attribute is a boolean that shows that a member has been formatted to 
        /// display strikethrough such as specific formatting for subtotals.
        /// </summary>
        public bool Strikethrough
        {
            get { return strikethrough; }
            set { strikethrough = value; }
        }

        /// <summary>
        /// Gets or sets the unused item attribute. The unused item attribute is a boolean indicating whether the item currently is not in used in the pivot table's data.
        /// </summary>
        public bool IsUnusedItem
        {
            get { return isUnusedItem; }
            set { isUnusedItem = value; }
        }

        /// <summary>
        /// Gets or sets the underline attribute. The underline attribute is a boolean that shows that a member has been formatted to display 
        /// underline such as specific formatting for subtotals.
        /// </summary>
        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
