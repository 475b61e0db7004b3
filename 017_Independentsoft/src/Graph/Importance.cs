namespace Independentsoft.Graph
{
    /// <summary>
    /// The importance of the item.
    /// </summary>
    public enum Importance
    {
        /// <summary>
        /// None comes last, so the default value is Low, not None.
        /// </summary>
        Low,
        Normal,
        High,
        None
    }
}
