namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Paragraph build types; AllAtOnce is 0, Whole is 3 and None is 4.
    /// </summary>
    public enum ParagraphBuildType
    {
        AllAtOnce,
        Custom,
        Paragraph,
        Whole,
        None
    }
}
