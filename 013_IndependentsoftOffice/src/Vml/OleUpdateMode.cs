namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of ole update modes.  
    /// </summary>
    public enum OleUpdateMode
    {
        /// <summary>
        /// Always is zero and the default value.
        /// </summary>
        Always,
        OnCall,
        None
    }
}
