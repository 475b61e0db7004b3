/*
 * Footnote placement choices; the zero default is BeneathText.
 */
namespace Independentsoft.Office.Word.FootnoteEndnote
{
	public enum FootnotePositioningLocation
    {
        BeneathText,
        EndOfDocument,
        PageBottom,
        EndOfSection,
        None
    }
}
