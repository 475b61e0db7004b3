using System;
using System.Xml;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents a data field.
    /// </summary>
	public class DataField
	{
		/// <summary>
		/// A null name means no name attribute is written, so an empty string and null serialize
		/// differently.
		/// </summary>
		private string name;
        /// <summary>
        /// For the long fields, -1 means "not set" and ToString omits the attribute; any value of 0
        /// or more is written.
        /// </summary>
        private long baseField = -1;
        private long baseItem = -1;
        private long index = -1;
        private long numberFormatID = -1;
        private DisplayFormat displayFormat = DisplayFormat.None;
        private DataConsolidateFunction subTotal = DataConsolidateFunction.None;

        /// <summary>
        /// Initializes a new instance of the DataField class.
        /// </summary>
        public DataField()
		{
		}

        /// <summary>
        /// Initializes a new instance of the DataField class with the specified parameters.
        /// </summary>
        /// <param name="index">Index</param>
        public DataField(int index)
        {
            this.index = index;
        }


        /// <summary>
        /// Expects the reader to be positioned on the dataField start element, so GetAttribute sees
        /// its attributes.
        /// </summary>
        internal DataField(Reader reader)
        {
            Read(reader);
        }

        private void Read(Reader reader)
        {
            name = reader.XmlReader.GetAttribute(X.Name.Name);

            string attributeValue = reader.XmlReader.GetAttribute(X.Fld.Name);

            // Absent or empty attributes keep the -1 default; a non-numeric value makes long.Parse
            // throw.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                index = long.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.BaseField.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                baseField = long.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.BaseItem.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                baseItem = long.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.NumFmtId.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                numberFormatID = long.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.ShowDataAs.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayFormat = XmlUtil.GetDisplayFormat(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute(X.Subtotal.Name);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                subTotal = XmlUtil.GetDataConsolidateFunction(attributeValue);
            }

            // Skips forward to the end of this element so the caller's reader resumes after it. A
            // self-closing element stops at once; otherwise the loop stops on the matching end
            // tag. If neither is ever met, the loop only ends when Read throws at end of input.
            while (true)
            {
                if (reader.XmlReader.LocalName == X.DataField.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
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
        /// Creates a new DataField as a copy of the current DataField.
        /// </summary>
		public DataField Clone()
        {
            // Every field is a value type or an immutable string, so a memberwise copy is a full,
            // independent clone.
            return new DataField { index = this.index, baseField = this.baseField, baseItem = this.baseItem, name = this.name, numberFormatID = this.numberFormatID, displayFormat = this.displayFormat, subTotal = this.subTotal };
        }

        /// <summary>
        /// Builds the XML markup for this element. Attribute order here differs from read order,
        /// which does not matter to XML. With nothing set, the result is "&lt;dataField /&gt;" with
        /// a stray space.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (name != null)
            {
                text = text + X.Name.Name + "=\"" + XmlUtil.Encode(name) + "\"";
            }

            if (index > -1)
            {
                text = text + " " + X.Fld.Name + "=\"" + index.ToString() + "\"";
            }

            if (subTotal != DataConsolidateFunction.None)
            {
                text = text + " " + X.Subtotal.Name + "=\"" + XmlUtil.GetDataConsolidateFunction(subTotal) + "\"";
            }

            if (displayFormat != DisplayFormat.None)
            {
                text = text + " " + X.ShowDataAs.Name + "=\"" + XmlUtil.GetDisplayFormat(displayFormat) + "\"";
            }

            if (baseField > -1)
            {
                text = text + " " + X.BaseField.Name + "=\"" + baseField.ToString() + "\"";
            }

            if (baseItem > -1)
            {
                text = text + " " + X.BaseItem.Name + "=\"" + baseItem.ToString() + "\"";
            }

            if (numberFormatID > -1)
            {
                text = text + " " + X.NumFmtId.Name + "=\"" + numberFormatID.ToString() + "\"";
            }

            // Always self-closing, because the reader skips any child content instead of keeping
            // it.
            return "<" + X.DataField.Name + " " + text + "/>";
        }

        /// <summary>
        /// Gets or sets the BaseField attribute. An unsigned integer containing the zero-based relative index value for 
        /// the field used when the user has chosen the Difference From, % Of, or % Difference From values for the Show Data As calculation. This is 0 for the first field, 1 for the second, etc. 
        /// </summary>
		public long BaseField
        {
            get { return baseField; }
            set { this.baseField = value; }
        }

        /// <summary>
        /// Gets or sets the BaseItem attribute. An unsigned integer containing a zero-based index value
        /// for the item within the base field to use when the user has chosen Difference From, 
        /// % Of, or % Difference From values for the Show Data As calculation. 
        /// </summary>
        public long BaseItem
        {
            get { return baseItem; }
            set { this.baseItem = value; }
        }

        /// <summary>
        /// Gets or sets the Fld attribute. An unsigned integer containing the zero-based index identifying the field this data field specification applies to. 
        /// </summary>
		public long Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the Name attribute. A string containing the caption for the data field displayed in the Values area of the PivotTable. 
        /// </summary>
		public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the NumFmtId attribute. An unsigned integer identifying the number format of the data field. 
        /// </summary>
        public long NumberFormatID
        {
            get { return numberFormatID; }
            set { this.numberFormatID = value; }
        }

        /// <summary>
        /// Gets or sets the ShowDataAs attribute. Specifies how the data values are displayed in terms of other data values.
        /// </summary>
        public DisplayFormat DisplayFormat
        {
            get { return displayFormat; }
            set { this.displayFormat = value; }
        }

        /// <summary>
        /// Gets or sets the Subtotal attribute. Specifies how the data values are summarized. 
        /// </summary>
		public DataConsolidateFunction Subtotal
        {
            get { return subTotal; }
            set { this.subTotal = value; }
        }
    }
}
