namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Transition speeds Fast, Medium and Slow, with None as value 3.
    /// </summary>
    public enum TransitionSpeed
    {
        Fast,
        Medium,
        Slow,
        None
    }
}
