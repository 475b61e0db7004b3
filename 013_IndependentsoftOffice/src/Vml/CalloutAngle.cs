namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the angle for callouts.
    /// </summary>
    public enum CalloutAngle
    {
        /// <summary>
        /// ThirtyDegrees is zero, so the default angle is ThirtyDegrees, not Auto.
        /// </summary>
        ThirtyDegrees,
        FourtyfiveDegrees,
        SixtyDegrees,
        NinetyDegrees,
        Any,
        Auto,
        None,
    }
}
