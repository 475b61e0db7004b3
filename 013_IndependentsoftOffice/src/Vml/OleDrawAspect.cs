namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the drawing aspect of ole object.    
    /// </summary>
    public enum OleDrawAspect
    {
        /// <summary>
        /// Content is zero and the default value.
        /// </summary>
        Content,
        Icon,
        None
    }
}
