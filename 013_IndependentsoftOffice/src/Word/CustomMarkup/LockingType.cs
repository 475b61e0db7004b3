/*
 * Locking choices for tagged content; an unassigned field reads as Content.
 */
namespace Independentsoft.Office.Word.CustomMarkup
{
	public enum LockingType
    {
        Content,
        StructuredDocumentTagAndContent,
        StructuredDocumentTag,
        Unlocked,
        None
    }
}
