/*
 * Lists the vertical glyph orientations, auto or disable; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalGlyphOrientation
    {
        NotSet,
        Auto,
        Disable,
        None
    }
}
