/*
 * Lists the word wrap choices, wrap or no wrap; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WordWrapType
    {
        NotSet,
        NoWrap,
        Wrap,
        None
    }
}
