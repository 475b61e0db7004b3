namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Left/right directions Left and Right, with None as value 2.
    /// </summary>
    public enum TransitionLeftRightDirection
    {
        Left,
        Right,
        None
    }
}
