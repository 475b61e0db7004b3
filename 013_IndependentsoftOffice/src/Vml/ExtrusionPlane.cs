namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the plane of the extrusion.
    /// </summary>
    public enum ExtrusionPlane
    {
        /// <summary>
        /// XY is zero and the default value.
        /// </summary>
        XY,
        YZ,
        ZX,

        None,
    }
}
