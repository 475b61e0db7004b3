/*
 * Page border offset origins; the zero default is Page, with None last.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum PageBorderOffset
    {
        Page,
        Text,
        None
    }
}
