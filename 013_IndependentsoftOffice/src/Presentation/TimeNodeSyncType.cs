namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Sync types CanSlip and Locked, with None as value 2.
    /// </summary>
    public enum TimeNodeSyncType
    {
        CanSlip,
        Locked,
        None
    }
}
