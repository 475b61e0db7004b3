namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Black-and-white display modes; Auto is the zero default and None is 12.
	/// </summary>
	public enum BlackWhiteMode
	{
		Auto, Black, BlackTextAndLines, Color, GrayOutline, Grayscale, Hide, HighContrast, InverseGrayscale, LightGrayscale, DoNotShow, White, None  
	}
}
