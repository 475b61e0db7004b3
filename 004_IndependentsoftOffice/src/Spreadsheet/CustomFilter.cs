/*
 * Holds one comparison of a custom filter, an operator and a value, and writes it as an empty
 * customFilter element; CustomFilters fills and serialises these.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class CustomFilter
	{
        private FilterOperator filterOperator = FilterOperator.None;
        private string val;

		public CustomFilter()
		{
		}

		public CustomFilter Clone()
		{
			CustomFilter copy = new CustomFilter();
			copy.filterOperator = this.filterOperator;
			copy.val = this.val;

			return copy;
		}

		public override string ToString()
		{
			string text = "";

			// None leaves out the operator attribute. A null value leaves out val, while an empty
			// string is written as val="".
			if(filterOperator != FilterOperator.None)
				text += " operator=\"" + SpreadsheetEnumUtil.ParseFilterOperator(filterOperator) + "\"";

			if(val != null)
				text += " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";

			return "<customFilter" + text + "/>";
		}

        public FilterOperator FilterOperator
        {
            get { return filterOperator; }
            set { filterOperator = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }
	}
}
