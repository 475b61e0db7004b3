using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{

    /// <summary>
    /// Represents a text import field section of a Connection Information
    /// List (Part 4) used when importing a text connection.
    /// </summary>
    public class TextField
    {
        /// <summary>
        /// -1 means no position attribute was present. ToString shows Position only for values of 0
        /// or more.
        /// </summary>
        private int position = -1;
        private TextFieldDataType type = TextFieldDataType.None;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextField()
        {

        }

        /// <summary>
        /// Expects the reader on a textField start element and leaves it on the closing or
        /// self-closing textField node. TextImportSettings depends on this to continue scanning.
        /// </summary>
        internal TextField(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string positionStr = reader.GetAttribute("position");
            string typeStr = reader.GetAttribute("type");

            if (positionStr != null && positionStr.Length > 0)
            {
                // Throws on non-numeric or out-of-range text. Negative values are accepted but
                // then print as unset.
                position = int.Parse(positionStr);
            }

            if (typeStr != null && typeStr.Length > 0)
            {
                type = Utility.ParseTextFieldDataType(typeStr);
            }

            // Skips any nested content. For a self-closing textField, no Read is performed.
            while (true)
            {
                if ((reader.LocalName == "textField" && reader.NamespaceURI == Namespace.Spreadsheet) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a copy of the current instance.
        /// </summary>
        /// <returns>A TextField instance.</returns>
        public TextField Clone()
        {
            TextField textField = new TextField();

            textField.position = position;
            textField.type = type;

            return textField;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<TextField");

            if (type != TextFieldDataType.None)
            {
                stringBuilder.Append(" Type=\"" + Utility.ToString(type) + "\"");
            }

            if (position > -1)
            {
                stringBuilder.Append(" Position=\"" + position.ToString() + "\"");
            }

            stringBuilder.Append("/>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets a value indicating the column that a particular TextField section represents.
        /// </summary>
        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Gets or sets an enumeration indicating the data type to treat the information in the text file when importing into a workbook.
        /// </summary>
        public TextFieldDataType Type
        {
            get { return type; }
            set { type = value; }
        }

    }
}
