using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// A pivot table field.
	/// </summary>
	public class Field
	{
		/// <summary>
		/// Int32.MinValue means "no index", so ToString then writes &lt;field/&gt; with no x
		/// attribute.
		/// </summary>
		private int index = Int32.MinValue;

		/// <summary>
		/// Initializes a new instance of the Field class.
		/// </summary>
		/// <remarks>The Field element corresponds to CT_Field (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public Field()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Field class with specified index.
		/// </summary>
		/// <remarks>The Field element corresponds to CT_Field (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public Field(int index)
		{
			this.index = index;
		}

		internal Field(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The only attribute read is x. Child content is skipped until the closing field tag, or
		/// the loop stops at once if the element is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "field";
			string indexString         = reader.XmlReader.GetAttribute("x");

			if (indexString != null && indexString.Length > 0)
			{
				index = int.Parse(indexString);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == Util.mainNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

        /// <summary>
        /// Creates a copy of the entity.
        /// </summary>
        public Field Clone()
        {
            Field value = new Field();

            value.index = index;

            return value;
        }

		/// <summary>
		/// Returns a Sting that represents the current Field.
		/// </summary>
		public override String ToString()
		{
			string attributes = "";

			// Negative indexes other than Int32.MinValue are still written.
			if (index > Int32.MinValue)
			{
				attributes += " x=\"" + index.ToString() + "\"";
			}

			return "<field" + attributes + "/>";
		}

		/// <summary>
		/// Specifies the index to a specific item within the source defined above.
		/// </summary>
		public int Index
		{
			get { return index; }
			set { this.index = value; }
		}
	}
}
