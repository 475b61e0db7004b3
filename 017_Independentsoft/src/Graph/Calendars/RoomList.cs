using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Room list info.
    /// </summary>
    public class RoomList : IUpdatable
    {
        /// <summary>
        /// The unique identifier.
        /// </summary>
        public string Id;

        /// <summary>
        /// The room list’s physical address.
        /// </summary>
        public PhysicalAddress Address;

        /// <summary>
        /// The room list’s display name.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// The room list’s email address.
        /// </summary>
        public string EmailAddress;

        /// <summary>
        /// The room list’s geographic coordinates.
        /// </summary>
        public OutlookGeoCoordinates GeoCoordinates;

        /// <summary>
        /// The room list’s telephone number.
        /// </summary>
        public string Phone;

        /// <summary>
        /// Initializes a new instance of the RoomList class.
        /// </summary>
        public RoomList()
        {
        }

        /// <summary>
        /// Builds a room list from a service response. Fields missing from the JSON stay null.
        /// </summary>
        internal RoomList(JsonObject e)
        {
            Id = e.GetStringValue(ItemPropertyName.Id);

            JsonObject addressObject = e.GetObjectValue(RoomListPropertyName.Address);

            if (addressObject is object)
            {
                Address = new PhysicalAddress(addressObject);
            }

            DisplayName = e.GetStringValue(RoomListPropertyName.DisplayName);
            EmailAddress = e.GetStringValue(RoomListPropertyName.EmailAddress);
            JsonObject geoCoordinatesObject = e.GetObjectValue(RoomListPropertyName.GeoCoordinates);

            if (geoCoordinatesObject is object)
            {
                GeoCoordinates = new OutlookGeoCoordinates(geoCoordinatesObject);
            }

            Phone = e.GetStringValue(RoomListPropertyName.Phone);
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// An empty or null list sends every non-null field; a non-empty list sends only the named
        /// fields, null ones included.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {

            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // Fragments are joined without separators, so each one is expected to carry its own
            // trailing comma.
            if (propertyNames.Contains(RoomListPropertyName.Address) || (propertyNames.Count == 0 && Address is object))
            {
                json += ResourceHelper.CreateJson(RoomListPropertyName.Address, Address);
            }

            if (propertyNames.Contains(RoomListPropertyName.DisplayName) || (propertyNames.Count == 0 && DisplayName is object))
            {
                json += ResourceHelper.CreateJson(RoomListPropertyName.DisplayName, DisplayName);
            }

            if (propertyNames.Contains(RoomListPropertyName.EmailAddress) || (propertyNames.Count == 0 && EmailAddress is object))
            {
                json += ResourceHelper.CreateJson(RoomListPropertyName.EmailAddress, EmailAddress);
            }

            if (propertyNames.Contains(RoomListPropertyName.GeoCoordinates) || (propertyNames.Count == 0 && GeoCoordinates is object))
            {
                json += ResourceHelper.CreateJson(RoomListPropertyName.GeoCoordinates, GeoCoordinates);
            }

            if (propertyNames.Contains(RoomListPropertyName.Phone) || (propertyNames.Count == 0 && Phone is object))
            {
                json += ResourceHelper.CreateJson(RoomListPropertyName.Phone, Phone);
            }

            // Removes the last fragment's comma; if nothing was written the result is "{}".
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns> A string that represents the current object.</returns>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
