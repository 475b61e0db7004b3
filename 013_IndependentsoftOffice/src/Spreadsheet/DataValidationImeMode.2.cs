namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// IME modes; Off (9) and On (10) are ordinary choices, distinct from NoControl (8) and from
    /// None (11).
    /// </summary>
    public enum DataValidationImeMode
    {
        Disabled,
        FullWidthAlphaNumeric,
        FullWidthHangul,
        FullKatakana,
        HalfAlpha,
        HalfWidthHangul,
        HalfWidthKatakana,
        Hiragana,
        NoControl,
        Off,
        On,
        None
    }
}
