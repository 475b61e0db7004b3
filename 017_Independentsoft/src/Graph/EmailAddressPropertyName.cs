namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class EmailAddressPropertyName
    {
        /// <summary>
        /// JSON keys for an email address and its display name.
        /// </summary>
        public const string Address = "address";

        public const string Name = "name";
    }
}
