/*
 * Totals row functions for a table column; None is 9 and the default is Average.
 */
namespace Independentsoft.Office.Spreadsheet.Tables
{
	public enum TotalsRowFunction
	{
		Average, NonEmptyCellCount, CountNumbers, CustomFormula, Maximum, Minimum, StandardDeviation, Sum, Variance, None 
	}
}
