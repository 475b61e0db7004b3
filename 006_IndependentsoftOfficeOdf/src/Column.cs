using System.Xml;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents column specification in a spreadsheet document.
	/// </summary>
	public class Column
	{
		private int numberOfRepeatedColumns;
		private string style;
		private string defaultCellStyle;
		private Visibility visibility;

		/// <summary> 
		/// Creates an empty Column.
		/// </summary>
		public Column()
		{
		}

		internal Column(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "table-column";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

			// The repeat count is parsed only when present; otherwise it stays 0, which ToString
			// skips.
			string numberOfRepeatedColumnsString = reader.XmlReader.GetAttribute("number-columns-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			defaultCellStyle = reader.XmlReader.GetAttribute("default-cell-style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string visibilityString = reader.XmlReader.GetAttribute("visibility", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			if (visibilityString != null && visibilityString.Length > 0)
			{
				visibility = EnumUtil.ParseVisibility(visibilityString);
			}

			if (numberOfRepeatedColumnsString != null && numberOfRepeatedColumnsString.Length > 0)
			{
				numberOfRepeatedColumns = Util.ParseInteger(numberOfRepeatedColumnsString);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Create a copy of the Column.
		/// </summary>
		/// <returns>A copy of the Column.</returns>
		public Column Clone()
		{
			return new Column{defaultCellStyle = defaultCellStyle, numberOfRepeatedColumns = numberOfRepeatedColumns, style = style, visibility = visibility};
		}

		public override string ToString()
		{
			string attributeString = "";

			// Zero or negative counts are not written, so a count of 1 is written only if set
			// explicitly.
			if (numberOfRepeatedColumns > 0)
			{
				attributeString = attributeString + " table:number-columns-repeated=\"" + numberOfRepeatedColumns.ToString() + "\"";
			}

			if (style != null)
			{
				attributeString = attributeString + " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (defaultCellStyle != null)
			{
				attributeString = attributeString + " table:default-cell-style-name=\"" + Util.EncodeEscapeCharacters(defaultCellStyle) + "\"";
			}

			// Visibility NotSet means unset and is left out.
			if (visibility != Visibility.NotSet)
			{
				attributeString = attributeString + " table:visibility=\"" + EnumUtil.ParseVisibility(visibility) + "\"";
			}

			// The column is always written self-closing; it has no child content.
			return "<table:table-column" + attributeString + " />";
		}

		/// <summary> 
		/// Gets or sets table column style name.
		/// </summary>
		public string Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		/// <summary> 
		/// Gets or sets default cell style name.
		/// </summary>
		public string DefaultCellStyle
		{
			get
			{
				return defaultCellStyle;
			}
			set
			{
				defaultCellStyle = value;
			}
		}

		/// <summary> 
		/// Gets or sets column visibility.
		/// </summary>
		public Visibility Visibility
		{
			get
			{
				return visibility;
			}
			set
			{
				visibility = value;
			}
		}

		/// <summary> 
		/// Gets or sets number of repeated columns.
		/// </summary>
		public int NumberOfRepeatedColumns
		{
			get
			{
				return numberOfRepeatedColumns;
			}
			set
			{
				numberOfRepeatedColumns = value;
			}
		}
	}
}
