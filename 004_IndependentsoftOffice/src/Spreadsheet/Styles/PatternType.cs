/*
 * Fill pattern kinds; None (18) and NotDefined (19) are separate values, and the zero default is
 * DarkDown.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public enum PatternType
	{
		DarkDown, DarkGray, DarkGrid, DarkHorizontal, DarkTrellis, DarkUp, DarkVertical, Gray0625, Gray125, LightDown, LightGray, LightGrid, LightHorizontal, LightTrellis, LightUp, LightVertical, MediumGray, Solid, None, NotDefined
	}
}
