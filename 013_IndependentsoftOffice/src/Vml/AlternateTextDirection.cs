namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of alternate text directions.    
    /// </summary>
    public enum AlternateTextDirection
    {
        /// <summary>
        /// Context is the only real member and is the default value.
        /// </summary>
        Context,
        None,
    }
}
