/*
 * Holds one candidate location for a calendar location constraint, filled either by the caller
 * through its public fields or from a parsed JSON object by the internal constructor. ToString
 * returns the display name, which is null when the JSON had no displayName.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class LocationConstraintItem
    {
        public PhysicalAddress Address;
        public OutlookGeoCoordinates Coordinates;
        public String DisplayName;
        public String EmailAddress;
        public String Uri;
        /// <summary>
        /// Stays Default unless the JSON supplies a locationType, because the constructor only
        /// overwrites it when that string is not null.
        /// </summary>
        public LocationType Type = LocationType.Default;
        public String UniqueId;
        public String UniqueIdType;
        public Boolean ResolveAvailability;

        public LocationConstraintItem()
        {

        }

        internal LocationConstraintItem(JsonObject jsonObject)
        {
            // The nested address and coordinates objects are built only when present, so either
            // field stays null when its key is absent.
            JsonObject addressObject = jsonObject.GetObjectValue("address");

            if (addressObject != null)
            {
                Address = new PhysicalAddress(addressObject);
            }

            JsonObject coordinatesObject = jsonObject.GetObjectValue("coordinates");

            if (coordinatesObject != null)
            {
                Coordinates = new OutlookGeoCoordinates(coordinatesObject);
            }

            this.DisplayName = jsonObject.GetStringValue("displayName");
            this.EmailAddress = jsonObject.GetStringValue("email");
            this.Uri = jsonObject.GetStringValue("locationUri");

            String typeString = jsonObject.GetStringValue("locationType");

            if (typeString != null)
            {
                Type = typeString.ToLocationType();
            }

            this.UniqueId = jsonObject.GetStringValue("uniqueId");
            this.UniqueIdType = jsonObject.GetStringValue("uniqueIdType");
            // The JSON key here is "resolveAvailability".
            this.ResolveAvailability = jsonObject.GetBooleanValue("resolveAvailability");
        }

        public override String ToString()
        {
            return DisplayName;
        }
    }
}
