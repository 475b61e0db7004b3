namespace Independentsoft.Office.Spreadsheet;

/// <summary>
/// Link update setting; zero is Always, and unrecognized text parses to None.
/// </summary>
public enum UpdateLinksType
{
    Always = 0,
    Never,
    UserSet,
    None
}
