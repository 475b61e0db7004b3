/*
 * Vertical merge revision kinds; the zero default is VerticallyMergedCell.
 */
namespace Independentsoft.Office.Word.Tables
{
	public enum VerticalMergeRevisionType
    {
        VerticallyMergedCell,
        VerticallySplitCell,
        None
    }
}
