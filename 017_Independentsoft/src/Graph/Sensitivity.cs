namespace Independentsoft.Graph
{
    /// <summary>
    /// The sensitivity of the item.
    /// </summary>
    public enum Sensitivity
    {
        /// <summary>
        /// None is last, so the default value is Normal.
        /// </summary>
        Normal,

        Personal,

        Private,

        Confidential,

        None
    }
}
