using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Value of the error in the cell.
	/// </summary>
	public class ErrorValue : ItemValue
	{
		private bool bold;
		private string backgroundColor;
		private string caption;
		private int count = -1;
		private bool hasCalculatedValue;
		private string foregroundColor;
		private bool italic;
		private int formatIndex = -1;
		private bool strikethrough;
		private bool isUnusedItem;
		private bool underline;
		private string val;
		/// <summary>
		/// Int32.MinValue marks "no shared item index". The -1 defaults of count and formatIndex
		/// mark those attributes as absent.
		/// </summary>
		private int index = Int32.MinValue;

		/// <remarks>The Error element corresponds to CT_Error (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public ErrorValue()
		{
		}

		internal ErrorValue(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Text attributes are stored as read, and a missing one stays null. Flags go through
		/// ParseBoolean only when present and non-empty, so a missing flag stays false. count and
		/// formatIndex use int.Parse, which throws on non-numeric text.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "e";
			caption                      = reader.XmlReader.GetAttribute("c");
			backgroundColor              = reader.XmlReader.GetAttribute("bc");
			foregroundColor              = reader.XmlReader.GetAttribute("fc");
			val                          = reader.XmlReader.GetAttribute("v");

			string boldString            = reader.XmlReader.GetAttribute("b");
			string countString           = reader.XmlReader.GetAttribute("cp");
			string hasCalculatedString   = reader.XmlReader.GetAttribute("f");
			string italicString          = reader.XmlReader.GetAttribute("i");
			string formatIndexString     = reader.XmlReader.GetAttribute("in");
			string strikethroughString   = reader.XmlReader.GetAttribute("st");
			string isUnusedItemString           = reader.XmlReader.GetAttribute("u");
			string underlineString       = reader.XmlReader.GetAttribute("un");

			if (boldString != null && boldString.Length > 0)
			{
				bold = SpreadsheetEnumUtil.ParseBoolean(boldString);
			}

			if (countString != null && countString.Length > 0)
			{
				count = int.Parse(countString);
			}

			if (hasCalculatedString != null && hasCalculatedString.Length > 0)
			{
				hasCalculatedValue = SpreadsheetEnumUtil.ParseBoolean(hasCalculatedString);
			}

			if (italicString != null && italicString.Length > 0)
			{
				italic = SpreadsheetEnumUtil.ParseBoolean(italicString);
			}

			if (formatIndexString != null && formatIndexString.Length > 0)
			{
				formatIndex = int.Parse(formatIndexString);
			}

			if (strikethroughString != null && strikethroughString.Length > 0)
			{
				strikethrough = SpreadsheetEnumUtil.ParseBoolean(strikethroughString);
			}

			if (isUnusedItemString != null && isUnusedItemString.Length > 0)
			{
				isUnusedItem = SpreadsheetEnumUtil.ParseBoolean(isUnusedItemString);
			}

			if (underlineString != null && underlineString.Length > 0)
			{
				underline = SpreadsheetEnumUtil.ParseBoolean(underlineString);
			}

			// Scans children until the closing e tag, or stops at once if the element is
			// self-closing. Only an x child is looked at. If several x children appear, the last
			// one's v wins.
			while (true)
			{
				// There is no else here, so the end-tag check below also runs on the same node
				// before Read advances.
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
        public ErrorValue Clone()
        {
            // Every field is a value type or a string, so this field-by-field copy is enough for a
            // full copy.
            ErrorValue value = new ErrorValue();

            value.bold = bold;
            value.backgroundColor = backgroundColor;
            value.caption = caption;
            value.count = count;
            value.hasCalculatedValue = hasCalculatedValue;
            value.foregroundColor = foregroundColor;
            value.italic = italic;
            value.formatIndex = formatIndex;
            value.strikethrough = strikethrough;
            value.isUnusedItem = isUnusedItem;
            value.underline = underline;
            value.val = val;
            value.index = index;

            return value;
        }

        /// <summary>
        /// Routes the abstract copy through the typed Clone.
        /// </summary>
        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

		/// <summary>
		/// Returns a Sting that represents the current ErrorValue.
		/// </summary>
		public override String ToString()
		{
			string attributes = "";

			if (val != null)
			{
				attributes += " v=\"" + Util.EncodeEscapeCharacters(val) + "\"";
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

			if (formatIndex > -1)
			{
				attributes += " in=\"" + formatIndex.ToString() + "\"";
			}

			if (backgroundColor != null)
			{
				attributes += " bc=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
			}

			if (foregroundColor != null)
			{
				attributes += " fc=\"" + Util.EncodeEscapeCharacters(foregroundColor) + "\"";
			}

			if (italic)
			{
				attributes += " i=\"1\"";
			}

			if (underline)
			{
				attributes += " un=\"1\"";
			}

			if (strikethrough)
			{
				attributes += " st=\"1\"";
			}

			if (bold)
			{
				attributes += " b=\"1\"";
			}

			string xmlString = "<e" + attributes + ">";

			// Any index other than Int32.MinValue produces an x child, negative ones included.
			if (index > Int32.MinValue)
			{
				xmlString += "<x v=\"" + index.ToString() + "\"/>";
			}

			xmlString += "</e>";
			return xmlString;
		}

		/// <summary>
		/// Indicates the formatting to be bolded.
		/// </summary>
		public bool Bold
		{
			get { return bold; }
			set { this.bold = value; }
		}

		/// <summary>
		/// The background color for the item value.
		/// </summary>
		public string BackgroundColor
		{
			get { return backgroundColor; }
			set { this.backgroundColor = value; }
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
		/// The forground color for the item value.
		/// </summary>
		public string ForegroundColor
		{
			get { return foregroundColor; }
			set { this.foregroundColor = value; }
		}

		/// <summary>
		/// Indicates the formatting to be italicized.
		/// </summary>
		public bool Italic
		{
			get { return italic; }
			set { this.italic = value; }
		}

		/// <summary>
		/// Saves the cell formatting applied to the cell.
		/// </summary>
		public int FormatIndex
		{
			get { return formatIndex; }
			set { this.formatIndex = value; }
		}

		/// <summary>
		/// Indicates the formatting to be stricken through.
		/// </summary>
		public bool Strikethrough
		{
			get { return strikethrough; }
			set { this.strikethrough = value; }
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
		/// Indicates the formatting to be underlined.
		/// </summary>
		public bool Underline
		{
			get { return underline; }
			set { this.underline = value; }
		}

		/// <summary>
		/// The text of the Error value.
		/// </summary>
		public string Value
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
