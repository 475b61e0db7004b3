/*
 * Comparison operators for filters; zero is Equal, and unmatched text parses to None.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum FilterOperator
{
    Equal = 0,
    GreaterThan,
    GreaterThanOrEqual,
    LessThan,
    LessThanOrEqual,
    NotEqual,
    None
}
