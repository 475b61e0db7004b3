/*
 * Font style choices; default(FontStyleType) is Normal, and None is 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FontStyleType
    {
        Normal,
        Italic,
        Oblique,
        None
    }
}
