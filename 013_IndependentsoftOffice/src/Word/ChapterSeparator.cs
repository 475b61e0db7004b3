/*
 * Separator choices for chapter numbers; a zero-initialized value means Colon.
 */
namespace Independentsoft.Office.Word
{
	public enum ChapterSeparator
    {
        Colon,
        EmDash,
        EnDash,
        Hyphen,
        Period,
        None
    }
}
