namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Shred patterns Strip and Rectangle, with None as value 2.
    /// </summary>
    public enum TransitionShredPattern
    {
        Strip,
        Rectangle,
        None
    }
}
