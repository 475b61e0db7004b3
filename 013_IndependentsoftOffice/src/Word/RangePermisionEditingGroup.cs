namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Unique identifier for a predefined group of users or custom group of users.
	/// </summary>
    public enum RangePermisionEditingGroup
    {
        /// <summary>
        ///  The users are members of the domain group DomainName\Administrators on a server.
        /// </summary>
        AdministratorsGroup,
        /// <summary>
        ///  The users are members of the domain group DomainName\Contributors on a server.
        /// </summary>
        ContributorsGroup,
        /// <summary>
        ///  The users are members of the current Outlook mail group.
        /// </summary>
        CurrentGroup,
        /// <summary>
        ///  The users are members of the domain group DomainName\Editors on a server.
        /// </summary>
        EditorsGroup,
        /// <summary>
        ///  The editing rights are for everyone.
        /// </summary>
        AllUsers,
        /// <summary>
        ///  The editing rights are only for the Outlook owner.
        /// </summary>
        NoUsers,
        /// <summary>
        ///  The users are administrators for the forms site where the form is located.
        /// </summary>
        OwnersGroup,
        /// <summary>
        /// None means no editing group, which is not the same as NoUsers. NoUsers gives rights only
        /// to the owner, while AllUsers gives them to everyone. The domain group members depend on
        /// the server domain where the document is stored.
        /// </summary>
        None
    }
}
