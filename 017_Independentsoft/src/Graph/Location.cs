/*
 * Models a meeting or event location and converts it to and from the service's JSON. The internal
 * constructor fills properties from a parsed JsonObject, mapping JSON names such as
 * locationEmailAddress and locationUri onto EmailAddress and Uri. ToCreateJson writes only the
 * properties that have values. ToUpdateJson writes either every non-null property or exactly the
 * names a caller lists. Both builders concatenate property fragments after an opening brace and
 * close the object once trailing commas are removed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class Location : ICreatable, IUpdatable
    {
        public PhysicalAddress Address { set; get; }
        public OutlookGeoCoordinates Coordinates { set; get; }
        public string DisplayName { set; get; }
        public string EmailAddress { set; get; }
        /// <summary>
        /// Default acts as the unset marker: both JSON builders omit locationType while Type holds
        /// it, and parsing keeps it when the JSON has no locationType.
        /// </summary>
        public LocationType Type { set; get; } = LocationType.Default;
        public string Uri { set; get; }
        public string UniqueId { set; get; }
        public string UniqueIdType { set; get; }

        public Location()
        {
        }

        internal Location(JsonObject json)
        {
            // Nested objects are built only when present, so a missing address or coordinates
            // leaves the property null rather than an empty object.
            JsonObject addressJson = json.GetObjectValue("address");

            if (addressJson != null)
            {
                Address = new PhysicalAddress(addressJson);
            }

            JsonObject coordinatesJson = json.GetObjectValue("coordinates");

            if (coordinatesJson != null)
            {
                Coordinates = new OutlookGeoCoordinates(coordinatesJson);
            }

            DisplayName = json.GetStringValue("displayName");
            EmailAddress = json.GetStringValue("locationEmailAddress");
            Uri = json.GetStringValue("locationUri");

            string type = json.GetStringValue("locationType");

            // A missing locationType keeps the Default initializer value instead of being parsed.
            if (type != null)
            {
                Type = EnumUtil.ParseLocationType(type);
            }

            UniqueId = json.GetStringValue("uniqueId");
            UniqueIdType = json.GetStringValue("uniqueIdType");
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (Address != null)
            {
                json += JsonUtil.CreateObjectProperty("address", Address);
            }

            if (Coordinates != null)
            {
                json += JsonUtil.CreateObjectProperty("coordinates", Coordinates);
            }

            // Create skips null and empty strings alike, whereas ToUpdateJson's default mode skips
            // only null, so an empty DisplayName is sent on update but not on create.
            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonUtil.CreateStringProperty("displayName", DisplayName);
            }

            if (!string.IsNullOrEmpty(EmailAddress))
            {
                json += JsonUtil.CreateStringProperty("locationEmailAddress", EmailAddress);
            }

            if (!string.IsNullOrEmpty(Uri))
            {
                json += JsonUtil.CreateStringProperty("locationUri", Uri);
            }

            if (Type != LocationType.Default)
            {
                json += JsonUtil.CreateStringProperty("locationType", EnumUtil.LocationTypeToString(Type));
            }

            // TrimEnd removes any commas at the end of the accumulated text before the closing
            // brace; when nothing was appended the result is {}.
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is treated as empty, which selects the mode below that writes all
            // non-null properties.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // Because && binds tighter than ||, each test reads: named explicitly, or no names
            // given and the value is set. Names are matched case-sensitively against the JSON
            // names, so ["locationEmailAddress"] writes only that property, even when EmailAddress
            // is null.
            if (propertyNames.Contains("address") || propertyNames.Count == 0 && Address != null)
            {
                json += JsonUtil.UpdateObjectProperty("address", Address);
            }

            if (propertyNames.Contains("coordinates") || propertyNames.Count == 0 && Coordinates != null)
            {
                json += JsonUtil.UpdateObjectProperty("coordinates", Coordinates);
            }

            if (propertyNames.Contains("displayName") || propertyNames.Count == 0 && DisplayName != null)
            {
                json += JsonUtil.UpdateStringProperty("displayName", DisplayName);
            }

            if (propertyNames.Contains("locationEmailAddress") || propertyNames.Count == 0 && EmailAddress != null)
            {
                json += JsonUtil.UpdateStringProperty("locationEmailAddress", EmailAddress);
            }

            if (propertyNames.Contains("locationUri") || propertyNames.Count == 0 && Uri != null)
            {
                json += JsonUtil.UpdateStringProperty("locationUri", Uri);
            }

            if (propertyNames.Contains("locationType") || propertyNames.Count == 0 && Type != LocationType.Default)
            {
                json += JsonUtil.UpdateStringProperty("locationType", EnumUtil.LocationTypeToString(Type));
            }

            if (propertyNames.Contains("uniqueId") || propertyNames.Count == 0 && UniqueId != null)
            {
                json += JsonUtil.UpdateStringProperty("uniqueId", UniqueId);
            }

            if (propertyNames.Contains("uniqueIdType") || propertyNames.Count == 0 && UniqueIdType != null)
            {
                json += JsonUtil.UpdateStringProperty("uniqueIdType", UniqueIdType);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns DisplayName, which may be null.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
