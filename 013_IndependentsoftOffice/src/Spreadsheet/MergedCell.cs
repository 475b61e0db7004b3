/*
 * Holds one merged-cell range reference and writes it as a mergeCell element.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class MergedCell
	{
		private string reference;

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

		public MergedCell()
		{
		}

		public MergedCell(string reference)
		{
			this.reference = reference;
		}

		public MergedCell Clone()
		{
			return new MergedCell
			{
				reference = reference
			};
		}

		/// <summary>
		/// The ref attribute is left out when the reference is null and is written without XML
		/// encoding.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (reference != null)
			{
				text = text + " ref=\"" + reference + "\"";
			}
			return "<mergeCell" + text + " />";
		}
	}
}
