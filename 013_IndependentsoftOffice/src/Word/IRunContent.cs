/*
 * Run content contract whose Clone returns an IRunContent.
 */
namespace Independentsoft.Office.Word
{
	public interface IRunContent : IContentElement
	{
		IRunContent Clone();
	}
}
