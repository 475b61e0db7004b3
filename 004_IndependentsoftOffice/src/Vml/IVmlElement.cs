namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// VML content element whose Clone is declared to return IVmlElement.
	/// </summary>
	public interface IVmlElement : IContentElement
	{
		IVmlElement Clone();
	}
}
