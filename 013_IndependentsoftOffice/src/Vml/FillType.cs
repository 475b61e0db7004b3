namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of fill types.  
    /// </summary>
    public enum FillType
    {
        /// <summary>
        /// Background is zero and the default, not Solid. None stays last.
        /// </summary>
        Background,
        StretchImage,
        LinearGradient,
        CenteredRadialGradient,
        RadialGradient,
        UnscaledGradient,
        ImagePattern,
        Solid,
        TiledImage,
        None,
    }
}
