/*
 * Font stretch widths: Normal is 0, the condensed steps 1 to 4, the expanded steps 5 to 8, and
 * None 9.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public enum FontStretch
    {
        Normal,
        UltraCondensed,
        ExtraCondensed,
        Condensed,
        SemiCondensed,
        SemiExpanded,
        Expanded,
        ExtraExpanded,
        UltraExpanded,
        None
    }
}
