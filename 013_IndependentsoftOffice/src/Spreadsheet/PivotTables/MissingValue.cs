/*
 * Holds one pivot item of the missing kind and converts it between XML and object form. The
 * internal reader constructor takes the formatting and state attributes from the current element,
 * then reads forward to the end of the missing element, taking the v attribute of an item child as
 * the index. ToString builds the element back from the fields, writing each attribute only when
 * its field differs from its default: -1 for count and format index, null for strings, false for
 * flags and int.MinValue for the index. Clone copies every field into a new instance, and
 * Clone_PRIVATE returns that copy through the ItemValue base type.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// A missing item value.
    /// </summary>
	public class MissingValue : ItemValue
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
        /// -1 means no fla attribute; as with count, negative values are never written.
        /// </summary>
        private int formatIndex = -1;
        private bool strikethrough;
        private bool isUnusedItem;
        private bool underline;
        /// <summary>
        /// int.MinValue means there is no item child; any other value, negatives included, is
        /// written as an item element.
        /// </summary>
        private int index = int.MinValue;

        /// <summary>
        /// Construct new MissingValue.
        /// </summary>
        public MissingValue()
		{
		}

        /// <summary>
        /// The reader must be positioned on the missing start element, because every attribute is
        /// read from the current node before the loop moves the reader. An attribute that is absent
        /// or empty leaves its field at the default.
        /// </summary>
        internal MissingValue(XmlReader reader)
        {
            caption = reader.GetAttribute("c");
            backgroundColor = reader.GetAttribute("bgColor");
            foregroundColor = reader.GetAttribute("fgColor");

            string boldString = reader.GetAttribute("b");
            // cp, fla and the item's v go through int.Parse, which throws on text that is not an
            // integer. For example, cp="abc" stops construction with a FormatException.
            string countString = reader.GetAttribute("cp");
            string calculatedString = reader.GetAttribute("de");
            string italicString = reader.GetAttribute("i");
            string formatIndexString = reader.GetAttribute("fla");
            string strikethroughString = reader.GetAttribute("s");
            string unusedString = reader.GetAttribute("un");
            string underlineString = reader.GetAttribute("u");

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

            // The loop checks the current node before advancing. A self-closing missing element
            // therefore ends the loop at once, and a missing element with content is read through
            // up to its end tag.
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

                // The loop stops on the missing element itself without reading past it, so the
                // caller must advance the reader. Nested elements with other names are read past.
                if (reader.LocalName == "missing" && reader.NamespaceURI == SpreadsheetSchema.Main)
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
        /// Create a new MissingValue as copy of an existing one.
        /// </summary>
        /// <returns>A new MissingValue</returns>
        public MissingValue Clone()
        {
            // Every field is either a value type or an immutable string, so the copy shares no
            // changeable state with the source.
            return new MissingValue() { bold = bold, backgroundColor = backgroundColor, caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, foregroundColor = foregroundColor, italic = italic, formatIndex = formatIndex, strikethrough = strikethrough, isUnusedItem = isUnusedItem, underline = underline, index = index };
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
        /// Attributes are written in a fixed order, each followed by a space. For example,
        /// IsUnusedItem true, Count 2 and Index 5 give &lt;missing un="1" cp="2" &gt;&lt;item
        /// v="5"/&gt;&lt;/missing&gt;. With every field at its default, the result is &lt;missing
        /// &gt;&lt;/missing&gt;.
        /// </summary>
        public override string ToString()
        {
            string itemAttributes = "";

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
            string missingString = "<missing " + itemAttributes + ">";

            // Setting Index to int.MinValue removes the item child from the output.
            if (index > int.MinValue)
            {
                missingString = missingString + "<item v=\"" + index.ToString() + "\"/>";
            }

            missingString = missingString + "</missing>";

            return missingString;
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
        /// Position stored in the v attribute of the item child. int.MinValue means unset.
        /// </summary>
        public int Index
        {
            // Returns int.MinValue when no item child was read or set.
            get { return index; }
            set { index = value; }
        }
    }
}
