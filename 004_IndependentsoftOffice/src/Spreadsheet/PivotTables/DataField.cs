using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents the pivot table field.
	/// </summary>
	/// <remarks>The DataField class corresponds to CT_DataField (complex type) in the open XML SpreadsheetML file format schema.</remarks>
	public class DataField
	{
		private string name;
		private string extensionList;
		/// <summary>
		/// -1 in any of these long fields means "not set", and ToString leaves that attribute out.
		/// </summary>
		private long baseField = -1;
		private long baseItem = -1;
		private long index = -1;
		private long numberFormatID = -1;
		private DataConsolidateFunction subtotal = DataConsolidateFunction.None;
		private DisplayFormat displayFormat = DisplayFormat.None;

		/// <remarks>The DataField element corresponds to CT_DataField (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public DataField()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DataField class with specified pivot field index.
		/// </summary>
		/// <remarks>The DataField element corresponds to CT_DataField (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public DataField(int index)
		{
			// The int argument widens to long with no loss.
			this.index = index;
		}

		/// <summary>
		/// Expects the reader to be positioned on the dataField start element, since the attributes
		/// are read before any child is consumed.
		/// </summary>
		internal DataField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads attributes first, then walks forward until the matching end tag, or stops at once
		/// if the element is self-closing. Absent or empty attributes keep the -1 or None defaults.
		/// Non-numeric numbers make long.Parse throw.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "dataField";

			name = reader.XmlReader.GetAttribute("name");

			string baseFieldString   = reader.XmlReader.GetAttribute("baseField");
			string baseItemString    = reader.XmlReader.GetAttribute("baseItem");
			string fieldIndexString  = reader.XmlReader.GetAttribute("fld");
			string numberFormatIDStr = reader.XmlReader.GetAttribute("numFmtId");

			string displayFormatString   = reader.XmlReader.GetAttribute("showDataAs");
			string subtotalString        = reader.XmlReader.GetAttribute("subtotal");

			if (baseFieldString != null && baseFieldString.Length > 0)
			{
				baseField = long.Parse(baseFieldString);
			}

			if (baseItemString != null && baseItemString.Length > 0)
			{
				baseItem = long.Parse(baseItemString);
			}

			if (fieldIndexString != null && fieldIndexString.Length > 0)
			{
				index = long.Parse(fieldIndexString);
			}

			if (numberFormatIDStr != null && numberFormatIDStr.Length > 0)
			{
				numberFormatID = long.Parse(numberFormatIDStr);
			}

			if (displayFormatString != null && displayFormatString.Length > 0)
			{
				displayFormat = SpreadsheetEnumUtil.ParseDisplayFormat(displayFormatString);
			}

			if (subtotalString != null && subtotalString.Length > 0)
			{
				subtotal = SpreadsheetEnumUtil.ParseDataConsolidateFunction(subtotalString);
			}

			// Only the extLst child is kept. Every other child node is skipped without being
			// stored.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.mainNamespace)
				{
					// ReadOuterXml already moves the reader past extLst, so this branch needs no
					// separate Read. The raw XML is written back unchanged by ToString.
					extensionList = reader.XmlReader.ReadOuterXml();
				}
				else if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == Util.mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
        public DataField Clone()
        {
            // extensionList is a string, so the copy and the original share the same raw XML text.
            DataField value = new DataField();

            value.baseField = baseField;
            value.baseItem = baseItem;
            value.index = index;
            value.name = name;
            value.numberFormatID = numberFormatID;
            value.displayFormat = displayFormat;
            value.subtotal = subtotal;
            value.extensionList = this.extensionList;

            return value;
        }

		/// <summary>
		/// Returns a Sting that represents the current DataField.
		/// </summary>
		public override String ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (index > -1)
			{
				attributes += " fld=\"" + index.ToString() + "\"";
			}

			if (subtotal != DataConsolidateFunction.None)
			{
				attributes += " subtotal=\"" + SpreadsheetEnumUtil.ParseDataConsolidateFunction(subtotal) + "\"";
			}

			if (displayFormat != DisplayFormat.None)
			{
				attributes += " showDataAs=\"" + SpreadsheetEnumUtil.ParseDisplayFormat(displayFormat) + "\"";
			}

			if (baseField > -1)
			{
				attributes += " baseField=\"" + baseField.ToString() + "\"";
			}

			if (baseItem > -1)
			{
				attributes += " baseItem=\"" + baseItem.ToString() + "\"";
			}

			if (numberFormatID > -1)
			{
				attributes += " numFmtId=\"" + numberFormatID.ToString() + "\"";
			}

			string xmlString;

			// The element is self-closing unless raw extension XML was captured. That XML is
			// inserted as is, without escaping.
			if (extensionList != null && extensionList.Length > 0)
			{
				xmlString = "<dataField" + attributes + ">" + extensionList + "</dataField>";
			}
			else
			{
				xmlString = "<dataField" + attributes + "/>";
			}
			return xmlString;
		}

		/// <summary>
		/// The field to show.
		/// </summary>
		public long BaseField
		{
			get { return baseField; }
			set { this.baseField = value; }
		}

		/// <summary>
		/// The base pivot field index.
		/// </summary>
		public long BaseItem
		{
			get { return baseItem; }
			set { this.baseItem = value; }
		}

		/// <summary>
		/// The pivot field index.
		/// </summary>
		public long Index
		{
			get { return index; }
			set { this.index = value; }
		}

		/// <summary>
		/// The name of data field.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { this.name = value; }
		}

		/// <summary>
		/// The number format identifier.
		/// </summary>
		public long NumberFormatID
		{
			get { return numberFormatID; }
			set { this.numberFormatID = value; }
		}

		/// <summary>
		/// How the data should be displayed.
		/// </summary>
		public DisplayFormat DisplayFormat
		{
			get { return displayFormat; }
			set { this.displayFormat = value; }
		}

		/// <summary>
		/// How to consolidate multiple items for the pivot field.
		/// </summary>
		public DataConsolidateFunction Subtotal
		{
			get { return subtotal; }
			set { this.subtotal = value; }
		}
	}
}
