using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Xls
{
	/// <summary>
	/// Workbook-level state used when decoding cell formulas: the defined name texts
	/// (index order matches ptgName) and the EXTERNSHEET table mapping an
	/// externsheet (ixti) index to a sheet range (SUPBOOK index + first/last sheet).
	/// </summary>
	internal sealed class DecodeContext
	{
		/// <summary>
		/// Defined-name texts in definition order.
		/// </summary>
		public List<string> DefinedNames = new List<string>();

		/// <summary>
		/// Sheet names in workbook order.
		/// </summary>
		public List<string> SheetNames = new List<string>();

		/// <summary>
		/// EXTERNSHEET entries: SUPBOOK index and first/last sheet.
		/// </summary>
		public List<int> XtiSupBook = new List<int>();
		/// <summary>
		/// XtiSupBook, XtiFirst and XtiLast are parallel lists indexed by ixti and must stay the
		/// same length.
		/// </summary>
		public List<int> XtiFirst = new List<int>();
		public List<int> XtiLast = new List<int>();

		/// <summary>
		/// SUPBOOK record info: whether this book is the self-reference ("internal"), and
		/// its name table for external books.
		/// </summary>
		public List<bool> SupBookInternal = new List<bool>();
		/// <summary>
		/// Parallel to SupBookInternal and indexed by the SUPBOOK index stored in XtiSupBook.
		/// </summary>
		public List<List<string>> SupBookNames = new List<List<string>>();
	}
}
