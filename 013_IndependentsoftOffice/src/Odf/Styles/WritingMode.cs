/*
 * Writing modes: four two-axis codes (0 to 3), three single-axis ones (4 to 6), then Page (7) and
 * None (8).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WritingMode
    {
        LeftRightTopBottom,
        RightLeftTopBottom,
        TopBottomRightLeft,
        TopBottomLeftRight,
        LeftRight,
        RightLeft,
        TopBottom,
        Page,
        None
    }
}
