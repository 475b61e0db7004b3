namespace Independentsoft.Office.Spreadsheet;

/// <summary>
/// Every member maps to stored text through SpreadsheetEnumConverter except None, which is written as the shared fallback
/// string.
/// </summary>
public enum ConditionalFormatOperator
{
    BeginsWith = 0,
    Between,
    ContainsText,
    DoesNotContain,
    EndsWith,
    Equal,
    GreaterThan,
    GreaterThanOrEqual,
    LessThan,
    LessThanOrEqual,
    NotBetween,
    NotEqual,
    None
}
