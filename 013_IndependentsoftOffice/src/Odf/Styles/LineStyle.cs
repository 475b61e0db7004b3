/*
 * Seven line styles plus None (7); an unset value reads as Solid.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LineStyle
    {
        Solid,
        Dotted,
        Dash,
        LongDash,
        DotDash,
        DotDotDash,
        Wave,
        None
    }
}
