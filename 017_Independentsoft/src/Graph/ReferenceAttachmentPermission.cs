namespace Independentsoft.Graph
{
    /// <summary>
    /// Type of permission a sharing link has.
    /// </summary>
    public enum ReferenceAttachmentPermission
    {
        /// <summary>
        /// Other.
        /// </summary>
        Other,

        /// <summary>
        /// View.
        /// </summary>
        View,

        /// <summary>
        /// Edit.
        /// </summary>
        Edit,

        /// <summary>
        /// Anonymous view.
        /// </summary>
        AnonymousView,

        /// <summary>
        /// Anonymous edit.
        /// </summary>
        AnonymousEdit,

        /// <summary>
        /// Organization view.
        /// </summary>
        OrganizationView,

        /// <summary>
        /// Organization edit.
        /// </summary>
        OrganizationEdit,

        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
