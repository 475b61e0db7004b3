namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Runtime node selectors All, First and Last, with None as value 3.
    /// </summary>
    public enum TriggerRuntimeNode
    {
        All,
        First,
        Last,
        None
    }
}
