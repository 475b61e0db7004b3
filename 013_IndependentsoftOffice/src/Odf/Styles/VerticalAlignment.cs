/*
 * Vertical alignments; Bottom is the zero default, Baseline is 4 and None is 5.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalAlignment
    {
        Bottom,
        Top,
        Middle,
        Auto,
        Baseline,
        None
    }
}
