namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class PhonePropertyName
    {
        /// <summary>
        /// JSON keys for a phone number and its type.
        /// </summary>
        public const string Number = "number";

        public const string Type = "type";
    }
}
