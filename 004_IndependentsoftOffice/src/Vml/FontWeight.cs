namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Font weights; names and numbers differ, for example Weight500 is 8 and Bold is 6.
	/// </summary>
	public enum FontWeight
	{
		Normal, Lighter, Weight100, Weight200, Weight300, Weight400, Bold, Bolder, Weight500, Weight600, Weight700, Weight800, Weight900, None
	}
}
