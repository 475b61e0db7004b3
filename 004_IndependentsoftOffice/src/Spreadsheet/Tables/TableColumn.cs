/*
 * Holds one tableColumn of a table: its attributes, its optional calculated and totals row
 * formulas, and its XML column properties. Parse is called by Table with the shared reader on a
 * tableColumn start tag. It reads the attributes, then the children, and stops on the column's own
 * end so Table's loop can go on. Clone deep-copies the object, and ToString writes the set
 * attributes and then the children. The field insertRowFormatID is read from and written to the
 * dataDxfId attribute.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	public class TableColumn
	{
		private string dataCellStyle;
		/// <summary>
		/// -1 marks an unset value for each long field here; ToString writes a long only when it is
		/// above -1.
		/// </summary>
		private long insertRowFormatID = -1;
		private string headerRowCellStyle;
		private long headerRowCellFormatID = -1;
		private long id = -1;
		private string name;
		private long queryTableFieldID = -1;
		private string totalsRowCellStyle;
		private long totalsRowFormatID = -1;
		private TotalsRowFunction totalsRowFunction = TotalsRowFunction.None;
		private string totalsRowLabel;
		private string uniqueName;
		private CalculatedColumnFormula calculatedColumnFormula;
		private TotalsRowFormula totalsRowFormula;
		/// <summary>
		/// Never null: created here, replaced by Parse, and cloned by Clone. ToString therefore
		/// checks the output with IsEmpty rather than checking for null.
		/// </summary>
		private XmlColumnProperties xmlColumnProperties = new XmlColumnProperties();

		public string DataCellStyle
		{
			get { return dataCellStyle; }
			set { dataCellStyle = value; }
		}

		public long InsertRowFormatID
		{
			get { return insertRowFormatID; }
			set { insertRowFormatID = value; }
		}

		public string HeaderRowCellStyle
		{
			get { return headerRowCellStyle; }
			set { headerRowCellStyle = value; }
		}

		public long HeaderRowCellFormatID
		{
			get { return headerRowCellFormatID; }
			set { headerRowCellFormatID = value; }
		}

		public long ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public long QueryTableFieldID
		{
			get { return queryTableFieldID; }
			set { queryTableFieldID = value; }
		}

		public string TotalsRowCellStyle
		{
			get { return totalsRowCellStyle; }
			set { totalsRowCellStyle = value; }
		}

		public long TotalsRowFormatID
		{
			get { return totalsRowFormatID; }
			set { totalsRowFormatID = value; }
		}

		public TotalsRowFunction TotalsRowFunction
		{
			get { return totalsRowFunction; }
			set { totalsRowFunction = value; }
		}

		public string TotalsRowLabel
		{
			get { return totalsRowLabel; }
			set { totalsRowLabel = value; }
		}

		public string UniqueName
		{
			get { return uniqueName; }
			set { uniqueName = value; }
		}

		public CalculatedColumnFormula CalculatedColumnFormula
		{
			get { return calculatedColumnFormula; }
			set { calculatedColumnFormula = value; }
		}

		public TotalsRowFormula TotalsRowFormula
		{
			get { return totalsRowFormula; }
			set { totalsRowFormula = value; }
		}

		/// <summary>
		/// No setter. Callers edit the instance in place, though Parse may replace it with a parsed
		/// one.
		/// </summary>
		public XmlColumnProperties XmlColumnProperties
		{
			get { return xmlColumnProperties; }
		}

		public TableColumn()
		{
		}

		/// <summary>
		/// Sets only the id and name; every other attribute keeps its unset default.
		/// </summary>
		public TableColumn(long id, string name)
		{
			this.id = id;
			this.name = name;
		}

		internal TableColumn(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// All attributes are read first, while the reader is still on the tableColumn start tag,
		/// because the loop below moves it into the children.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string rootName = "tableColumn";

			dataCellStyle = reader.XmlReader.GetAttribute("dataCellStyle");
			headerRowCellStyle = reader.XmlReader.GetAttribute("headerRowCellStyle");
			name = reader.XmlReader.GetAttribute("name");
			totalsRowCellStyle = reader.XmlReader.GetAttribute("totalsRowCellStyle");
			totalsRowLabel = reader.XmlReader.GetAttribute("totalsRowLabel");
			uniqueName = reader.XmlReader.GetAttribute("uniqueName");

			string insertrowformatidString = reader.XmlReader.GetAttribute("dataDxfId");
			string headerrowcellformatidString = reader.XmlReader.GetAttribute("headerRowDxfId");
			string idString = reader.XmlReader.GetAttribute("id");
			string queryTableFieldIdString = reader.XmlReader.GetAttribute("queryTableFieldId");
			string totalsrowformatidString = reader.XmlReader.GetAttribute("totalsRowDxfId");
			string totalsrowfunctionString = reader.XmlReader.GetAttribute("totalsRowFunction");

			if (insertrowformatidString != null && insertrowformatidString.Length > 0)
			{
				insertRowFormatID = long.Parse(insertrowformatidString);
			}

			if (headerrowcellformatidString != null && headerrowcellformatidString.Length > 0)
			{
				headerRowCellFormatID = long.Parse(headerrowcellformatidString);
			}

			if (idString != null && idString.Length > 0)
			{
				id = long.Parse(idString);
			}

			if (queryTableFieldIdString != null && queryTableFieldIdString.Length > 0)
			{
				queryTableFieldID = long.Parse(queryTableFieldIdString);
			}

			if (totalsrowformatidString != null && totalsrowformatidString.Length > 0)
			{
				totalsRowFormatID = long.Parse(totalsrowformatidString);
			}

			if (totalsrowfunctionString != null && totalsrowfunctionString.Length > 0)
			{
				totalsRowFunction = SpreadsheetEnumUtil.ParseTotalsRowFunction(totalsrowfunctionString);
			}

			// The exit check comes before each Read. An empty <tableColumn/> therefore ends the
			// loop without reading past it, and a full element ends on its end tag, leaving the
			// reader where Table's column loop expects it.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "calculatedColumnFormula" && reader.XmlReader.NamespaceURI == Util.S)
				{
					calculatedColumnFormula = new CalculatedColumnFormula(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "totalsRowFormula" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// The array flag of totalsRowFormula is read before its text.
					totalsRowFormula = new TotalsRowFormula();

					string arrayString = reader.XmlReader.GetAttribute("array");

					if (arrayString != null && arrayString.Length > 0)
					{
						totalsRowFormula.IsArray = SpreadsheetEnumUtil.ParseBoolean(arrayString);
					}

					// The formula text is taken through the reader's ReadString after the array
					// attribute has been read from the start tag.
					totalsRowFormula.Formula = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "xmlColumnPr" && reader.XmlReader.NamespaceURI == Util.S)
				{
					xmlColumnProperties = new XmlColumnProperties(reader);
				}

				// Matches only this column's own tag name in the spreadsheet namespace, so a child
				// that is empty or ends does not stop the loop.
				if (reader.XmlReader.LocalName == rootName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Formula objects are cloned only when present, while xmlColumnProperties is always cloned
		/// because it is never null.
		/// </summary>
		public TableColumn Clone()
		{
			TableColumn clone = new TableColumn();
			clone.dataCellStyle = dataCellStyle;
			clone.insertRowFormatID = insertRowFormatID;
			clone.headerRowCellStyle = headerRowCellStyle;
			clone.headerRowCellFormatID = headerRowCellFormatID;
			clone.id = id;
			clone.name = name;
			clone.queryTableFieldID = queryTableFieldID;
			clone.totalsRowCellStyle = totalsRowCellStyle;
			clone.totalsRowFormatID = totalsRowFormatID;
			clone.totalsRowFunction = totalsRowFunction;
			clone.totalsRowLabel = totalsRowLabel;
			clone.uniqueName = uniqueName;

			if (calculatedColumnFormula != null)
			{
				clone.calculatedColumnFormula = calculatedColumnFormula.Clone();
			}

			if (totalsRowFormula != null)
			{
				clone.totalsRowFormula = totalsRowFormula.Clone();
			}

			clone.xmlColumnProperties = xmlColumnProperties.Clone();

			return clone;
		}

		/// <summary>
		/// Writes attributes in a fixed order, each only when set, then the calculated formula, the
		/// totals formula and the XML column properties, in that order.
		/// </summary>
		public override string ToString()
		{
			string extraAttributes = "";

			if (id > -1)
			{
				extraAttributes += " id=\"" + id.ToString() + "\"";
			}

			if (uniqueName != null)
			{
				extraAttributes += " uniqueName=\"" + Util.EncodeEscapeCharacters(uniqueName) + "\"";
			}

			if (name != null)
			{
				extraAttributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (totalsRowFunction != TotalsRowFunction.None)
			{
				extraAttributes += " totalsRowFunction=\"" + SpreadsheetEnumUtil.ParseTotalsRowFunction(totalsRowFunction) + "\"";
			}

			if (totalsRowLabel != null)
			{
				extraAttributes += " totalsRowLabel=\"" + Util.EncodeEscapeCharacters(totalsRowLabel) + "\"";
			}

			if (queryTableFieldID > -1)
			{
				extraAttributes += " queryTableFieldId=\"" + queryTableFieldID.ToString() + "\"";
			}

			if (headerRowCellFormatID > -1)
			{
				extraAttributes += " headerRowDxfId=\"" + headerRowCellFormatID.ToString() + "\"";
			}

			// The value held in insertRowFormatID is written as dataDxfId, mirroring Parse.
			if (insertRowFormatID > -1)
			{
				extraAttributes += " dataDxfId=\"" + insertRowFormatID.ToString() + "\"";
			}

			if (totalsRowFormatID > -1)
			{
				extraAttributes += " totalsRowDxfId=\"" + totalsRowFormatID.ToString() + "\"";
			}

			if (headerRowCellStyle != null)
			{
				extraAttributes += " headerRowCellStyle=\"" + Util.EncodeEscapeCharacters(headerRowCellStyle) + "\"";
			}

			if (dataCellStyle != null)
			{
				extraAttributes += " dataCellStyle=\"" + Util.EncodeEscapeCharacters(dataCellStyle) + "\"";
			}

			if (totalsRowCellStyle != null)
			{
				extraAttributes += " totalsRowCellStyle=\"" + Util.EncodeEscapeCharacters(totalsRowCellStyle) + "\"";
			}

			string xml = "<tableColumn" + extraAttributes + ">";

			if (calculatedColumnFormula != null)
			{
				xml += calculatedColumnFormula.ToString();
			}

			if (totalsRowFormula != null)
			{
				xml += totalsRowFormula.ToString();
			}

			string xmlColumnPropertiesString = xmlColumnProperties.ToString();

			// Leaves out xmlColumnPr when IsEmpty reports the text as empty, so default properties
			// add no element.
			if (!XmlColumnProperties.IsEmpty(xmlColumnPropertiesString))
			{
				xml += xmlColumnPropertiesString;
			}

			xml += "</tableColumn>";

			return xml;
		}
	}
}
