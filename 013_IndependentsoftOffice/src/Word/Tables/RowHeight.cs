/*
 * Holds a table row's height and height rule and writes them as a w:trHeight element, where a
 * value of -1 and HeightRule.None mean unset and leave the matching attribute out.
 */
namespace Independentsoft.Office.Word.Tables
{
	public class RowHeight
	{
		private HeightRule rule = HeightRule.None;
		private int value = -1;

		public RowHeight()
		{
		}

		public RowHeight(HeightRule rule, int value)
		{
			this.rule = rule;
			this.value = value;
		}

		public RowHeight Clone()
		{
			RowHeight rowHeight = new RowHeight();
			rowHeight.value = value;
			rowHeight.rule = rule;
			return rowHeight;
		}

		public override string ToString()
		{
			string value = "";

			// With Value 400 and no rule the result is <w:trHeight w:val="400" />, and with
			// neither set it is <w:trHeight />.
			if (this.value > -1)
			{
				value = value + " w:val=\"" + this.value.ToString() + "\"";
			}

			if (rule != HeightRule.None)
			{
				value = value + " w:hRule=\"" + global::WordEnumConverter.HeightRuleToString(rule) + "\"";
			}

			return "<w:trHeight" + value + " />";
		}

		public HeightRule HeightRule
		{
			get { return rule;}
			set{ rule = value;}
		}

		public int Value
		{
			get { return value;}
			set{ this.value = value;}
		}
	}
}
