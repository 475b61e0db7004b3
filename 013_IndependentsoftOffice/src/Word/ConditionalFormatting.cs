/*
 * Holds the twelve conditional-formatting flags of a table-style cell, row or paragraph, and
 * converts them to and from a twelve-character string of '0' and '1'. The string constructor and
 * ToString use the same position for each flag, so a parsed value writes back unchanged. ToOpenXml
 * writes that string as w:val followed by one named attribute per flag.
 */
using System.Xml.XPath;

namespace Independentsoft.Office.Word
{
	public class ConditionalFormatting
	{
		/// <summary>
		/// Field order matches string positions 0 to 11, from first row at position 0 to
		/// bottom-left corner at position 11.
		/// </summary>
		private bool isFirstRow;
		private bool isLastRow;
		private bool isFirstColumn;
		private bool isLastColumn;
		private bool isBand1Vertical;
		private bool isBand2Vertical;
		private bool isBand1Horizontal;
		private bool isBand2Horizontal;
		private bool isTopRightCornerCell;
		private bool isTopLeftCornerCell;
		private bool isBottomRightCornerCell;
		private bool isBottomLeftCornerCell;

		public ConditionalFormatting()
		{

		}

		/// <summary>
		/// Null input, or a string of any length other than twelve, leaves every flag false without
		/// an error.
		/// </summary>
		public ConditionalFormatting(string formatting)
		{
			if (formatting != null)
			{
				int count = formatting.Length;
				if (count == 12)
				{
					// Only the character '1' sets a flag. '0' and any other character leave it
					// false.
					if (formatting[0] == '1')
					{
						isFirstRow = true;
					}

					if (formatting[1] == '1')
					{
						isLastRow = true;
					}

					if (formatting[2] == '1')
					{
						isFirstColumn = true;
					}

					if (formatting[3] == '1')
					{
						isLastColumn = true;
					}

					if (formatting[4] == '1')
					{
						isBand1Vertical = true;
					}

					if (formatting[5] == '1')
					{
						isBand2Vertical = true;
					}

					if (formatting[6] == '1')
					{
						isBand1Horizontal = true;
					}

					if (formatting[7] == '1')
					{
						isBand2Horizontal = true;
					}

					if (formatting[8] == '1')
					{
						isTopRightCornerCell = true;
					}

					if (formatting[9] == '1')
					{
						isTopLeftCornerCell = true;
					}

					if (formatting[10] == '1')
					{
						isBottomRightCornerCell = true;
					}

					if (formatting[11] == '1')
					{
						isBottomLeftCornerCell = true;
					}
				}
			}
		}

		public ConditionalFormatting Clone()
		{
			ConditionalFormatting copy = new ConditionalFormatting();
			copy.isBand1Horizontal = this.isBand1Horizontal;
			copy.isBand1Vertical = this.isBand1Vertical;
			copy.isBand2Horizontal = this.isBand2Horizontal;
			copy.isBand2Vertical = this.isBand2Vertical;
			copy.isBottomLeftCornerCell = this.isBottomLeftCornerCell;
			copy.isBottomRightCornerCell = this.isBottomRightCornerCell;
			copy.isFirstColumn = this.isFirstColumn;
			copy.isFirstRow = this.isFirstRow;
			copy.isLastColumn = this.isLastColumn;
			copy.isLastRow = this.isLastRow;
			copy.isTopLeftCornerCell = this.isTopLeftCornerCell;
			copy.isTopRightCornerCell = this.isTopRightCornerCell;
			
			return copy;
		}

		public override string ToString()
		{
			// Builds the twelve-character string in field order. For example, first row plus odd
			// horizontal band gives "100000100000".
			string str = "";

			if (isFirstRow == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isLastRow == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isFirstColumn == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isLastColumn == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBand1Vertical == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBand2Vertical == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBand1Horizontal == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBand2Horizontal == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isTopRightCornerCell == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isTopLeftCornerCell == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBottomRightCornerCell == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			if (isBottomLeftCornerCell == true)
			{
				str = str + "1";
			}
			else
			{
				str = str + "0";
			}

			return str;
		}

		/// <summary>
		/// The whole w:cnfStyle element, as paragraph and row properties write it.
		/// </summary>
		internal string ToXml()
		{
			return "<w:cnfStyle" + ToOpenXml() + "/>";
		}

		internal string ToOpenXml()
		{
			// The combined twelve-character value comes first, then each flag again as its own
			// attribute with "1" or "0".
			string str = " w:val=\"" + ToString() + "\"";

			str = str + " w:firstRow=\"" + ((isFirstRow == true) ? "1" : "0") + "\"";
			str = str + " w:lastRow=\"" + ((isLastRow == true) ? "1" : "0") + "\"";
			str = str + " w:firstColumn=\"" + ((isFirstColumn == true) ? "1" : "0") + "\"";
			str = str + " w:lastColumn=\"" + ((isLastColumn == true) ? "1" : "0") + "\"";
			str = str + " w:oddVBand=\"" + ((isBand1Vertical == true) ? "1" : "0") + "\"";
			str = str + " w:evenVBand=\"" + ((isBand2Vertical == true) ? "1" : "0") + "\"";
			str = str + " w:oddHBand=\"" + ((isBand1Horizontal == true) ? "1" : "0") + "\"";
			str = str + " w:evenHBand=\"" + ((isBand2Horizontal == true) ? "1" : "0") + "\"";
			// The corner attributes go top-left, top-right, bottom-left, bottom-right, while the
			// val string holds top-right at position 8 before top-left at position 9. Both map to
			// the same fields.
			str = str + " w:firstRowFirstColumn=\"" + ((isTopLeftCornerCell == true) ? "1" : "0") + "\"";
			str = str + " w:firstRowLastColumn=\"" + ((isTopRightCornerCell == true) ? "1" : "0") + "\"";
			str = str + " w:lastRowFirstColumn=\"" + ((isBottomLeftCornerCell == true) ? "1" : "0") + "\"";
			str = str + " w:lastRowLastColumn=\"" + ((isBottomRightCornerCell == true) ? "1" : "0") + "\"";

			return "<w:cnfStyle" + str + "/>";
		}

		/// <summary>
		/// Each setter changes one character of ToString's output and the matching attribute in
		/// ToOpenXml; no other flag is affected.
		/// </summary>
		public bool IsFirstRow
		{
			get
			{
				return isFirstRow;
			}
			set
			{
				isFirstRow = value;
			}
		}

		public bool IsLastRow
		{
			get
			{
				return isLastRow;
			}
			set
			{
				isLastRow = value;
			}
		}

		public bool IsFirstColumn
		{
			get
			{
				return isFirstColumn;
			}
			set
			{
				isFirstColumn = value;
			}
		}

		public bool IsLastColumn
		{
			get
			{
				return isLastColumn;
			}
			set
			{
				isLastColumn = value;
			}
		}

		public bool IsBand1Vertical
		{
			get
			{
				return isBand1Vertical;
			}
			set
			{
				isBand1Vertical = value;
			}
		}

		public bool IsBand2Vertical
		{
			get
			{
				return isBand2Vertical;
			}
			set
			{
				isBand2Vertical = value;
			}
		}

		public bool IsBand1Horizontal
		{
			get
			{
				return isBand1Horizontal;
			}
			set
			{
				isBand1Horizontal = value;
			}
		}

		public bool IsBand2Horizontal
		{
			get
			{
				return isBand2Horizontal;
			}
			set
			{
				isBand2Horizontal = value;
			}
		}

		public bool IsTopRightCornerCell
		{
			get
			{
				return isTopRightCornerCell;
			}
			set
			{
				isTopRightCornerCell = value;
			}
		}

		public bool IsTopLeftCornerCell
		{
			get
			{
				return isTopLeftCornerCell;
			}
			set
			{
				isTopLeftCornerCell = value;
			}
		}

		public bool IsBottomRightCornerCell
		{
			get
			{
				return isBottomRightCornerCell;
			}
			set
			{
				isBottomRightCornerCell = value;
			}
		}

		public bool IsBottomLeftCornerCell
		{
			get
			{
				return isBottomLeftCornerCell;
			}
			set
			{
				isBottomLeftCornerCell = value;
			}
		}
	}
}
