namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the type of callout bounding box.
    /// </summary>
    public enum CalloutType
    {
        /// <summary>
        /// Rectangle is zero and the default value.
        /// </summary>
        Rectangle,
        RoundedRectangle,
        Oval,
        Cloud,
        None,
    }
}
