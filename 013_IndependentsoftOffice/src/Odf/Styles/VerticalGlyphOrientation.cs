/*
 * Vertical glyph orientation choices Auto and Disable, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalGlyphOrientation
    {
        Auto,
        Disable,
        None
    }
}
