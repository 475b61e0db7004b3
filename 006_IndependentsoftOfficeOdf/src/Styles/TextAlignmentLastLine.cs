/*
 * Lists the last-line alignments; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignmentLastLine
    {
        NotSet,
        Start,
        Center,
        Justify,
        None
    }
}
