/*
 * Holds one plan assignment read from a JSON object. The internal constructor copies in the
 * assigned time, capability status, service and service plan id once, and read-only properties
 * then expose them. The public constructor leaves every field at its default, so AssignedTime is
 * DateTime.MinValue and the strings are null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Users
{
    public class AssignedPlan
    {
        private readonly DateTime assignedTime;
        private readonly string capabilityStatus;
        private readonly string service;
        private readonly string servicePlanId;

        public DateTime AssignedTime
        {
            get
            {
                return assignedTime;
            }
        }

        public string CapabilityStatus
        {
            get
            {
                return capabilityStatus;
            }
        }

        public string Service
        {
            get
            {
                return service;
            }
        }

        public string ServicePlanId
        {
            get
            {
                return servicePlanId;
            }
        }

        public AssignedPlan()
        {

        }

        /// <summary>
        /// Reads the four keys by their camel-case JSON names. What a missing key turns into is
        /// decided by the JsonObject getters.
        /// </summary>
        internal AssignedPlan(JsonObject jsonObject)
        {
            assignedTime = jsonObject.GetDateTimeValue("assignedTime");
            capabilityStatus = jsonObject.GetStringValue("capabilityStatus");
            service = jsonObject.GetStringValue("service");
            servicePlanId = jsonObject.GetStringValue("servicePlanId");
        }
    }
}
