namespace Independentsoft.Graph
{
    /// <summary>
    /// Phone numnber type.
    /// </summary>
    public enum PhoneType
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
        /// Mobile.
        /// </summary>
        Mobile,

        /// <summary>
        /// Assistant.
        /// </summary>
        Assistant,

        /// <summary>
        /// Home fax.
        /// </summary>
        HomeFax,

        /// <summary>
        /// Business fax.
        /// </summary>
        BusinessFax,

        /// <summary>
        /// Other fax.
        /// </summary>
        OtherFax,

        /// <summary>
        /// Pager.
        /// </summary>
        Pager,

        /// <summary>
        /// Radio.
        /// </summary>
        Radio,

        /// <summary>
        /// Other.
        /// </summary>
        Other
    }
}
