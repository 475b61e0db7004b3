namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the flip.
    /// </summary>
    public enum Flip
    {
        /// <summary>
        /// X is zero, so an unset flip means X rather than None.
        /// </summary>
        X,
        Y,
        XY,
        YX,
        None,
    }
}
