namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of validation types.    
    /// </summary>
    public enum ValidationType
    {
        /// <summary>
        /// Text is zero and the default value.
        /// </summary>
        Text,
        Integer,
        Number,
        Reference,
        Formula,
        None,
    }
}
