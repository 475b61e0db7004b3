/*
 * Horizontal alignment locations; a zero-initialized value is Center, with None last.
 */
namespace Independentsoft.Office.Word
{
	public enum HorizontalAlignmentLocation
    {
        Center,
        Inside,
        Left,
        Outside,
        Right,
        None
    }
}
