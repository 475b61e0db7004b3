/*
 * Lists the vertical text area alignments; NotSet is zero and the default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAreaVerticalAlignment
    {
        NotSet,
        Top,
        Middle,
        Bottom,
        Justify,
        None
    }
}
