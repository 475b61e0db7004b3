/*
 * Pivot item kinds, mostly aggregate functions; Average is the zero default and None is 15.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum PivotItemType
	{
		Average, Blank, Count, CountA, Data, Default, GrandTotal, Maximum, Minimum, Product, StandardDeviationPopulation, StandardDeviation, Sum, Variance, VariancePopulation, None 
	}
}
