namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list geometry adjustments.       
    /// </summary>
    public enum ImageAspect
    {
        /// <summary>
        /// AtLeast is zero and the default value.
        /// </summary>
        AtLeast,
        AtMost,
        IgnoreAspectRatio,
        None,
    }
}
