namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Previous-action types; SkipTimed is the only real value and also the zero default.
    /// </summary>
    public enum PreviousActionType
    {
        SkipTimed,
        None
    }
}
