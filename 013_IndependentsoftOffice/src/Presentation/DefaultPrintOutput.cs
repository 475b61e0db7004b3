namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Print outputs; the Handouts members are named by count but valued 0 to 5, so Handouts6 is 4
    /// and Handouts9 is 5, and None is 9.
    /// </summary>
    public enum DefaultPrintOutput
    {
        Handouts1,
        Handouts2,
        Handouts3,
        Handouts4,
        Handouts6,
        Handouts9,
        Notes,
        Outline,
        Slides,
        None
    }
}
