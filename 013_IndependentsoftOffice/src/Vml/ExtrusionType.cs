namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the extrusion type.
    /// </summary>
    public enum ExtrusionType
    {
        /// <summary>
        /// Parallel is zero and the default value.
        /// </summary>
        Parallel,
        Perspective,

        None,
    }
}
