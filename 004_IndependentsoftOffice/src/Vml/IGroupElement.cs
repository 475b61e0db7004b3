namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Group-level content element whose Clone is declared to return IGroupElement.
	/// </summary>
	public interface IGroupElement : IContentElement
	{
		IGroupElement Clone();
	}
}
