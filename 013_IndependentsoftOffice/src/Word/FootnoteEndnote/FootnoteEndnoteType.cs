/*
 * Footnote and endnote kinds; a zero-initialized value is ContinuationNoticeSeparator.
 */
namespace Independentsoft.Office.Word.FootnoteEndnote
{
	public enum FootnoteEndnoteType
    {
        ContinuationNoticeSeparator,

        ContinuationSeparator,

        Normal,

        Separator,

        None
    }
}
