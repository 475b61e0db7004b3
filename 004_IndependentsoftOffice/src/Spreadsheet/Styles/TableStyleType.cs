/*
 * Table style element kinds, listed alphabetically with None appended at 28; inserting a new name
 * in order would shift every later member's numeric value, so any integer form kept elsewhere
 * would stop matching.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum TableStyleType
	{
		BlankRow, FirstColumn, FirstColumnStripe, FirstColumnSubheading, FirstHeaderRow, FirstRowStripe, FirstRowSubheading, FirstSubtotalColumn, FirstSubtotalRow, FirstTotalRow, HeaderRow, LastColumn, LastHeader, LastTotalRow, PageFieldLabels, PageFieldValues, SecondColumnStripe, SecondColumnSubheading, SecondRowStripe, SecondRowSubheading, SecondSubtotalColumn, SecondSubtotalRow, ThirdColumnSubheading, ThirdRowSubheading, ThirdSubtotalColumn, ThirdSubtotalRow, TotalRow, WholeTable, None 
	}
}
