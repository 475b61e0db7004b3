/*
 * Vertical cell alignments; Top is zero and the default, and None is 5.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum VerticalAlignment
	{
		Top, Center, Bottom, Justify, Distributed, None 
	}
}
