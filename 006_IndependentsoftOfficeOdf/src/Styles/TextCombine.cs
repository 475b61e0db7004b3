/*
 * Lists the text combine choices, by letters or lines; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextCombine
    {
        NotSet,
        Letters,
        Lines,
        None
    }
}
