/*
 * Data validation kinds; here None is zero, so it is the default.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum DataValidationType
{
    None = 0,
    Custom,
    Date,
    Decimal,
    List,
    TextLength,
    Time,
    WholeNumber
}
