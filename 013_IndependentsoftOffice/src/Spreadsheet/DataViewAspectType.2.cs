namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Data view aspects Content and Icon, with None as value 2.
    /// </summary>
    public enum DataViewAspectType
    {
        Content,
        Icon,
        None
    }
}
