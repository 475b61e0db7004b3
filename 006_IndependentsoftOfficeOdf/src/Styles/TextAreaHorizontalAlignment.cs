/*
 * Lists the horizontal text area alignments; NotSet is zero and the default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAreaHorizontalAlignment
    {
        NotSet,
        Left,
        Center,
        Right,
        Justify,
        None
    }
}
