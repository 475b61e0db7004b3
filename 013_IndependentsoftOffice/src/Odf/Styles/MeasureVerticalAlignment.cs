/*
 * Measure vertical alignments; Automatic is the zero default and None is 4.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum MeasureVerticalAlignment
    {
        Automatic,
        Above,
        Below,
        Center,
        None
    }
}
