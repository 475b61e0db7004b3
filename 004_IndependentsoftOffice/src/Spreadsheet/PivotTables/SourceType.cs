/*
 * Pivot data source kinds; zero is ConsolidationRanges, so an unassigned value isn't None.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum SourceType
	{
		ConsolidationRanges, External, ScenarioSummaryReport, Worksheet, None
	}
}
