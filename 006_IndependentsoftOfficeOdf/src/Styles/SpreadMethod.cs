/*
 * Lists the spread choices pad, reflect and repeat; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum SpreadMethod
    {
        NotSet,
        Pad,
        Reflect,
        Repeat,
        None
    }
}
