using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
    /// Represents an error value.
    /// </summary>
	public class ErrorValue : ItemValue
    {
        /// <summary>
        /// Boolean flags are written only when true, and unset ints (-1, or Int32.MinValue for the
        /// index) are omitted, so a false or unset value and an absent attribute round-trip the
        /// same way.
        /// </summary>
        private bool bold = false;
        private string backgroundColor;
        private string caption;
        private int count = -1;
        private bool hasCalculatedValue = false;
        private string foregroundColor;
        private bool italic = false;
        private int formatIndex = -1;
        private bool strikethrough = false;
        private bool isUnusedItem = false;
        private bool underline = false;
        private string value;
        private int index = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the ErrorValue class.
        /// </summary>
        public ErrorValue()
        {
        }

        internal ErrorValue(Reader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Expects the reader to be on the e start element. Unparsable numeric attributes throw;
        /// boolean parsing is left to XmlUtil.GetBoolean.
        /// </summary>
        private void Read(Reader reader)
        {
            string attributeValue = reader.XmlReader.GetAttribute(X.B.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                bold = XmlUtil.GetBoolean(attributeValue);
            }

            // The string attributes are stored as read; null means absent and is skipped on write.
            backgroundColor = reader.XmlReader.GetAttribute(X.BgColor.Name);
            caption = reader.XmlReader.GetAttribute(X.Caption.Name);

            attributeValue = reader.XmlReader.GetAttribute(X.C.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                count = int.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.BD.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                hasCalculatedValue = XmlUtil.GetBoolean(attributeValue);
            }

            foregroundColor = reader.XmlReader.GetAttribute(X.FgColor.Name);

            attributeValue = reader.XmlReader.GetAttribute(X.I.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                italic = XmlUtil.GetBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.Fmt.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                formatIndex = int.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.S.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                strikethrough = XmlUtil.GetBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.MU.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                isUnusedItem = XmlUtil.GetBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.U.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                underline = XmlUtil.GetBoolean(attributeValue);
            }
            
            // The error text is kept as a raw string and never parsed or validated.
            value = reader.XmlReader.GetAttribute(X.V.Name);

            // Reads until the e element closes, keeping the v of the last x child as the shared
            // index.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == X.X.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    string indexAttribueValue = reader.XmlReader.GetAttribute(X.V.Name);

                    if (indexAttribueValue != null && indexAttribueValue.Length > 0)
                    {
                        index = int.Parse(indexAttribueValue);
                    }
                }

                // A self-closing e matches here immediately, so the loop never reads past it.
                if (reader.XmlReader.LocalName == X.E.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new ErrorValue as a copy of the current ErrorValue.
        /// </summary>
		public ErrorValue Clone()
        {
            // All the fields are values or strings, so this shallow copy is independent of the
            // source.
            return new ErrorValue { bold = this.bold, backgroundColor = this.backgroundColor, caption = this.caption, count = this.count, hasCalculatedValue = this.hasCalculatedValue, foregroundColor = this.foregroundColor, italic = this.italic, formatIndex = this.formatIndex, strikethrough = this.strikethrough, isUnusedItem = this.isUnusedItem, underline = this.underline, value = this.value, index=this.index };
        }

        internal override ItemValue GetClone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the XML markup for this element. Strings pass through XmlUtil.Encode before going
        /// into quoted attribute values. Booleans are written as "1" and only when true.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (value != null)
            {
                text = text + X.V.Name + "=\"" + XmlUtil.Encode(value) + "\"";
            }

            if (isUnusedItem)
            {
                text = text + " " + X.MU.Name + "=\"1\"";
            }

            if (hasCalculatedValue)
            {
                text = text + " " + X.BD.Name + "=\"1\"";
            }

            if (caption != null)
            {
                text = text + " " + X.Caption.Name + "=\"" + XmlUtil.Encode(caption) + "\"";
            }

            if (count > -1)
            {
                text = text + " " + X.C.Name + "=\"" + count.ToString() + "\"";
            }

            if (formatIndex > -1)
            {
                text = text + " " + X.Fmt.Name + "=\"" + formatIndex.ToString() + "\"";
            }

            if (backgroundColor != null)
            {
                text = text + " " + X.BgColor.Name + "=\"" + XmlUtil.Encode(backgroundColor) + "\"";
            }

            if (foregroundColor != null)
            {
                text = text + " " + X.FgColor.Name + "=\"" + XmlUtil.Encode(foregroundColor) + "\"";
            }

            if (italic)
            {
                text = text + " " + X.I.Name + "=\"1\"";
            }

            if (underline)
            {
                text = text + " " + X.U.Name + "=\"1\"";
            }

            if (strikethrough)
            {
                text = text + " " + X.S.Name + "=\"1\"";
            }

            if (bold)
            {
                text = text + " " + X.B.Name + "=\"1\"";
            }

            // With no attributes set, this yields "<e >" followed by the closing tag.
            string xml = "<" + X.E.Name + " " + text + ">";

            if (index > Int32.MinValue)
            {
                xml = xml + "<" + X.X.Name + " " + X.V.Name + "=\"" + index.ToString() + "\"/>";
            }

            xml += "</" + X.E.Name + ">";

            return xml;
        }

        /// <summary>
        /// Gets or sets the B attribute. A Boolean value that specifies whether the associated error value is displayed as bold. A value of 1 specifies that the error value is displayed as bold. A value of 0 specifies that the error value is not displayed as bold. 
        /// </summary>
		public bool Bold
        {
            get { return bold; }
            set { this.bold = value; }
        }

        /// <summary>
        /// Gets or sets the BgColor attribute. A string representing an HTML color code that specifies the background color of the associated error value. 
        /// </summary>
		public string BackgroundColor
        {
            get { return backgroundColor; }
            set { this.backgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the Caption attribute. A string representing the caption associated with an error PivotTable value. 
        /// </summary>
		public string Caption
        {
            get { return caption; }
            set { this.caption = value; }
        }

        /// <summary>
        /// Gets or sets the C attribute. The count associated with an error PivotTable value. 
        /// </summary>
        public int Count
        {
            get { return count; }
            set { this.count = value; }
        }

        /// <summary>
        /// Gets or sets the BD attribute. A Boolean value that specifies whether the associated error value was used in the calculation of a PivotTable cell value. A value of 1 specifies that the associated error value was used to calculate a PivotTable cell value. A value of 0 specifies that the associated error value was not used to calculate a PivotTable cell value. 
        /// </summary>
        public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { this.hasCalculatedValue = value; }
        }

        /// <summary>
        /// Gets or sets the FgColor attribute. A string representing an HTML color code that specifies the foreground color of the associated error value. 
        /// </summary>
		public string ForegroundColor
        {
            get { return foregroundColor; }
            set { this.foregroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the I attribute. A Boolean value that specifies whether the associated error value is displayed as italic. A value of 1 specifies that the associated error value is displayed as italic. A value of 0 specifies that the associated error value is not displayed as italic. 
        /// </summary>
		public bool Italic
        {
            get { return italic; }
            set { this.italic = value; }
        }

        /// <summary>
        /// Gets or sets the Fmt attribute. An unsigned integer that references formatting information. 
        /// </summary>
		public int FormatIndex
        {
            get { return formatIndex; }
            set { this.formatIndex = value; }
        }

        /// <summary>
        /// Gets or sets the S attribute. A Boolean value that specifies whether the associated error value is displayed as strikethrough text. A value of 1 specifies that the associated error value is displayed as strikethrough text. A value of 0 specifies that the associated error value is not displayed as strikethrough text. 
        /// </summary>
		public bool Strikethrough
        {
            get { return strikethrough; }
            set { this.strikethrough = value; }
        }

        /// <summary>
        /// Gets or sets the MU attribute. A Boolean value that specifies whether the associated item is unused. 
        /// </summary>
        public bool IsUnusedItem
        {
            get { return isUnusedItem; }
            set { this.isUnusedItem = value; }
        }

        /// <summary>
        /// Gets or sets the U attribute. A Boolean value that specifies whether the associated error value is displayed as underlined text. A value of 1 specifies that the associated error value is displayed as underlined text. A value of 0 specifies that the associated error value is not displayed as underlined text. 
        /// </summary>
		public bool Underline
        {
            get { return underline; }
            set { this.underline = value; }
        }

        /// <summary>
        /// Gets or sets the V attribute. Represents the error value. 
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the X v element. A shared index to the shared item.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { this.index = value; }
        }
    }
}
