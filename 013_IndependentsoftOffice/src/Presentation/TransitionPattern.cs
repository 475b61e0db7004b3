namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Transition patterns Diamond and Hexagon, with None as value 2.
    /// </summary>
    public enum TransitionPattern
    {
        Diamond,
        Hexagon,
        None
    }
}
