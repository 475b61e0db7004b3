/*
 * Describes the state of one license assignment as read from JSON. Read-only properties expose
 * values that only the internal constructor sets. The enum fields start at Others and Disabled,
 * and those defaults survive whenever the matching JSON key is absent.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Users
{
    public class LicenseAssignmentState
    {
        private readonly string assignedByGroup;
        /// <summary>
        /// Starts as an empty list, so a default-constructed instance never returns null here. The
        /// JSON constructor replaces it with whatever GetStringArrayValues returns.
        /// </summary>
        private readonly IList<string> disabledPlans = new List<string>();
        private readonly LicenseAssignmentFailureError error = LicenseAssignmentFailureError.Others;
        private readonly string skuId;
        private readonly AssignmentState state = AssignmentState.Disabled;

        public string AssignedByGroup
        {
            get
            {
                return assignedByGroup;
            }
        }

        public IList<string> DisabledPlans
        {
            get
            {
                return disabledPlans;
            }
        }

        public LicenseAssignmentFailureError Error
        {
            get
            {
                return error;
            }
        }

        public string SkuId
        {
            get
            {
                return skuId;
            }
        }

        public AssignmentState State
        {
            get
            {
                return state;
            }
        }

        public LicenseAssignmentState()
        {

        }

        internal LicenseAssignmentState(JsonObject jsonObject)
        {
            assignedByGroup = jsonObject.GetStringValue("assignedByGroup");
            disabledPlans = jsonObject.GetStringArrayValues("disabledPlans");

            var errorStr = jsonObject.GetStringValue("error");

            if (errorStr != null)
            {
                // Parsing matches member names exactly, including case, and throws
                // ArgumentException on text that names no member. The same holds for state below.
                error = (LicenseAssignmentFailureError)Enum.Parse(typeof(LicenseAssignmentFailureError), errorStr);
            }

            skuId = jsonObject.GetStringValue("skuId");

            var stateStr = jsonObject.GetStringValue("state");

            if (stateStr != null)
            {
                state = (AssignmentState)Enum.Parse(typeof(AssignmentState), stateStr);
            }
        }
    }
}
