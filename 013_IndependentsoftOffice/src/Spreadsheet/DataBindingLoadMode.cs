namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Data binding load modes; Normal is 0, ObjectModel is 3 and None is 4.
    /// </summary>
    public enum DataBindingLoadMode
    {
        Normal,
        DelayLoad,
        Asynchronous,
        ObjectModel,
        None
    }
}
