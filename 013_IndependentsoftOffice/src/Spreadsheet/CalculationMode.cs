/*
 * Spreadsheet calculation setting; zero, and so the default value, is Auto.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum CalculationMode
{
    Auto = 0,
    AutoNoTable,
    Manual,
    None
}
