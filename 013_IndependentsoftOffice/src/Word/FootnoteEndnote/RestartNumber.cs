/*
 * Note numbering restart rules; an unassigned field reads as Continuous.
 */
namespace Independentsoft.Office.Word.FootnoteEndnote
{
	public enum RestartNumber
    {
        Continuous,
        EachPage,
        EachSection,
        None
    }
}
