namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of arrow types.  
    /// </summary>
    public enum StrokeArrowType
    {
        /// <summary>
        /// Block is zero and the default value.
        /// </summary>
        Block,
        Classic,
        Diamond,
        Open,
        Oval,
        None,
    }
}
