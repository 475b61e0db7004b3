using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents a DateTime value used in a cell in a PivotItem.
	/// </summary>
	/// <remarks>The DateTime element corresponds to CT_DateTime (complex type) in the open XML SpreadsheetML file format schema.</remarks>
	public class DateTimeValue : ItemValue
	{
		private string caption;
		private int count = -1;
		private bool hasCalculatedValue;
		private bool isUnusedItem;
		/// <summary>
		/// MinValue and Int32.MinValue act as "not set" markers for the value and the shared item
		/// index.
		/// </summary>
		private DateTime val = DateTime.MinValue;
		private int index = Int32.MinValue;

		/// <remarks>The DateTime element corresponds to CT_DateTime (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public DateTimeValue()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DateTimeValue class with specified value.
		/// </summary>
		/// <remarks>The DateTime element corresponds to CT_DateTime (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public DateTimeValue(DateTime value)
		{
			this.val = value;
		}

		internal DateTimeValue(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the c, cp, f, u and v attributes, then scans children up to the closing d tag. An
		/// x child sets the shared item index.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "d";
			caption                      = reader.XmlReader.GetAttribute("c");
			string countString           = reader.XmlReader.GetAttribute("cp");
			string hasCalculatedString   = reader.XmlReader.GetAttribute("f");
			string isUnusedItemString           = reader.XmlReader.GetAttribute("u");
			string valueString           = reader.XmlReader.GetAttribute("v");

			if (countString != null && countString.Length > 0)
			{
				count = int.Parse(countString);
			}

			if (hasCalculatedString != null && hasCalculatedString.Length > 0)
			{
				hasCalculatedValue = SpreadsheetEnumUtil.ParseBoolean(hasCalculatedString);
			}

			if (isUnusedItemString != null && isUnusedItemString.Length > 0)
			{
				isUnusedItem = SpreadsheetEnumUtil.ParseBoolean(isUnusedItemString);
			}

			if (valueString != null && valueString.Length > 0)
			{
				// The v text is turned into a DateTime by Util.ParseDateTime.
				val = Util.ParseDateTime(valueString);
			}

			while (true)
			{
				// There is no else here, so the end-tag test below still runs on the same node
				// before the reader moves on.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.mainNamespace)
				{
					string sharedItemIndexString = reader.XmlReader.GetAttribute("v");

					if (sharedItemIndexString != null && sharedItemIndexString.Length > 0)
					{
						index = int.Parse(sharedItemIndexString);
					}
				}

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
        public DateTimeValue Clone()
        {
            DateTimeValue value = new DateTimeValue();

            value.caption = caption;
            value.count = count;
            value.hasCalculatedValue = hasCalculatedValue;
            value.isUnusedItem = isUnusedItem;
            value.val = val;
            value.index = index;

            return value;
        }

        /// <summary>
        /// Lets code that holds only an ItemValue get a typed copy.
        /// </summary>
        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

		/// <summary>
		/// Returns a Sting that represents the current DateTime.
		/// </summary>
		public override String ToString()
		{
			string attributes = "";

			// Only dates strictly later than DateTime.MinValue are written. A value equal to
			// MinValue is treated as unset, and v is dropped.
			if (val.CompareTo(DateTime.MinValue) > 0)
			{
				attributes += " v=\"" + Util.ToRoundTripDateTimeString(val) + "\"";
			}

			if (isUnusedItem)
			{
				attributes += " u=\"1\"";
			}

			if (hasCalculatedValue)
			{
				attributes += " f=\"1\"";
			}

			if (caption != null)
			{
				attributes += " c=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
			}

			if (count > -1)
			{
				attributes += " cp=\"" + count.ToString() + "\"";
			}

			// An explicit open tag and close tag are always written, even when there is no x
			// child.
			string xmlString = "<d" + attributes + ">";

			// Any index other than Int32.MinValue is written, negative ones included. For example,
			// index 3 gives <x v="3"/>.
			if (index > Int32.MinValue)
			{
				xmlString += "<x v=\"" + index.ToString() + "\"/>";
			}

			xmlString += "</d>";
			return xmlString;
		}

		/// <summary>
		/// The user friendly name of the item.
		/// </summary>
		public string Caption
		{
			get { return caption; }
			set { this.caption = value; }
		}

		/// <summary>
		/// The number of shared items to repeat.
		/// </summary>
		public int Count
		{
			get { return count; }
			set { this.count = value; }
		}

		/// <summary>
		/// Identifies an item that has a calculated value.
		/// </summary>
		public bool HasCalculatedValue
		{
			get { return hasCalculatedValue; }
			set { this.hasCalculatedValue = value; }
		}

		/// <summary>
		/// Identifies whether to include this item in the pivot table.
		/// </summary>
		public bool IsUnusedItem
		{
			get { return isUnusedItem; }
			set { this.isUnusedItem = value; }
		}

		/// <summary>
		/// The DateTime value to use for the pivot item.
		/// </summary>
		public DateTime Value
		{
			get { return val; }
			set { this.val = value; }
		}

		/// <summary>
		/// The index of the shared item value.
		/// </summary>
		public int Index
		{
			get { return index; }
			set { this.index = value; }
		}
	}
}
