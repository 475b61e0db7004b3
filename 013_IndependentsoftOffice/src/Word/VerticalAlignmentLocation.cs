/*
 * Vertical alignment locations; a zero-initialized value is Bottom, with None last.
 */
namespace Independentsoft.Office.Word
{
	public enum VerticalAlignmentLocation
    {
        Bottom,
        Center,
        Inline,
        Inside,
        Outside,
        Top,
        None
    }
}
