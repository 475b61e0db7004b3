namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of script locations.    
    /// </summary>
    public enum ScriptLocation
    {
        /// <summary>
        /// Head is zero and the default value.
        /// </summary>
        Head,
        Body,
        None,
    }
}
