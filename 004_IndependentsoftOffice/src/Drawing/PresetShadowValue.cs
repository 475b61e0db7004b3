namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the PresetShadowValue setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum PresetShadowValue
    {
        None,
        TopLeftDrop,
        TopLeftLargeDrop,
        BackLeftLongPerspective,
        BackRightLongPerspective,
        TopLeftDoubleDrop,
        BottomRightSmallDrop,
        FrontLeftLongPerspective,
        FrontRightLongPerspective,
        OuterBox3D,
        InnerBox3D,
        BackCenterPerspective,
        TopRightDrop,
        FrontBottom,
        BackLeftPerspective,
        BackRightPerspective,
        BottomLeftDrop,
        BottomRightDrop,
        FrontLeftPerspective,
        FrontRightPerspective,
        TopLeftSmallDrop
    }
}
