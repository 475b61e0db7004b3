namespace Independentsoft.Graph
{
    /// <summary>
    /// Address type.
    /// </summary>
    public enum PhysicalAddressType
    {
        /// <summary>
        /// Home.
        /// </summary>
        Home,

        /// <summary>
        /// Business.
        /// </summary>
        Business,

        /// <summary>
        /// Other.
        /// </summary>
        Other,

        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
