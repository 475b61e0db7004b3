/*
 * Display aspect, content or icon; zero is Content, unmatched text parses to None.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum DataViewAspectType
{
    Content = 0,
    Icon,
    None
}
