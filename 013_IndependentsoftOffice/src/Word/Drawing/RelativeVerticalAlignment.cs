/*
 * Vertical alignment choices for drawings; a zero-initialized value is Bottom.
 */
namespace Independentsoft.Office.Word.Drawing
{
	public enum RelativeVerticalAlignment
    {
        Bottom,
        Center,
        Inside,
        Outside,
        Top,
        None
    }
}
