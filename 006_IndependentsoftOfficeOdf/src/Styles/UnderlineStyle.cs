/*
 * Lists the underline patterns from solid to wave; NotSet is zero and the default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum UnderlineStyle
    {
        NotSet,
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
