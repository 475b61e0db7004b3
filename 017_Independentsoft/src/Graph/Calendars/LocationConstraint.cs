/*
 * Holds location constraints: a required flag, a suggest-location flag and a list of candidate
 * locations. Callers can fill the public fields and the live list directly, or the internal
 * constructor can fill them from one JSON object.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class LocationConstraint
    {
        private readonly IList<LocationConstraintItem> locations = new List<LocationConstraintItem>();

        public IList<LocationConstraintItem> Locations
        {
            get
            {
                return locations;
            }
        }

        public Boolean IsRequired;
        public Boolean SuggestLocation;

        public LocationConstraint()
        {

        }

        internal LocationConstraint(JsonObject jsonObject)
        {
            this.IsRequired = jsonObject.GetBooleanValue("isRequired");

            // Each "locations" element is cast to JsonObject and parsed into a
            // LocationConstraintItem in array order. A non-object element throws
            // InvalidCastException.
            foreach (JsonValue value in jsonObject.GetArrayValues("locations"))
            {
                LocationConstraintItem locationConstraintItem = new LocationConstraintItem((JsonObject)value);
                Locations.Add(locationConstraintItem);
            }

            this.SuggestLocation = jsonObject.GetBooleanValue("suggestLocation");
        }
    }
}
