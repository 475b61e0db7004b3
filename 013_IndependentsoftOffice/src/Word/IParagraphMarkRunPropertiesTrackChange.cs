namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Tracked change recorded on the run properties of a paragraph mark (inserted, deleted or moved paragraph).
	/// </summary>
	public interface IParagraphMarkRunPropertiesTrackChange
	{
	}
}
