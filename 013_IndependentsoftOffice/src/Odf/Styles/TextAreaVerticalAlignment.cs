/*
 * Text area vertical alignments; Top is 0 and None is 4.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAreaVerticalAlignment
    {
        Top,
        Middle,
        Bottom,
        Justify,
        None
    }
}
