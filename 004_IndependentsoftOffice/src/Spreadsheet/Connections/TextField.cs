using System;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents a Spreadsheet TextField.
    /// </summary>
    public class TextField
    {
        /// <summary>
        /// -1 means "no position"; ToString writes position only when it is 0 or more.
        /// </summary>
        private int position = -1;
        /// <summary>
        /// None means "not set" and suppresses the type attribute.
        /// </summary>
        private TextFieldDataType type = TextFieldDataType.None;

        /// <summary>
        /// Creates a new spreadsheet textfield.
        /// </summary>
        public TextField()
        {
        }

        internal TextField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on a textField start element; it leaves the reader on the end tag, or
        /// on the element itself when empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String END_ELEMENT = "textField";

            string position = reader.XmlReader.GetAttribute("position");
            string fType = reader.XmlReader.GetAttribute("type");

            if (position != null && position.Length > 0)
            {
                // The local string shadows the field, so "this." is required to assign the field.
                this.position = int.Parse(position);
            }

            if (fType != null && fType.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParseTextFieldDataType(fType);
            }

            // Skips any child content up to the closing textField tag; empty elements end at once
            // because IsEmptyElement holds on the start tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == END_ELEMENT && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new spreadsheet textfield that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet textfield that is a copy of this instance.</returns>
        public TextField Clone()
        {
            TextField textField = new TextField();

            textField.position = position;
            textField.type = type;

            return textField;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string attributes = "";

            if (type != TextFieldDataType.None)
            {
                attributes = attributes + " type=\"" + SpreadsheetEnumUtil.ParseTextFieldDataType(type) + "\"";
            }

            // Zero is a valid position and is emitted; only negative values are treated as unset.
            if (position > -1)
            {
                attributes = attributes + " position=\"" + position + "\"";
            }

            return "<textField" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the position of textfield.
        /// </summary>
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets or sets the data type of textfield.
        /// </summary>
        public TextFieldDataType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
