namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// In/out directions In and Out, with None as value 2.
    /// </summary>
    public enum TransitionInOutDirection
    {
        In,
        Out,
        None
    }
}
