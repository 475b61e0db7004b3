/*
 * Input-method modes for a data validation rule; zero is Disabled, and unrecognized text parses to
 * None.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum DataValidationImeMode
{
    Disabled = 0,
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
