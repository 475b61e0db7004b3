/*
 * Lists the vertical alignments; NotSet, the first member, is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalAlignment
    {
        NotSet,
        Bottom,
        Top,
        Middle,
        Auto,
        Baseline,
        None
    }
}
