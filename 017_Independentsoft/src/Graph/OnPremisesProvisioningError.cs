/*
 * Exposes a read-only record of an on-premises provisioning error, filled once from Graph JSON by
 * the internal constructor. The public constructor leaves every value at its default: null strings
 * and DateTime.MinValue.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class OnPremisesProvisioningError
    {
        private readonly string category;
        /// <summary>
        /// Backs OccurredTime and is read from the occurredDateTime key.
        /// </summary>
        private readonly DateTime occuredTime;
        private readonly string propertyCausingError;
        private readonly string value;

        public string Category
        {
            get
            {
                return category;
            }
        }

        public DateTime OccurredTime
        {
            get
            {
                return occuredTime;
            }
        }

        public string PropertyCausingError
        {
            get
            {
                return propertyCausingError;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public OnPremisesProvisioningError()
        {
        }
        
        internal OnPremisesProvisioningError(JsonObject json)
        {
            // Each value is read once here; with no setters, the object cannot change afterwards.
            category = json.GetStringValue("category");
            occuredTime = json.GetDateTimeValue("occurredDateTime");
            propertyCausingError = json.GetStringValue("propertyCausingError");
            value = json.GetStringValue("value");
        }
    }
}
