using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
    /// Represents a date/time value.
    /// </summary>
	public class DateTimeValue : ItemValue
    {
        private string caption;
        /// <summary>
        /// -1 marks an unset count, and Int32.MinValue marks an unset shared index; ToString writes
        /// neither.
        /// </summary>
        private int count = -1;
        private bool hasCalculatedValue = false;
        private bool isUnusedItem = false;
        /// <summary>
        /// DateTime.MinValue means "no value", so a real value equal to MinValue cannot be written
        /// out.
        /// </summary>
        private DateTime value = DateTime.MinValue;
        private int index = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the DateTimeValue class.
        /// </summary>
        public DateTimeValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DateTimeValue class with the specified parameters.
        /// </summary>
        /// <param name="value">The date/time value.</param>
        public DateTimeValue(DateTime value)
        {
            this.value = value;
        }

        internal DateTimeValue(Reader reader)
        {
            Read(reader);
        }

        private void Read(Reader reader)
        {
            caption = reader.XmlReader.GetAttribute(X.Caption.Name);

            string attributeValue = reader.XmlReader.GetAttribute(X.C.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                count = int.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.BD.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                hasCalculatedValue = XmlUtil.GetBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.MU.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                isUnusedItem = XmlUtil.GetBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.V.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // The invariant culture keeps parsing the same on every machine; it matches the
                // "s" format used when writing.
                value = DateTime.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Scans the children up to the closing d element. The last x child's v attribute
            // becomes the index, so earlier ones are overwritten.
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

                // The name check does not test for a start element, so an empty or self-closing d
                // ends the loop on the first pass.
                if (reader.XmlReader.LocalName == X.D.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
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
        /// Creates a new DateTimeValue as a copy of the current DateTimeValue.
        /// </summary>
		public DateTimeValue Clone()
        {
            return new DateTimeValue { caption = this.caption, count = this.count, hasCalculatedValue = this.hasCalculatedValue, isUnusedItem = this.isUnusedItem, value = this.value, index = this.index };
        }

        /// <summary>
        /// Lets callers holding an ItemValue clone it without knowing the concrete type.
        /// </summary>
        internal override ItemValue GetClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string text = "";

            // The sortable "s" pattern, for example 2020-01-31T13:45:00, drops fractional seconds
            // and the time-zone kind on output.
            if (value.CompareTo(DateTime.MinValue) > 0)
            {
                text = text + X.V.Name + "=\"" + value.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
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

            // Unlike DataField, this always writes an open and close tag pair so that an optional
            // x child can follow.
            string xml = "<" + X.D.Name + " " + text + ">";

            if (index > Int32.MinValue)
            {
                xml = xml + "<" + X.X.Name + " " + X.V.Name + "=\"" + index.ToString() + "\"/>";
            }

            xml += "</" + X.D.Name + ">";

            return xml;
        }

		/// <summary>
        /// Gets or sets the caption associated with a date/time PivotTable value. 
        /// </summary>
		public string Caption
        {
            get { return caption; }
            set { this.caption = value; }
        }

        /// <summary>
        /// Gets or sets the C attribute. The count associated with a date/time PivotTable value. 
        /// </summary>
		public int Count
        {
            get { return count; }
            set { this.count = value; }
        }

        /// <summary>
        /// Gets or sets the BD attribute. Specifies whether the value was used in the calculation of a PivotTable cell value. 
        /// </summary>
		public bool HasCalculatedValue
        {
            get { return hasCalculatedValue; }
            set { this.hasCalculatedValue = value; }
        }

        /// <summary>
        /// Gets or sets the MU attribute. Specifies whether the item is unused. 
        /// </summary>
		public bool IsUnusedItem
        {
            get { return isUnusedItem; }
            set { this.isUnusedItem = value; }
        }

        /// <summary>
        /// Gets or sets the date/time value.
        /// </summary>
		public DateTime Value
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
