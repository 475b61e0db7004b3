/*
 * Table alignments; Margins is 3, None is 4 and the zero default is Left.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public enum TableAlignment
    {
        Left,
        Center,
        Right,
        Margins,
        None
    }
}
