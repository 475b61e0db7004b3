namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Corner-or-center directions; Center is 0, the four corners are 1 to 4, and None is 5.
    /// </summary>
    public enum TransitionCornerCenterDirection
    {
        Center,
        LeftDown,
        LeftUp,
        RightDown,
        RightUp,
        None
    }
}
