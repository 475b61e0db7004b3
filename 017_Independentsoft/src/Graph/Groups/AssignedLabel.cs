namespace Independentsoft.Graph.Groups
{
    /// <summary>
    /// Represents a label that can be assigned to a Microsoft 365 group.
    /// </summary>
    public class AssignedLabel
    {
        /// <summary>
        /// Identifier of the label.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Display name of the label.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Initializes a new instance of the AssignedLabel class.
        /// </summary>
        public AssignedLabel()
        {
        }

        /// <summary>
        /// The service sends the identifier under "labelId", not "id". Either value stays null when
        /// its key is absent.
        /// </summary>
        internal AssignedLabel(Json.Parser.JsonObject e)
        {
            Id = e.GetStringValue("labelId");
            DisplayName = e.GetStringValue("displayName");
        }

        /// <summary>
        /// Gets display name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // May return null when the JSON had no displayName.
            return DisplayName;
        }
    }
}
