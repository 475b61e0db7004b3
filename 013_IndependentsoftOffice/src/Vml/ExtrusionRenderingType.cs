namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the rendering type of extrusion.
    /// </summary>
    public enum ExtrusionRenderingType
    {
        /// <summary>
        /// BoundingCube is zero and the default value.
        /// </summary>
        BoundingCube,
        Solid,
        WireFrame,

        None,
    }
}
