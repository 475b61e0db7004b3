using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	/// <summary>
	/// Represents a table's calculated column formula.
 	/// </summary>
	public class CalculatedColumnFormula
	{
		private bool array;
		private string formula;

		/// <summary>
		/// Constructs the CalculatedColumnFormula.
 		/// </summary>
		public CalculatedColumnFormula()
		{
		}
		
		/// <summary>
		/// Reads the element the reader is positioned on; the array attribute must be read before
		/// the content is consumed, because reading the content moves the reader off the start tag.
		/// </summary>
		internal CalculatedColumnFormula(SpreadsheetXmlReader reader)
		{
			string attributeArray = reader.XmlReader.GetAttribute("array");
				
			if(attributeArray != null && attributeArray.Length > 0)
			{
				array = ParserUtils.GetBoolean(attributeArray);
			}
				
			formula = reader.ReadElementContentAsString();

			// Advances until the reader sits on this element's end tag (or on it as an empty
			// element), so the caller resumes after calculatedColumnFormula rather than inside it.
			while(!(reader.XmlReader.LocalName == "calculatedColumnFormula" && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the CalculatedColumnFormula.
 		/// </summary>
		/// <returns>A copy of the CalculatedColumnFormula.</returns>
		public CalculatedColumnFormula Clone()
		{
			return new CalculatedColumnFormula{ array = array, formula = formula};
		}

		public override string ToString()
		{
			string attributes = "";
				
			// The array attribute is written only when true; false is left to the default by
			// omission.
			if(array)
			{
				attributes += " array=\"1\"";
			}
				
			string result = "<x:calculatedColumnFormula" + attributes + ">";
				
			// A null formula still produces an empty element rather than omitting it.
			if(formula != null)
			{
				result += Namespace.EncodeSpecialCharacters(formula);
			}
				
			result += "</x:calculatedColumnFormula>";
				
			return result;
		}

		/// <summary>
		/// Gets or sets whether the calculated column formula is an array formula.
 		/// </summary>
		public bool IsArray
		{
			get{return array;}
			set{array = value;}
		}

		/// <summary>
		/// Gets or sets the formula used to compute the calculated column values for a given row.
 		/// </summary>
		public string Formula
		{
			get{return formula;}
			set{formula = value;}
		}
	}
}
