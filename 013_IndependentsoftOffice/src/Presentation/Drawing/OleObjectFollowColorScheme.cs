namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Color-scheme following modes; None (1) is a real choice, and NotDefined (3) marks an unset
    /// value.
    /// </summary>
    public enum OleObjectFollowColorScheme
    {
        Full,
        None,
        TextAndBackground,
        NotDefined
    }
}
