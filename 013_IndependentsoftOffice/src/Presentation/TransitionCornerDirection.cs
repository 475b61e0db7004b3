namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Corner directions LeftDown to RightUp, valued 0 to 3, with None as value 4.
    /// </summary>
    public enum TransitionCornerDirection
    {
        LeftDown,
        LeftUp,
        RightDown,
        RightUp,
        None
    }
}
