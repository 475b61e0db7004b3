namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// VML fill kinds; Background is the zero default and None is 9.
	/// </summary>
	public enum FillType
	{
		Background, StretchImage, LinearGradient, CenteredRadialGradient, RadialGradient, UnscaledGradient, ImagePattern, Solid, TiledImage, None
	}
}
