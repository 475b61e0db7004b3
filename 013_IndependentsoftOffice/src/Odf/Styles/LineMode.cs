/*
 * Line mode choices Continuous and SkipWhitespace, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LineMode
    {
        Continuous,
        SkipWhitespace,
        None
    }
}
