/*
 * Page border display scopes; the zero default is AllPages.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum PageBorderDisplayType
    {
        AllPages,
        FirstPage,
        NotFirstPage,
        None
    }
}
