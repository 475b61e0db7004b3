namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Start or end mark of a range (bookmark, comment, move or custom XML markup range).
	/// </summary>
	public interface IRangeMarkupElement : IContentElement
	{
	}
}
