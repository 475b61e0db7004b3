namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text spacing modes.     
    /// </summary>
    public enum TextSpacingMode
    {
        /// <summary>
        /// Tightening is zero and the default value.
        /// </summary>
        Tightening,
        Tracking,
        None,
    }
}
