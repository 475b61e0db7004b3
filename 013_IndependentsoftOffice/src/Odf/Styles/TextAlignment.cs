/*
 * Text alignments; Start is the zero default and None is 6.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignment
    {
        Start,
        End,
        Left,
        Right,
        Center,
        Justify,
        None
    }
}
