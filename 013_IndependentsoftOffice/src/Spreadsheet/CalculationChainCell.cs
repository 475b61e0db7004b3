/*
 * Holds the attributes of one calculation-chain entry and writes it as a "c" element. The order is
 * r, a, i, l, s, t. Flags are written as "1" only when true, and the sheet id only when it is zero
 * or more.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class CalculationChainCell
	{
		private bool isArrayFormula;

		/// <summary>
		/// -1 means no sheet id and keeps the "i" attribute out of the output. For example, SheetID
		/// 2 with reference "A1" and no flags gives &lt;c r="A1" i="2" /&gt;.
		/// </summary>
		private int sheetId = -1;

		private bool newDependencyLevel;

		private string reference;

		private bool isOnChildChain;

		private bool startNewThread;

		public bool IsArrayFormula
		{
			get
			{
				return isArrayFormula;
			}
			set
			{
				isArrayFormula = value;
			}
		}

		public int SheetID
		{
			get
			{
				return sheetId;
			}
			set
			{
				sheetId = value;
			}
		}

		public bool NewDependencyLevel
		{
			get
			{
				return newDependencyLevel;
			}
			set
			{
				newDependencyLevel = value;
			}
		}

		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		public bool IsOnChildChain
		{
			get
			{
				return isOnChildChain;
			}
			set
			{
				isOnChildChain = value;
			}
		}

		public bool StartNewThread
		{
			get
			{
				return startNewThread;
			}
			set
			{
				startNewThread = value;
			}
		}

		public CalculationChainCell()
		{
		}

		/// <summary>
		/// A member-wise copy is enough here, because every field is a value type or an immutable
		/// string.
		/// </summary>
		public CalculationChainCell Clone()
		{
			return new CalculationChainCell
			{
				isArrayFormula = isArrayFormula,
				sheetId = sheetId,
				newDependencyLevel = newDependencyLevel,
				reference = reference,
				isOnChildChain = isOnChildChain,
				startNewThread = startNewThread
			};
		}

		public override string ToString()
		{
			string text = "";
			if (reference != null)
			{
				// The reference is written exactly as stored.
				text = text + " r=\"" + reference + "\"";
			}
			if (isArrayFormula)
			{
				text += " a=\"1\"";
			}
			if (sheetId > -1)
			{
				text = text + " i=\"" + sheetId + "\"";
			}
			if (newDependencyLevel)
			{
				text += " l=\"1\"";
			}
			if (isOnChildChain)
			{
				text += " s=\"1\"";
			}
			if (startNewThread)
			{
				text += " t=\"1\"";
			}
			return "<c" + text + " />";
		}
	}
}
