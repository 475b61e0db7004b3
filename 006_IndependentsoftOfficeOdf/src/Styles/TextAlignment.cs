/*
 * Lists the text alignments; NotSet is zero, so it is the default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignment
    {
        NotSet,
        Start,
        End,
        Left,
        Right,
        Center,
        Justify,
        None
    }
}
