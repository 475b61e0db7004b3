/*
 * Row content contract whose Clone returns an IRowContent.
 */
namespace Independentsoft.Office.Word.Tables
{
	public interface IRowContent : IContentElement
	{
		IRowContent Clone();
	}
}
