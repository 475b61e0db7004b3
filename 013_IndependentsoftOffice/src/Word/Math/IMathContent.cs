namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Office math zone or math paragraph.
	/// </summary>
	public interface IMathContent : IRunLevelElement
	{
	}
}
