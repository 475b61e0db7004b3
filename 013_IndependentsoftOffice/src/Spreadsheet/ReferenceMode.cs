/*
 * Cell reference style, A1 or R1C1; zero is A1, unrecognized text gives None.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum ReferenceMode
{
    A1 = 0,
    R1C1,
    None
}
