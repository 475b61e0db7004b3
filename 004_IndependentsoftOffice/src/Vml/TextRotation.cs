namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text rotations named in words; MinusNinety is 3 and None is 4.
	/// </summary>
	public enum TextRotation
	{
		Zero,  Ninety, OneHundredEighty, MinusNinety, None
	}
}
