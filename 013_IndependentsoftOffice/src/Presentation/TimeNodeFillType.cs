namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Time node fill types; Freeze is the zero default, Transition is 3 and None is 4.
    /// </summary>
    public enum TimeNodeFillType
    {
        Freeze,
        Hold,
        Remove,
        Transition,
        None
    }
}
