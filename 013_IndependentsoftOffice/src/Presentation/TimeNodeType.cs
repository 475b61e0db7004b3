namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Nine time node kinds from AfterEffect (0) to WithGroup (8), then None (9); the zero default
    /// is AfterEffect.
    /// </summary>
    public enum TimeNodeType
    {
        AfterEffect,
        AfterGroup,
        ClickEffect,
        ClickParagraph,
        InteractiveSequence,
        MainSequence,
        TimingRoot,
        WithEffect,
        WithGroup,
        None
    }
}
