namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the type of phonetic guide text analysis applied to phonetic guide text.
	/// </summary>
	public enum PhoneticType
	{
		/// <summary>
		/// Specifies full width katakana
		/// </summary>
		FullWidthKatakana,
		/// <summary>
		/// Specifies half width katakana
		/// </summary>
		HalfWidthKatakana,
		/// <summary>
		/// Specifies hiragana
		/// </summary>
		Hiragana,
		/// <summary>
		/// Specifies noConversion
		/// </summary>
		NoConversion,
		/// <summary>
		/// Unsupported PhoneticType
		/// </summary>
		None
	}
}
