namespace Independentsoft.Office.Spreadsheet
{
/// <summary>
/// Specifies the font scheme.
/// </summary>
	public enum FontScheme
	{
/// <summary>
/// Major font. 
/// </summary>
		Major,
/// <summary>
/// Minor font. 
/// </summary>
		Minor,

		/// <summary>
		/// Returned for unrecognised text. It is declared last, so default(FontScheme) is Major.
		/// </summary>
		None
	}
}
