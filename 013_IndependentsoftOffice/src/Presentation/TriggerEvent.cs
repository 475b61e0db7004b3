namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Trigger events; Begin (0) and End (1) are separate members from OnBegin (2) and OnEnd (5),
    /// and None is 11.
    /// </summary>
    public enum TriggerEvent
    {
        Begin,
        End,
        OnBegin,
        OnClick,
        OnDoubleClick,
        OnEnd,
        OnMouseOut,
        OnMouseOver,
        OnNext,
        OnPrevious,
        OnStopAudio,
        None
    }
}
