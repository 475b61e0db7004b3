namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of ole drawing types.  
    /// </summary>
    public enum OleType
    {
        /// <summary>
        /// EmbeddedObject is zero and the default value.
        /// </summary>
        EmbeddedObject,
        LinkedObject,
        None
    }
}
