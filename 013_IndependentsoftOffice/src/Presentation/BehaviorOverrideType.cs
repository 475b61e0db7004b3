namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Override types ChildStyle and Normal, with None as value 2.
    /// </summary>
    public enum BehaviorOverrideType
    {
        ChildStyle,
        Normal,
        None
    }
}
