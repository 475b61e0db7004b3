/*
 * Horizontal cell alignments; General is 0 and the default, and None is last at 8.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum HorizontalAlignment
	{
		General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed, None
	}
}
