/*
 * Holds a worksheet's outline settings and writes them as an outlinePr element that contains only
 * the values that differ from the defaults.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class OutlineProperties
	{
		private bool applyStyles;

		/// <summary>
		/// ShowOutlineSymbols, SummaryBelow and SummaryRight default to true, and ApplyStyles
		/// defaults to false. ToString writes an attribute only when a value differs from its
		/// default.
		/// </summary>
		private bool showOutlineSymbols = true;

		private bool summaryBelow = true;

		private bool summaryRight = true;

		public bool ApplyStyles
		{
			get
			{
				return applyStyles;
			}
			set
			{
				applyStyles = value;
			}
		}

		public bool ShowOutlineSymbols
		{
			get
			{
				return showOutlineSymbols;
			}
			set
			{
				showOutlineSymbols = value;
			}
		}

		public bool SummaryBelow
		{
			get
			{
				return summaryBelow;
			}
			set
			{
				summaryBelow = value;
			}
		}

		public bool SummaryRight
		{
			get
			{
				return summaryRight;
			}
			set
			{
				summaryRight = value;
			}
		}

		public OutlineProperties()
		{
		}

		public OutlineProperties Clone()
		{
			return new OutlineProperties
			{
				applyStyles = applyStyles,
				showOutlineSymbols = showOutlineSymbols,
				summaryBelow = summaryBelow,
				summaryRight = summaryRight
			};
		}

		public override string ToString()
		{
			string text = "";
			if (applyStyles)
			{
				text += " applyStyles=\"1\"";
			}
			if (!showOutlineSymbols)
			{
				text += " showOutlineSymbols=\"0\"";
			}
			if (!summaryBelow)
			{
				text += " summaryBelow=\"0\"";
			}
			if (!summaryRight)
			{
				text += " summaryRight=\"0\"";
			}
			return "<outlinePr" + text + " />";
		}

		/// <summary>
		/// True only for the empty string. Null and any other text give false.
		/// </summary>
		internal static bool HasValue(string obj)
		{
			if (obj == "")
			{
				return true;
			}
			return false;
		}
	}
}
