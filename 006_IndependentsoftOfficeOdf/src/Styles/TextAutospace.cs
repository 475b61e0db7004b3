/*
 * Lists the autospace choices; NotSet is the zero default and is a separate member from None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAutospace
    {
        NotSet,
        IdeographAlpha,
        None
    }
}
