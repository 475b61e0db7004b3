namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text directions.    
    /// </summary>
    public enum TextDirection
    {
        /// <summary>
        /// LeftToRight is zero and the default value.
        /// </summary>
        LeftToRight,
        RightToLeft,
        None,
    }
}
