/*
 * Underline styles, with the same seven members in the same order as LineStyle and None as 7.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum UnderlineStyle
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
