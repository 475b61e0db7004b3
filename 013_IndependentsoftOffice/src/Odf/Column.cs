/*
 * Holds the attributes of an ODF table:table-column element. Read fills them from a reader
 * positioned on that element, the properties edit them, and ToString writes them back as a
 * self-closing element. Read takes the style, default cell style, visibility and repeat count from
 * the table namespace, then moves the reader to the column's end tag. Clone copies all four fields
 * into a new instance.
 */
namespace Independentsoft.Office.Odf
{
	public class Column
	{
		private int numberOfRepeatedColumns;
		private string style;
		private string defaultCellStyle;
		/// <summary>
		/// None means no visibility attribute; ToString then leaves it out.
		/// </summary>
		private Visibility visibility = Visibility.None;

		public Column()
		{
		}

		internal Column(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		private void Read(XmlReaderWrapper reader)
		{
			style = reader.Reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			defaultCellStyle = reader.Reader.GetAttribute("default-cell-style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			string visibilityAttribute;
			// A missing or empty attribute leaves visibility at None.
			if ((visibilityAttribute = reader.Reader.GetAttribute("visibility", "urn:oasis:names:tc:opendocument:xmlns:table:1.0")) != null && visibilityAttribute.Length > 0)
			{
				visibility = EnumUtil.ParseVisibility(visibilityAttribute);
			}

			string repeatedAttribute;
			if ((repeatedAttribute = reader.Reader.GetAttribute("number-columns-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0")) != null && repeatedAttribute.Length > 0)
			{
				numberOfRepeatedColumns = Util.ParseInt(repeatedAttribute);
			}

			// An empty element exits at once; otherwise the reader stops on the end tag, so the
			// caller resumes after this column.
			while (!(reader.Reader.LocalName == "table-column" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
			{
				reader.Reader.Read();
			}
		}

		public Column Clone()
		{
			return new Column
			{
				defaultCellStyle = defaultCellStyle,
				numberOfRepeatedColumns = numberOfRepeatedColumns,
				style = style,
				visibility = visibility
			};
		}

		public override string ToString()
		{
			string text = "";
			// Zero (the default) or negative omits the attribute; 3 adds
			// table:number-columns-repeated="3".
			if (numberOfRepeatedColumns > 0)
			{
				text = text + " table:number-columns-repeated=\"" + numberOfRepeatedColumns.ToString() + "\"";
			}

			if (style != null)
			{
				// Escaped because the value goes inside a double-quoted attribute.
				text = text + " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (defaultCellStyle != null)
			{
				text = text + " table:default-cell-style-name=\"" + Util.EncodeEscapeCharacters(defaultCellStyle) + "\"";
			}

			if (visibility != Visibility.None)
			{
				text = text + " table:visibility=\"" + EnumUtil.VisibilityToString(visibility) + "\"";
			}

			return "<table:table-column" + text + "/>";
		}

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
