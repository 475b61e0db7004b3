namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Next-action types; Seek is the only real value and also the zero default.
    /// </summary>
    public enum NextActionType
    {
        Seek,
        None
    }
}
