/*
 * Lists VML border kinds with implicit values from Dash at 0 to Wave at 25, with None last at 26.
 */
namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the type of border.
    /// </summary>
    public enum BorderType
    {
        Dash,
        DashDotDot,
        StrokedDashDot,
        SmallDash,
        Dot,
        DotDash,
        DoubleLine,
        DoubleWave,
        Hairline,
        Inset,
        Outset,
        SingleLine,
        ThickLine,
        /// <summary>
        /// The thin-and-thick members run from ThinThickThin at 13 to ThinThickSmallGap at 21;
        /// inserting a member among them renumbers every later member.
        /// </summary>
        ThinThickThin,
        LargeThinThickThin,
        SmallThinThickThin,
        ThickThin,
        ThickThinLargeGap,
        SmallThickThin,
        ThinThick,
        ThinThickLargeGap,
        ThinThickSmallGap,
        ThreeDEmbossed,
        ThreeDEngraved,
        TripleLine,
        Wave,

        None,
    }
}
