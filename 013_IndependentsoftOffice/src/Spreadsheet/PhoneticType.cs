namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of phonetic types.  
    /// </summary>
    public enum PhoneticType
    {
        /// <summary>
        /// The default is FullWidthKatakana, because None comes last.
        /// </summary>
        FullWidthKatakana,
        HalfWidthKatakana,
        Hiragana,
        NoConversion,
        None,
    }
}
