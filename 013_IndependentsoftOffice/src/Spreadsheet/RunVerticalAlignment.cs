namespace Independentsoft.Office.Spreadsheet;

/// <summary>
/// Baseline, Subscript and Superscript round-trip through SpreadsheetEnumConverter; None means no recognised value.
/// </summary>
public enum RunVerticalAlignment
{
    Baseline = 0,
    Subscript,
    Superscript,
    None
}
