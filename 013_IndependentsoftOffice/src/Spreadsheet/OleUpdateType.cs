/*
 * OLE update setting; zero is Always, and unrecognized text parses to None.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum OleUpdateType
{
    Always = 0,
    OnCall,
    None
}
