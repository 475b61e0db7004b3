/*
 * Two pivot-table model classes that read their state from the attributes of the XmlReader's
 * current element and write it back as XML text through ToString. StringValue holds a string item
 * with display formatting and an index; WorksheetSource holds a sheet name, a cell reference and a
 * named range. Unset values are null for strings, false for flags, and -1 or int.MinValue for
 * numbers, so ToString emits only attributes that were set. Clone makes a field-by-field copy.
 */
using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet.PivotTables;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class StringValue : ItemValue
    {
        public StringValue()
        {
        }

        public StringValue(String value)
        {
            this.value = value;
        }

        /// <summary>
        /// Expects the reader positioned on the element whose attributes describe the item; on
        /// return the reader sits on the end of the enclosing item element.
        /// </summary>
        internal StringValue(XmlPartReader xmlReader)
        {
            Parse(xmlReader.Reader);
        }

        private void Parse(XmlReader reader)
        {
            backgroundColor = reader.GetAttribute("bc");
            caption = reader.GetAttribute("c");
            value = reader.GetAttribute("v");
            // Numeric and boolean attributes are parsed only when present and non-empty, so
            // missing ones keep their sentinel defaults. Int32.Parse throws on non-integer text.
            if (reader.GetAttribute("cls") != null && reader.GetAttribute("cls").Length > 0) 
            {
                count = Int32.Parse(reader.GetAttribute("cls"));
            }
            if (reader.GetAttribute("f") != null && reader.GetAttribute("f").Length > 0) 
            {
                hasCalculatedValue = Utility.ParseBoolean(reader.GetAttribute("f"));
            }
            foregroundColor = reader.GetAttribute("fg");
            if (reader.GetAttribute("i") != null && reader.GetAttribute("i").Length > 0) 
            {
                italic = Utility.ParseBoolean(reader.GetAttribute("i"));
            }
            if (reader.GetAttribute("s") != null && reader.GetAttribute("s").Length > 0) 
            {
                formatIndex = Int32.Parse(reader.GetAttribute("s"));
            }
            if (reader.GetAttribute("sd") != null && reader.GetAttribute("sd").Length > 0) 
            {
                strikethrough = Utility.ParseBoolean(reader.GetAttribute("sd"));
            }
            if (reader.GetAttribute("u") != null && reader.GetAttribute("u").Length > 0) 
            {
                isUnusedItem = Utility.ParseBoolean(reader.GetAttribute("u"));
            }
            if (reader.GetAttribute("un") != null && reader.GetAttribute("un").Length > 0) 
            {
                underline = Utility.ParseBoolean(reader.GetAttribute("un"));
            }
            if (reader.GetAttribute("b") != null && reader.GetAttribute("b").Length > 0) 
            {
                bold = Utility.ParseBoolean(reader.GetAttribute("b"));
            }
            // Scans forward through the item's content; any x child in the main namespace sets
            // index from its v attribute, and a later x overwrites an earlier one.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "x")
                {
                    if (reader.NamespaceURI == SchemaNames.Main)
                    {
                        if (reader.GetAttribute("v") != null && reader.GetAttribute("v").Length > 0)
                        {
                            index = Int32.Parse(reader.GetAttribute("v"));
                        }
                    }
                }

                // Stops on the end tag of an i element, or at once if the current element is an
                // empty i, so the reader is never read past the item.
                if (reader.LocalName == "i" && reader.NamespaceURI == SchemaNames.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Strings are immutable in .NET, so sharing their references still leaves the copy
        /// independent of the original.
        /// </summary>
        public StringValue Clone()
        {
            return new StringValue { bold = bold, backgroundColor = backgroundColor, caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, foregroundColor = foregroundColor, italic = italic, formatIndex = formatIndex, strikethrough = strikethrough, isUnusedItem = isUnusedItem, underline = underline, value = value, index = index };
        }

        /// <summary>
        /// Lets code that holds the base ItemValue type clone it without knowing the concrete
        /// class.
        /// </summary>
        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

        /// <summary>
        /// Produces an x element holding the set attributes, an optional t element holding index,
        /// and a closing i tag; the opening i tag is not part of the returned text.
        /// </summary>
        public override String ToString()
        {

            String str = "";

            if (value != null)
            {
                str = str + " v=\"" + SchemaNames.EncodeXml(value) + "\"";
            }

            if (isUnusedItem)
            {
                str = str + " u=\"1\"";
            }

            if (hasCalculatedValue) 
            {
                str = str + " f=\"1\"";
            }

            if (caption != null)
            {
                str = str + " c=\"" + SchemaNames.EncodeXml(caption) + "\"";
            }

            // -1 marks count as unset; any value of 0 or more is written.
            if (count > -1) 
            {
                str = str + " cls=\"" + count.ToString() + "\"";
            }

            // -1 marks formatIndex as unset; any value of 0 or more is written.
            if (formatIndex > -1) 
            {
                str = str + " s=\"" + formatIndex.ToString() + "\"";
            }

            if (backgroundColor != null)
            {
                str = str + " bc=\"" + SchemaNames.EncodeXml(backgroundColor) + "\"";
            }

            if (foregroundColor != null)
            {
                str = str + " fg=\"" + SchemaNames.EncodeXml(foregroundColor) + "\"";
            }

            // Boolean flags are written only when true, always as "1".
            if (italic) 
            {
                str = str + " i=\"1\"";
            }

            if (underline) 
            {
                str = str + " un=\"1\"";
            }

            if (strikethrough) 
            {
                str = str + " sd=\"1\"";
            }

            if (bold) 
            {
                str = str + " b=\"1\"";
            }

            String s = "<x" + str + "/>";
            // int.MinValue marks index as unset, so any other value, including negatives, is
            // written.
            if (index > int.MinValue)
            {
                s = s + "<t>" + index.ToString() + "</t>";
            }
            s = s + "</i>";


            return s;
        }

        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public String BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public String Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { hasCalculatedValue = value; }
        }

        public String ForegroundColor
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

        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private bool bold;
        private String backgroundColor;
        private String caption;
        private int count = -1;
        private bool hasCalculatedValue;
        private String foregroundColor;
        private bool italic;
        private int formatIndex = -1;
        private bool strikethrough;
        private bool isUnusedItem;
        private bool underline;
        private String value;
        /// <summary>
        /// int.MinValue is the unset sentinel, because -1 could be a value that needs writing.
        /// </summary>
        private int index = int.MinValue;
    }
}

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class WorksheetSource
    {
        public WorksheetSource()
        {
        }

        public WorksheetSource(String sheetName, String reference) 
        {
            this.sheetName = sheetName;
            this.reference = reference;
        }

        internal WorksheetSource(XmlPartReader xmlReader)
        {
            Parse(xmlReader.Reader);
        }

        /// <summary>
        /// Reads the three attributes first, then advances the reader until the worksheetSource
        /// element ends or is found to be empty.
        /// </summary>
        private void Parse(XmlReader reader)
        {

            name = reader.GetAttribute("name");
            reference = reader.GetAttribute("ref");
            sheetName = reader.GetAttribute("sheet");

            // The loop relies on the element ending in the main namespace; the reader is left on
            // that end node or on the empty element.
            while (!(reader.LocalName == "worksheetSource" && reader.NamespaceURI == SchemaNames.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                 reader.Read();
            }  
           
        }

        public WorksheetSource Clone()
        {
            return new WorksheetSource { name = name, reference = reference, sheetName = sheetName };
        }

        /// <summary>
        /// Writes a self-closing element with only the non-null attributes, in the order ref, name,
        /// sheet, with each value XML-encoded.
        /// </summary>
        public override String ToString()
        {

            String str = "";

            if (reference != null)
            {
                str = str + " ref=\"" + SchemaNames.EncodeXml(reference) + "\"";
            }

            if (name != null)
            {
                str = str + " name=\"" + SchemaNames.EncodeXml(name) + "\"";
            }

            if (sheetName != null)
            {
                str = str + " sheet=\"" + SchemaNames.EncodeXml(sheetName) + "\"";
            }
            
            return "<worksheetSource" + str + "/>";
        }

        /// <summary>
        /// Stored as the name attribute of the element.
        /// </summary>
        public String NamedRange
        {
            get { return name; }
            set { name = value; }
        }

        public String Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        public String SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }

        private String name;
        private String reference;
        private String sheetName;
    }
}
