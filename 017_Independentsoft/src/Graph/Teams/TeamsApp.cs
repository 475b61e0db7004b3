/*
 * Teams app entry parsed from JSON: Id is fixed at parse time, while the other values are public
 * fields a caller may change.
 */
namespace Independentsoft.Graph.Teams
{
    public class TeamsApp
    {
        private readonly string id;
        public string Id  { get { return id; } }
        public string ExternalId;
        public string DisplayName;
        public TeamsAppDistributionMethod DistributionMethod;

        public TeamsApp()
        {
        }

        internal TeamsApp(Json.Parser.JsonObject objectValue)
        {
            this.id = objectValue.GetStringValue("id");
            this.ExternalId = objectValue.GetStringValue("externalId");
            this.DisplayName = objectValue.GetStringValue("displayName");

            // The distribution method is converted only when present; otherwise the field keeps
            // its enum default value.
            string distributionMethod = objectValue.GetStringValue("distributionMethod");

            if (distributionMethod != null)
            {
                this.DistributionMethod = TypeConverter.ToTeamsAppDistributionMethod(distributionMethod);
            }
        }

        /// <summary>
        /// Returns DisplayName, which is null when absent from the JSON.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
