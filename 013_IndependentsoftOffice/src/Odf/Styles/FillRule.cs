/*
 * Fill rule choices NonZero and EvenOdd, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FillRule
    {
        NonZero,
        EvenOdd,
        None
    }
}
