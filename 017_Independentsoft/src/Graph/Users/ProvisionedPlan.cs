/*
 * Holds three read-only strings read from a parsed JSON object by the internal constructor. The
 * public constructor leaves all three null, and the class writes no JSON.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
	public class ProvisionedPlan 
	{
        private readonly string capabilityStatus;
        private readonly string provisioningStatus;
        private readonly string service;

        public string CapabilityStatus { get { return capabilityStatus; } }

        public string ProvisioningStatus { get { return provisioningStatus; } }

        public string Service { get { return service; } }

		public ProvisionedPlan()
		{
		}

        internal ProvisionedPlan(JsonObject obj) 
        {
            capabilityStatus = obj.GetStringValue("capabilityStatus");
            provisioningStatus = obj.GetStringValue("provisioningStatus");
            service = obj.GetStringValue("service");
        }
	}
}
