namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Directions Horizontal and Vertical, with None as value 2.
    /// </summary>
    public enum Direction
    {
        Horizontal,
        Vertical,
        None
    }
}
