/*
 * Lists the stroke styles, solid or dash; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StrokeStyle
    {
        NotSet,
        Solid,
        Dash,
        None
    }
}
