namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Tracked change recorded on a table cell (cell insertion, deletion or merge).
	/// </summary>
	public interface ICellMarkupElement : IContentElement
	{
	}
}
