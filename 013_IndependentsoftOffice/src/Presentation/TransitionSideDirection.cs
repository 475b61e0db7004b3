namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Side directions Down, Left, Right and Up, with None as value 4.
    /// </summary>
    public enum TransitionSideDirection
    {
        Down,
        Left,
        Right,
        Up,
        None
    }
}
