/*
 * Keeps one lazily created, process-wide instance whose Workbook and Worksheet fields any
 * GetInstance caller can read or set.
 */
namespace Independentsoft.Office.Spreadsheet
{
	class WorkbookReaderContext
	{
		static WorkbookReaderContext instance;
		internal Workbook Workbook;
		internal Worksheet Worksheet;

		WorkbookReaderContext() { }

		internal static WorkbookReaderContext GetInstance()
		{
			if (instance == null)
			{
				instance = new WorkbookReaderContext();
			}

			return instance;
		}
	}
}
