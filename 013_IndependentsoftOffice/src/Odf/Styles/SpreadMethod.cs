/*
 * Spread methods Pad, Reflect and Repeat, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum SpreadMethod
    {
        Pad,
        Reflect,
        Repeat,
        None
    }
}
