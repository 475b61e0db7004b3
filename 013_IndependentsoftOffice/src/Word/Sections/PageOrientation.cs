/*
 * Page orientations; a zero-initialized value is Landscape, not Portrait.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum PageOrientation
    {
        Landscape,
        Portrait,
        None
    }
}
