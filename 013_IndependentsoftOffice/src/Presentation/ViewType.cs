namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// View types; Handout is the zero default, NormalSlide is 7 and None is 8.
    /// </summary>
    public enum ViewType
    {
        Handout,
        NotesMaster,
        Notes,
        Outline,
        SlideMaster,
        SlideSorter,
        SlideThumbnail,
        NormalSlide,
        None
    }
}
