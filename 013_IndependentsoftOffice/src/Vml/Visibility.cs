namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of visibilities.
    /// </summary>
    public enum Visibility
    {
        /// <summary>
        /// Hidden is zero, so an unset value means Hidden.
        /// </summary>
        Hidden,
        Inherit,
        Visible,
        None,
    }
}
