/*
 * Cell border line styles; unlike most enums here, None comes first, so the default is None.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum BorderStyle
	{
		None,  Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantDashDot
	}
}
