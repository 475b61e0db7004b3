namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Restart types Always, Never and WhenNotActive, with None as value 3.
    /// </summary>
    public enum TimeNodeRestartType
    {
        Always,
        Never,
        WhenNotActive,
        None
    }
}
