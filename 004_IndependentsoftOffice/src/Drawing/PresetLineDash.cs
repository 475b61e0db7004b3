namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the PresetLineDash setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum PresetLineDash
    {
        None,
        Dash,
        DashDot,
        Dot,
        LargeDash,
        LargeDashDot,
        LargeDashDotDot,
        Solid,
        SystemDash,
        SystemDashDot,
        SystemDashDotDot,
        SystemDot
    }
}
