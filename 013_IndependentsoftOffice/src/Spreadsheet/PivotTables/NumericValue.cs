/*
 * Holds one numeric pivot item, written as the n element, and converts it between XML and object
 * form. The internal reader constructor takes the attributes from the current element, parsing the
 * numeric v with the invariant culture. It then reads forward to the end of the n element, taking
 * the v attribute of an item child as the index. ToString writes each attribute only when its
 * field differs from its default: -1 for count and format index, null for strings, false for
 * flags, double.MinValue for the value and int.MinValue for the index. Clone copies every field
 * into a new instance, and Clone_PRIVATE returns that copy through the ItemValue base type.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// A numeric item.
    /// </summary>
	public class NumericValue : ItemValue
    {
        private bool bold;
        private string backgroundColor;
        private string caption;
        /// <summary>
        /// -1 means no cp attribute; ToString writes cp only for values of 0 or more.
        /// </summary>
        private int count = -1;
        private bool hasCalculatedValue;
        private string foregroundColor;
        private bool italic;
        /// <summary>
        /// -1 means no fla attribute; negative values are never written.
        /// </summary>
        private int formatIndex = -1;
        private bool strikethrough;
        private bool isUnusedItem;
        private bool underline;
        /// <summary>
        /// double.MinValue means no value. ToString writes v only when the value is greater than
        /// this, so a value of exactly double.MinValue, or NaN, which compares false, is left out.
        /// </summary>
        private double value = double.MinValue;
        /// <summary>
        /// int.MinValue means there is no item child; any other value is written as an item
        /// element.
        /// </summary>
        private int index = int.MinValue;

        /// <summary>
        /// Construct new NumericValue.
        /// </summary>
        public NumericValue()
		{
		}

        /// <summary>
        /// Construct new NumericValue.
        /// </summary>
        /// <param name="value">Value</param>
        public NumericValue(double value)
        {
            // Only the value is set, and all other fields keep their defaults. For example, new
            // NumericValue(2.5).ToString() gives <n v="2.5" ></n>.
            this.value = value;
        }

        /// <summary>
        /// The reader must be positioned on the n start element, because the attributes are read
        /// from the current node before the loop moves the reader. Absent or empty attributes leave
        /// fields at their defaults.
        /// </summary>
        internal NumericValue(XmlReader reader)
        {
            caption = reader.GetAttribute("c");
            backgroundColor = reader.GetAttribute("bgColor");
            foregroundColor = reader.GetAttribute("fgColor");

            string boldString = reader.GetAttribute("b");
            // cp, fla and the item's v go through int.Parse, and v goes through double.Parse. Text
            // that is not a number throws a FormatException.
            string countString = reader.GetAttribute("cp");
            string calculatedString = reader.GetAttribute("de");
            string italicString = reader.GetAttribute("i");
            string formatIndexString = reader.GetAttribute("fla");
            string strikethroughString = reader.GetAttribute("s");
            string unusedString = reader.GetAttribute("un");
            string underlineString = reader.GetAttribute("u");
            string valueString = reader.GetAttribute("v");

            // The attribute text is turned into a flag by SpreadsheetUtil.DecodeFromXmlBoolean.
            // When the attribute is absent, the flag stays false.
            if (boldString != null && boldString.Length > 0)
            {
                bold = SpreadsheetUtil.DecodeFromXmlBoolean(boldString);
            }
            if (countString != null && countString.Length > 0)
            {
                count = int.Parse(countString);
            }
            if (calculatedString != null && calculatedString.Length > 0)
            {
                hasCalculatedValue = SpreadsheetUtil.DecodeFromXmlBoolean(calculatedString);
            }
            if (italicString != null && italicString.Length > 0)
            {
                italic = SpreadsheetUtil.DecodeFromXmlBoolean(italicString);
            }
            if (formatIndexString != null && formatIndexString.Length > 0)
            {
                formatIndex = int.Parse(formatIndexString);
            }
            if (strikethroughString != null && strikethroughString.Length > 0)
            {
                strikethrough = SpreadsheetUtil.DecodeFromXmlBoolean(strikethroughString);
            }
            if (unusedString != null && unusedString.Length > 0)
            {
                isUnusedItem = SpreadsheetUtil.DecodeFromXmlBoolean(unusedString);
            }
            if (underlineString != null && underlineString.Length > 0)
            {
                underline = SpreadsheetUtil.DecodeFromXmlBoolean(underlineString);
            }
            if (valueString != null && valueString.Length > 0)
            {
                // The invariant culture reads "1.5" as one and a half whatever the thread's
                // culture is. It matches the invariant formatting in ToString, so the value keeps
                // its decimal point across a read and write.
                value = double.Parse(valueString, (IFormatProvider)CultureInfo.InvariantCulture);
            }

            // The loop checks the current node before advancing. A self-closing n element ends the
            // loop at once, and an n element with content is read through up to its end tag.
            while (true)
            {
                // When there are several item children, each one overwrites the index, so the last
                // v read is the one kept.
                if (reader.IsStartElement() && reader.LocalName == "item" && reader.NamespaceURI == SpreadsheetSchema.Main)
                {
                    string indexString = reader.GetAttribute("v");

                    if (indexString != null && indexString.Length > 0)
                    {
                        index = int.Parse(indexString);
                    }
                }

                // The loop stops on the n element itself without reading past it, so the caller
                // must advance the reader.
                if (reader.LocalName == "n" && reader.NamespaceURI == SpreadsheetSchema.Main)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // This call is the only place the loop advances the reader.
                reader.Read();
            }
        }

        /// <summary>
        /// Create a new NumericValue as copy of an existing one.
        /// </summary>
        /// <returns>A new NumericValue</returns>
        public NumericValue Clone()
        {
            // Every field is either a value type or an immutable string, so the copy shares no
            // changeable state with the source.
            return new NumericValue() { bold = bold, backgroundColor = backgroundColor, caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, foregroundColor = foregroundColor, italic = italic, formatIndex = formatIndex, strikethrough = strikethrough, isUnusedItem = isUnusedItem, underline = underline, value = value, index = index };
        }

        /// <summary>
        /// Code that holds only an ItemValue reference can use this to get a copy of the right
        /// derived type.
        /// </summary>
        internal override ItemValue Clone_PRIVATE()
        {
            return Clone();
        }

        /// <summary>
        /// v is written first, then the other attributes in a fixed order, each followed by a
        /// space. For example, Value 3, Bold true and Index 0 give &lt;n v="3" b="1" &gt;&lt;item
        /// v="0"/&gt;&lt;/n&gt;.
        /// </summary>
        public override string ToString()
        {
            string itemAttributes = "";

            // The value is written with the invariant culture, so 1.5 is always written as "1.5"
            // and never with a comma.
            if (value > double.MinValue)
            {
                itemAttributes = itemAttributes + "v=\"" + value.ToString(CultureInfo.InvariantCulture) + "\" ";
            }
            // Flags are written as "1" only when true. A false flag is left out, and reading it
            // back gives false again.
            if (isUnusedItem == true)
            {
                itemAttributes = itemAttributes + "un=\"1\" ";
            }
            if (hasCalculatedValue == true)
            {
                itemAttributes = itemAttributes + "de=\"1\" ";
            }
            if (caption != null)
            {
                itemAttributes = itemAttributes + "c=\"" + SpreadsheetUtil.EncodeXml(caption) + "\" ";
            }
            if (count > -1)
            {
                itemAttributes = itemAttributes + "cp=\"" + count.ToString() + "\" ";
            }
            if (formatIndex > -1)
            {
                itemAttributes = itemAttributes + "fla=\"" + formatIndex.ToString() + "\" ";
            }
            if (backgroundColor != null)
            {
                itemAttributes = itemAttributes + "bgColor=\"" + SpreadsheetUtil.EncodeXml(backgroundColor) + "\" ";
            }
            if (foregroundColor != null)
            {
                itemAttributes = itemAttributes + "fgColor=\"" + SpreadsheetUtil.EncodeXml(foregroundColor) + "\" ";
            }
            if (italic == true)
            {
                itemAttributes = itemAttributes + "i=\"1\" ";
            }
            if (underline == true)
            {
                itemAttributes = itemAttributes + "u=\"1\" ";
            }
            if (strikethrough == true)
            {
                itemAttributes = itemAttributes + "s=\"1\" ";
            }
            if (bold == true)
            {
                itemAttributes = itemAttributes + "b=\"1\" ";
            }

            // The start tag is always followed by an explicit end tag, even when there is no item
            // child.
            string numString = "<n " + itemAttributes + ">";

            // Setting Index to int.MinValue removes the item child from the output.
            if (index > int.MinValue)
            {
                numString = numString + "<item v=\"" + index.ToString() + "\"/>";
            }

            numString = numString + "</n>";

            return numString;
        }

        /// <summary>
        /// Indicates whether the item is bold. Default value is false.
        /// </summary>
        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        /// <summary>
        /// The color of the background for this item.
        /// </summary>
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// The item label.
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// The total count of items of the type specified.
        /// </summary>
        public int Count
        {
            // A value of -1 here means the count is unset.
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Indicates whether the item cached value is calculated. If true, the cached value is calculated, or user-specified if formulas are allowed.
        /// </summary>
        public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { hasCalculatedValue = value; }
        }
        /// <summary>
        /// The font color for this item.
        /// </summary>
        public string ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; }
        }

        /// <summary>
        /// Indicates whether the item is italic. Default value is false.
        /// </summary>
        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        /// <summary>
        /// Formatting applied to the item. This is an index into the formats element.
        /// </summary>
        public int FormatIndex
        {
            // A value of -1 here means no format is applied.
            get { return formatIndex; }
            set { formatIndex = value; }
        }

        /// <summary>
        /// Indicates whether the item is strikethroughed. Default value is false.
        /// </summary>
        public bool Strikethrough
        {
            get { return strikethrough; }
            set { strikethrough = value; }
        }

        /// <summary>
        /// Indicates whether the item is not used.
        /// </summary>
        public bool IsUnusedItem
        {
            get { return isUnusedItem; }
            set { isUnusedItem = value; }
        }

        /// <summary>
        /// Indicates whether the item is underlined. Default value is false.
        /// </summary>
        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        /// <summary>
        /// The numeric item value.
        /// </summary>
        public double Value
        {
            // Returns double.MinValue when no value was read or set.
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Position stored in the v attribute of the item child. int.MinValue means unset.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
