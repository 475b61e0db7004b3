using System;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Specifies the width of an object.
    /// </summary>
    public class Width
    {
        private TableWidthUnit type = TableWidthUnit.None;
        /// <summary>
        /// Int32.MinValue means no width is set, and ToString then leaves out the w attribute.
        /// </summary>
        private int value = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the Width class.
        /// </summary>
        public Width()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Width class with the specified type and value.
        /// </summary>
        /// <param name="type">The width type.</param>
        /// <param name="value">The width value.</param>
        public Width(TableWidthUnit type, int value)
        {
            this.type = type;
            this.value = value;
        }

        /// <summary>
        /// localName names the element being read, such as a table or cell width, and is used to
        /// find its end.
        /// </summary>
        internal Width(InternalXmlReader reader, string localName)
        {
            Parse(reader, localName);
        }

        private void Parse(InternalXmlReader reader, string localName)
        {
            string val = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (val != null)
            {
                if (val.Length > 0)
                {
                    type = EnumHelper.GetTableWidthUnit(val);
                }
            }

            // The type is read before the width because dividing by 50 depends on it. If the
            // attribute order were reversed in code, percent widths would keep their raw values.
            string tempValue = reader.XmlReader.GetAttribute("w", Namespace.W);

            if (tempValue != null)
            {
                if (tempValue.Length > 0)
                {
                    value = Util.ParseInt(tempValue);

                    if (type == TableWidthUnit.Percent)
                    {
                        // Percent widths are stored in fiftieths of a percent, so 2500 becomes 50.
                        // Integer division drops any remainder, so 2525 also becomes 50.
                        value = value / 50;
                    }
                }
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public Width Clone()
        {
            Width copy = new Width();
            copy.type = type;
            copy.value = value;

            return copy;
        }

        internal string ToString(string localName)
        {
            string returnValue = "";

            if (value > Int32.MinValue)
            {
                // A percent value is multiplied back by 50, so 50 is written as 2500. Negative
                // percent values are written unscaled.
                if (value > -1 && type == TableWidthUnit.Percent)
                {
                    returnValue = returnValue + " w:w=\"" + (value * 50) + "\"";
                }
                else
                {
                    returnValue = returnValue + " w:w=\"" + value + "\"";
                }
            }

            if (type != TableWidthUnit.None)
            {
                returnValue = returnValue + " w:type=\"" + EnumHelper.GetString(type) + "\"";
            }

            // An explicit end tag is written, not a self-closing one.
            return "<w:" + localName + returnValue + "></w:" + localName + ">";

        }

        /// <summary>
        /// Gets or sets width type.
        /// </summary>
        public TableWidthUnit Type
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

        /// <summary>
        /// Gets or sets width value.
        /// </summary>
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
