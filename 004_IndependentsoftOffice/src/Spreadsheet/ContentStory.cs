namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// The kind of content a find result was found in.
	/// </summary>
	public enum ContentStory
	{
		Cell,
		Formula,
		Comment,
		Shape,
		Header,
		Footer
	}
}
