/*
 * Autospace choices; IdeographAlpha is the only real value and also the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAutospace
    {
        IdeographAlpha,
        None
    }
}
