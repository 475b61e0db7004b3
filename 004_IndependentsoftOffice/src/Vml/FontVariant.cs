namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Font variant, either Normal, SmallCaps or None, with None at 2.
	/// </summary>
	public enum FontVariant
	{
		Normal, SmallCaps, None 
	}
}
