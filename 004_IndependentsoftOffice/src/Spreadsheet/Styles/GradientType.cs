/*
 * Gradient fill kinds; Linear is the zero default and None is 2.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum GradientType
	{
		Linear, Path, None
	}
}
