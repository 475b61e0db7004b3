namespace Independentsoft.Office.Spreadsheet;

/// <summary>
/// Ordering method, PinYin or Stroke; zero is PinYin, unmatched text parses to None.
/// </summary>
public enum SortMethod
{
    PinYin = 0,
    Stroke,
    None
}
