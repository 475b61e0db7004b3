/*
 * Carries one flag read from the "upgradeAvailable" JSON key; the parameterless constructor leaves
 * it false.
 */
using Independentsoft.Json.Parser;
using Independentsoft.Graph;

namespace Independentsoft.Graph.Files
{
    public class StoragePlanInformation
    {
        /// <summary>
        /// The explicit false matches the bool default, so an instance built without JSON reports
        /// no upgrade.
        /// </summary>
        private readonly bool upgradeAvailable = false;

        public bool UpgradeAvailable
        {
            get { return upgradeAvailable; }
        }

        public StoragePlanInformation()
        {
        }

        internal StoragePlanInformation(JsonObject e)
        {
            upgradeAvailable = e.GetBooleanValue("upgradeAvailable");
        }
    }
}
