namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Splitter bar states Maximized, Minimized and Restored, with None as value 3.
    /// </summary>
    public enum SplitterBarState
    {
        Maximized,
        Minimized,
        Restored,
        None
    }
}
