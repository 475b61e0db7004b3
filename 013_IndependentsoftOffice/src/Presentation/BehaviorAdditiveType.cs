namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Additive types; None (2) is a real choice, and NotDefined (5) marks an unset value.
    /// </summary>
    public enum BehaviorAdditiveType
    {
        Base,
        Multiply,
        None,
        Replace,
        Sum,
        NotDefined
    }
}
