/*
 * Lists the tab stop types; NotSet, the first member, is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TabStopType
    {
        NotSet,
        Left,
        Center,
        Right,
        Char,
        None
    }
}
