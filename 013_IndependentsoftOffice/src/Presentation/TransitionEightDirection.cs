namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Eight directions: the diagonals are 0 to 3, then Down, Left, Right and Up are 4 to 7, and
    /// None is 8.
    /// </summary>
    public enum TransitionEightDirection
    {
        LeftDown,
        LeftUp,
        RightDown,
        RightUp,
        Down,
        Left,
        Right,
        Up,
        None
    }
}
