/*
 * Last-line alignments Start, Center and Justify, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignmentLastLine
    {
        Start,
        Center,
        Justify,
        None
    }
}
