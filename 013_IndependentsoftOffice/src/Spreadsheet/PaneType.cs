namespace Independentsoft.Office.Spreadsheet;

/// <summary>
/// Four pane positions round-trip through SpreadsheetEnumConverter; None covers unknown or absent text.
/// </summary>
public enum PaneType
{
    BottomLeft = 0,
    BottomRight,
    TopLeft,
    TopRight,
    None
}
