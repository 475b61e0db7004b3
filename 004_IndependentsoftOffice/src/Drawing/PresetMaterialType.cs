namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the PresetMaterialType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum PresetMaterialType
    {
        None,
        Clear,
        DarkEdge,
        Flat,
        LegacyMatte,
        LegacyMetal,
        LegacyPlastic,
        LegacyWireframe,
        Matte,
        Metal,
        Plastic,
        Powder,
        SoftEdge,
        SoftMetal,
        TranslucentPowder,
        WarmMatte
    }
}
