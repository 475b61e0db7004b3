/*
 * Lists the table alignments; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TableAlignment
    {
        NotSet,
        Left,
        Center,
        Right,
        Margins,
        None
    }
}
