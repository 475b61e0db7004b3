/*
 * Endnote placement choices; the zero default is EndOfDocument, with None last.
 */
namespace Independentsoft.Office.Word.FootnoteEndnote
{
	public enum EndnotePositioningLocation
    {
        EndOfDocument,
        EndOfSection,
        None
    }
}
