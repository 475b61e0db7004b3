/*
 * Models style:section-properties: section background, margins, protection, writing mode, a nested
 * style:columns block with its column entries and separator, and an optional background image.
 * Parse reads the attributes, then walks the children. It handles style:columns with an inner
 * loop, passes style:background-image to BackgroundImage, and keeps other direct children as XML
 * text. ToString always writes an explicit open and close tag, so IsEmpty can recognise a section
 * with nothing set by comparing against that pair. Clone deep-copies every Size, column, separator
 * and image.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class SectionProperties
    {
        /// <summary>
        /// Direct child elements that are not modelled, as XML text. ToString writes them after the
        /// columns and background image.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private string backgroundColor;
        private Size leftMargin;
        private Size rightMargin;
        private ColumnSeparator separator;
        private Size columnGap;
        private IList<SectionColumn> columns = new List<SectionColumn>();
        /// <summary>
        /// -1 means not given. ToString then falls back to the number of column entries, or 1.
        /// </summary>
        private int columnCount = -1;
        /// <summary>
        /// True once a style:columns element has been read, even one with no column entries. It
        /// makes ToString write a columns block.
        /// </summary>
        private bool columnsPresent;
        private bool protect;
        /// <summary>
        /// Null leaves style:editable out. Any string, including an empty one, is written escaped.
        /// </summary>
        private string editable = null;
        /// <summary>
        /// Three states: null omits the attribute, while true or false writes it. The public getter
        /// reports null as false.
        /// </summary>
        private bool? dontBalanceTextColumns = null;
        private WritingMode writingMode;
        private BackgroundImage backgroundImage;

        public SectionProperties()
        {
        }

        internal SectionProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "section-properties";
            // Depth of section-properties itself. It limits verbatim capture to direct children,
            // so nested parts of unknown elements are not stored a second time.
            int startElementDepth = reader.XmlReader.Depth;
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string backgroundColorValue = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftMarginValue = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightMarginValue = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string protectValue = reader.XmlReader.GetAttribute("protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            editable = reader.XmlReader.GetAttribute("editable", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string dontBalanceTextColumnsValue = reader.XmlReader.GetAttribute("dont-balance-text-columns", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string writingModeValue = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            if (backgroundColorValue != null && backgroundColorValue.Length > 0)
            {
                backgroundColor = backgroundColorValue;
            }

            if (leftMarginValue != null && leftMarginValue.Length > 0)
            {
                leftMargin = new Size(leftMarginValue);
            }

            if (rightMarginValue != null && rightMarginValue.Length > 0)
            {
                rightMargin = new Size(rightMarginValue);
            }

            if (protectValue != null && protectValue.Length > 0)
            {
                protect = Util.ParseBoolean(protectValue);
            }

            if (dontBalanceTextColumnsValue != null && dontBalanceTextColumnsValue.Length > 0)
            {
                dontBalanceTextColumns = Util.ParseBoolean(dontBalanceTextColumnsValue);
            }

            if (writingModeValue != null && writingModeValue.Length > 0)
            {
                writingMode = EnumUtil.ParseWritingMode(writingModeValue);
            }

            while (true)
            {
                // Reads the columns attributes while the reader is still on style:columns, before
                // the inner loop moves it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    columnsPresent = true;
                    string columnGapValue = reader.XmlReader.GetAttribute("column-gap", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    string columnCountValue = reader.XmlReader.GetAttribute("column-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

                    if (columnGapValue != null && columnGapValue.Length > 0)
                    {
                        columnGap = new Size(columnGapValue);
                    }

                    if (columnCountValue != null && columnCountValue.Length > 0)
                    {
                        columnCount = Util.ParseInteger(columnCountValue);
                    }

                    // Walks the style:columns subtree, collecting each style:column in order and
                    // the style:column-sep; a later separator replaces an earlier one. On return
                    // the reader is on the columns end tag, or on a self-closing columns element,
                    // and the outer loop reads past it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                        {
                            SectionColumn column = new SectionColumn(reader);
                            columns.Add(column);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column-sep" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                        {
                            separator = new ColumnSeparator(reader);
                        }

                        if ((reader.XmlReader.LocalName == "columns" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundImage = new BackgroundImage(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == startElementDepth + 1)
                {
                    string xml = Util.ReadCurrentElementXml(reader);

                    // A null or empty capture is dropped, so it never adds an empty entry.
                    if (xml != null && xml.Length > 0)
                    {
                        verbatimChildren.Add(xml);
                    }
                }

                // Ends on the section-properties end tag, or straight away when the element was
                // self-closing.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SectionProperties Clone()
        {
            // Everything that is a reference type is cloned apart from the strings, which are
            // shared because they are immutable.
            SectionProperties copy = new SectionProperties();

            foreach (string verbatimChild in verbatimChildren)
            {
                copy.verbatimChildren.Add(verbatimChild);
            }

            copy.backgroundColor = backgroundColor;

            if (columnGap != null)
            {
                copy.columnGap = columnGap.Clone();
            }

            foreach (SectionColumn column in columns)
            {
                copy.columns.Add(column.Clone());
            }

            copy.columnsPresent = columnsPresent;
            copy.columnCount = columnCount;
            copy.dontBalanceTextColumns = dontBalanceTextColumns;

            if (leftMargin != null)
            {
                copy.leftMargin = leftMargin.Clone();
            }

            copy.protect = protect;
            copy.editable = editable;
            if (rightMargin != null)
            {
                copy.rightMargin = rightMargin.Clone();
            }

            if (separator != null)
            {
                copy.separator = separator.Clone();
            }

            copy.writingMode = writingMode;

            if (backgroundImage != null)
            {
                copy.backgroundImage = backgroundImage.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string value = "";

            if (backgroundColor != null)
            {
                value += " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
            }

            if (leftMargin != null)
            {
                value += " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin != null)
            {
                value += " fo:margin-right=\"" + rightMargin.ToString() + "\"";
            }

            if (protect)
            {
                value += " style:protect=\"true\"";
            }

            if (editable != null)
            {
                value += " style:editable=\"" + Util.EncodeEscapeCharacters(editable) + "\"";
            }

            if(dontBalanceTextColumns!=null)
            {
                value += " text:dont-balance-text-columns=\"" + (dontBalanceTextColumns.Value==true ? "true" : "false") + "\"";
            }

            if (writingMode != WritingMode.NotSet)
            {
                value += " style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\"";
            }

            // Never self-closing, even with nothing inside. With no attributes or children the
            // result is exactly the text IsEmpty looks for.
            string columnValue = "<style:section-properties" + value + ">";

            // Columns are written if any entries exist or a style:columns element was read.
            // Otherwise the block is left out.
            if (columns.Count > 0 || columnsPresent)
            {
                // Example: with columnCount -1 and three entries the count is 3. With columnCount
                // 2 and three entries it is 2. With no entries, only columnsPresent set and
                // columnCount -1, it is 1.
                int column_count = columnCount > 0 ? columnCount : (columns.Count > 0 ? columns.Count : 1);
                string columnAttributeValue = " fo:column-count=\"" + column_count.ToString() + "\"";

                if (columnGap != null)
                {
                    columnAttributeValue += " fo:column-gap=\"" + columnGap.ToString() + "\"";
                }

                // With neither a separator nor entries, style:columns is written self-closing.
                if (separator == null && columns.Count == 0)
                {
                    columnValue += "<style:columns" + columnAttributeValue + "/>";
                }
                else
                {
                    columnValue += "<style:columns" + columnAttributeValue + ">";

                    // The separator goes before the column entries inside style:columns.
                    if (separator != null)
                    {
                        columnValue += separator.ToString();
                    }

                    for (int i = 0; i < columns.Count; i++)
                    {
                        columnValue += columns[i].ToString();
                    }

                    columnValue += "</style:columns>";
                }
            }

            if (backgroundImage != null)
            {
                columnValue += backgroundImage.ToString();
            }

            foreach (string verbatimChild in verbatimChildren)
            {
                columnValue += verbatimChild;
            }

            columnValue += "</style:section-properties>";

            return columnValue;
        }

        /// <summary>
        /// Tests only the exact empty open/close pair that ToString produces. Any attribute or
        /// child makes it non-empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:section-properties></style:section-properties>")
            {
                return true;
            }

            return false;
        }

        public string BackgroundColor 
        {
            get { return backgroundColor; }
            set { backgroundColor = value; } 
        }

        public Size LeftMargin 
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        public Size RightMargin 
        {
            get { return rightMargin; }
            set { rightMargin = value; } 
        }

        public ColumnSeparator Separator 
        {
            get { return separator; }
            set { separator = value; }
        }

        public Size ColumnGap 
        {  
            get { return columnGap; } 
            set { columnGap = value; } 
        }

        /// <summary>
        /// Getter only; callers edit this live list. Adding an entry is enough for ToString to
        /// write a columns block.
        /// </summary>
        public IList<SectionColumn> Columns 
        { 
            get { return columns; } 
        }

        /// <summary>
        /// Setting this to true writes style:columns even with no entries, with a column count of
        /// at least 1.
        /// </summary>
        public bool ColumnsSpecified 
        { 
            get { return columnsPresent; } 
            set { columnsPresent = value; }
        }

        public bool Protect 
        { 
            get { return protect; } 
            set { protect = value; } 
        }

        public bool DontBalanceTextColumns 
        {
            // A null (never set) value reads as false, so this getter cannot show whether the
            // attribute will be written.
            get 
            {
                if (dontBalanceTextColumns != null)
                {
                    return dontBalanceTextColumns.Value; 
                } 
                else 
                {
                    return false;
                }
            }
            // Any assignment, false included, makes the value non-null, so ToString then writes
            // text:dont-balance-text-columns.
            set { dontBalanceTextColumns = value; }
        }

        public WritingMode WritingMode 
        {
            get { return writingMode; }
            set { writingMode = value; }
        }

        public BackgroundImage BackgroundImage 
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        /// <summary>
        /// Values of 0 or less are ignored on output in favour of the entry count.
        /// </summary>
        public int ColumnCount 
        {
            get { return columnCount; }
            set { columnCount = value; }
        }

        public string Editable 
        { 
            get { return editable; } 
            set { editable =value; } 
        }
    }
}
