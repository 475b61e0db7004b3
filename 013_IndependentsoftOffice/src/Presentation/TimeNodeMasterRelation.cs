namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Master relations LastClick, NextClick and SameClick, with None as value 3.
    /// </summary>
    public enum TimeNodeMasterRelation
    {
        LastClick,
        NextClick,
        SameClick,
        None
    }
}
