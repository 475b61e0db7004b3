/*
 * Table source kinds; QueryTable is the zero default and None is 3.
 */
namespace Independentsoft.Office.Spreadsheet.Tables
{
	public enum TableType
	{
		QueryTable, Worksheet, Xml, None
	}
}
