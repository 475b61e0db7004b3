/*
 * Measure horizontal alignments; Automatic is 0 and None is 4.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum MeasureHorizontalAlignment
    {
        Automatic,
        LeftOutside,
        Inside,
        RightOutside,
        None
    }
}
