/*
 * Page border stacking choices; the zero default is Back.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum PageBorderZOrder
    {
        Back,
        Front,
        None
    }
}
