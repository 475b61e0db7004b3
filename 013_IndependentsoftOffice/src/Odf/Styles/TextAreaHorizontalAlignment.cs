/*
 * Text area horizontal alignments; Left is 0 and None is 4.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAreaHorizontalAlignment
    {
        Left,
        Center,
        Right,
        Justify,
        None
    }
}
