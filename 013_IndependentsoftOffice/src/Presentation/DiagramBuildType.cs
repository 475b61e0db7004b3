namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Seventeen diagram build types plus None (17); the counter-clockwise variants (3 to 5) come
    /// before the clockwise ones (7 to 9), with Custom (6) between them.
    /// </summary>
    public enum DiagramBuildType
    {
        AllAtOnce,
        BreadthByLevel,
        BreadthByNode,
        CounterClockwise,
        CounterClockwiseIn,
        CounterClockwiseOut,
        Custom,
        Clockwise,
        ClockwiseIn,
        ClockwiseOut,
        DepthByBranch,
        DepthByNode,
        Down,
        InByRing,
        OutByRing,
        Up,
        Whole,
        None
    }
}
