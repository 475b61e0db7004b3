/*
 * Holds a table column's calculated formula text and its array flag, and reads and writes them as
 * a calculatedColumnFormula element in the namespace held in Util.S. TableColumn's parser builds
 * it through the internal reader constructor, and TableColumn.ToString appends the XML that
 * ToString returns.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	public class CalculatedColumnFormula
	{
		private bool isArray;
		private string formula;

		public bool IsArray
		{
			get { return isArray; }
			set { isArray = value; }
		}

		public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		public CalculatedColumnFormula()
		{
		}

		internal CalculatedColumnFormula(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The array attribute is read while the reader still sits on the start element, before the
		/// text is read. The loop then leaves the reader on the end element, or on the element
		/// itself when it is empty, so the calling TableColumn loop resumes from there.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string rootName = "calculatedColumnFormula";

			string arrayString = reader.XmlReader.GetAttribute("array");

			if (arrayString != null && arrayString.Length > 0)
			{
				isArray = SpreadsheetEnumUtil.ParseBoolean(arrayString);
			}

			formula = reader.ReadString();

			while (true)
			{
				if (reader.XmlReader.LocalName == rootName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public CalculatedColumnFormula Clone()
		{
			CalculatedColumnFormula clone = new CalculatedColumnFormula();
			clone.isArray = isArray;
			clone.formula = formula;
			return clone;
		}

		public override string ToString()
		{
			string extraAttributes = "";

			if (isArray)
			{
				extraAttributes += " array=\"1\"";
			}

			// The open and close tags are always written, so a null formula gives an empty
			// element.
			string xml = "<calculatedColumnFormula" + extraAttributes + ">";

			if (formula != null)
			{
				xml += Util.EncodeEscapeCharacters(formula);
			}

			xml += "</calculatedColumnFormula>";

			return xml;
		}
	}
}
