namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Run-level content of a paragraph: a run or an element that holds runs.
	/// </summary>
	public interface IContentRunContent : IParagraphContent, IRunTrackChangeContent
	{
	}
}
