/*
 * Holds the text of a column's totals row formula and its array flag. TableColumn fills it while
 * parsing, and TableColumn.ToString embeds its output.
 */
using System.Xml.Serialization;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	/// <summary>
	/// The array flag and the Formula text are copied by Clone and written by ToString.
	/// </summary>
	public class TotalsRowFormula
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

		public TotalsRowFormula()
		{
		}

		public TotalsRowFormula Clone()
		{
			TotalsRowFormula clone = new TotalsRowFormula();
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

			// A null formula gives a self-closing element; otherwise the text is escaped inside
			// the element. array="1" appears only when IsArray is true.
			return formula != null ? "<totalsRowFormula" + extraAttributes + ">" + Util.EncodeEscapeCharacters(formula) + "</totalsRowFormula>" : "<totalsRowFormula" + extraAttributes + "/>";
		}
	}
}
