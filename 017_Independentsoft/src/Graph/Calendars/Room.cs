using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Room info.
    /// </summary>
    public class Room : IUpdatable
    {
        /// <summary>
        ///The unique identifier of the room.
        /// </summary>
        public string Id;

        /// <summary>
        /// The physical address of the place.
        /// </summary>
        public PhysicalAddress Address;

        /// <summary>
        ///Indicates information about the audio device that is available in the room, for example: mics and speakers.
        /// </summary>
        public string AudioDeviceName;

        /// <summary>
        /// Left at its default when the JSON has no bookingType; the update writer then omits it
        /// unless it is named explicitly.
        /// </summary>
        public BookingType BookingType;

        /// <summary>
        /// The building in which the room is located.
        /// </summary>
        public string Building;

        /// <summary>
        /// The seating capacity of the room.
        /// </summary>
        public string Capacity;

        /// <summary>
        /// The display name of the room.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Indicates information about the display that is available in the room.
        /// </summary>
        public string DisplayDeviceName;

        /// <summary>
        /// The SMTP address of the room.
        /// </summary>
        public string EmailAddress;

        /// <summary>
        /// Indicates the floor on which the room is located.
        /// </summary>
        public string FloorLabel;

        /// <summary>
        /// The floor number on which the room is located.
        /// </summary>
        public string FloorNumber;

        /// <summary>
        /// Geo coordinates of the place.
        /// </summary>
        public OutlookGeoCoordinates GeoCoordinates;

        /// <summary>
        /// True if the room is wheelchair accessible.
        /// </summary>
        public bool IsWheelchairAccessible;

        /// <summary>
        /// Indicates the label given to the room, for example: “Conf room 3a”.
        /// </summary>
        public string Label;

        /// <summary>
        /// Indicates the nickname given to the room, for example: “room3a”.
        /// </summary>
        public string Nickname;

        /// <summary>
        /// The telephone number of the room.
        /// </summary>
        public string Phone;

        /// <summary>
        /// Indicates searchable tags that are applied to the room. Tags are specific attributes that help describe the room. For example “whiteboard”, “TV”.
        /// </summary>
        public IList<string> Tags
        {
            // The list is read-only as a reference, so callers add and remove tags on this one
            // instance instead of replacing it.
            get { return tags; }
        }

        /// <summary>
        /// Indicates video conferencing capabilities that are available in the room, including information about the type of device that is available.
        /// </summary>
        public string VideoDeviceName;

        private readonly IList<string> tags = new List<string>();

        /// <summary>
        /// Initializes a new instance of the Room class.
        /// </summary>
        public Room()
        {
        }

        /// <summary>
        /// Builds a room from a service response. Absent string fields stay null, which later keeps
        /// them out of a full update.
        /// </summary>
        internal Room(JsonObject e)
        {
            // The id is read with the item-level name, not a room-specific one.
            Id = e.GetStringValue(ItemPropertyName.Id);

            JsonObject addressObject = e.GetObjectValue(RoomPropertyName.Address);

            // A missing address object leaves Address null rather than an empty address.
            if (addressObject is object)
            {
                Address = new PhysicalAddress(addressObject);
            }

            AudioDeviceName = e.GetStringValue(RoomPropertyName.AudioDeviceName);
            string stringValue = e.GetStringValue(RoomPropertyName.BookingType);

            // Only a present value is mapped, so a missing bookingType keeps the enum default.
            if (stringValue is object)
            {
                BookingType = EnumExtension.GetBookingType(stringValue);
            }

            Building = e.GetStringValue(RoomPropertyName.Building);
            // Capacity and floor number are kept as strings exactly as received, with no numeric
            // parsing.
            Capacity = e.GetStringValue(RoomPropertyName.Capacity);
            DisplayName = e.GetStringValue(RoomPropertyName.DisplayName);
            DisplayDeviceName = e.GetStringValue(RoomPropertyName.DisplayDeviceName);
            EmailAddress = e.GetStringValue(RoomPropertyName.EmailAddress);
            FloorLabel = e.GetStringValue(RoomPropertyName.FloorLabel);
            FloorNumber = e.GetStringValue(RoomPropertyName.FloorNumber);
            JsonObject geoCoordinatesObject = e.GetObjectValue(RoomPropertyName.GeoCoordinates);

            if (geoCoordinatesObject is object)
            {
                GeoCoordinates = new OutlookGeoCoordinates(geoCoordinatesObject);
            }

            IsWheelchairAccessible = e.GetBooleanValue(RoomPropertyName.IsWheelchairAccessible);
            Label = e.GetStringValue(RoomPropertyName.Label);
            Nickname = e.GetStringValue(RoomPropertyName.Nickname);
            Phone = e.GetStringValue(RoomPropertyName.Phone);

            // Tags are appended, not replaced, so this relies on the list starting empty in this
            // constructor.
            foreach (string item in e.GetStringArrayValues(RoomPropertyName.Tags))
            {
                Tags.Add(item);
            }

            VideoDeviceName = e.GetStringValue(RoomPropertyName.VideoDeviceName);
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With no names given, every field that is set is written; with names given, exactly those
        /// fields are written, even when null or default.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {

            // Null is treated like an empty list, so both mean "send all set fields".
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // Each fragment from CreateJson is appended directly, so it is expected to end with a
            // comma that is trimmed at the end.
            if (propertyNames.Contains(RoomPropertyName.Address) || (propertyNames.Count == 0 && Address is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Address, Address);
            }

            if (propertyNames.Contains(RoomPropertyName.AudioDeviceName) || (propertyNames.Count == 0 && AudioDeviceName is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.AudioDeviceName, AudioDeviceName);
            }

            // In full mode an enum equal to its default is skipped, so the default value can only
            // be sent by naming this property.
            if (propertyNames.Contains(RoomPropertyName.BookingType) || (propertyNames.Count == 0 && BookingType != default(BookingType)))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.BookingType, BookingType.ToPropertyValue());
            }

            if (propertyNames.Contains(RoomPropertyName.Building) || (propertyNames.Count == 0 && Building is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Building, Building);
            }

            if (propertyNames.Contains(RoomPropertyName.Capacity) || (propertyNames.Count == 0 && Capacity is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Capacity, Capacity);
            }

            if (propertyNames.Contains(RoomPropertyName.DisplayName) || (propertyNames.Count == 0 && DisplayName is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.DisplayName, DisplayName);
            }

            if (propertyNames.Contains(RoomPropertyName.DisplayDeviceName) || (propertyNames.Count == 0 && DisplayDeviceName is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.DisplayDeviceName, DisplayDeviceName);
            }

            if (propertyNames.Contains(RoomPropertyName.EmailAddress) || (propertyNames.Count == 0 && EmailAddress is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.EmailAddress, EmailAddress);
            }

            if (propertyNames.Contains(RoomPropertyName.FloorLabel) || (propertyNames.Count == 0 && FloorLabel is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.FloorLabel, FloorLabel);
            }

            if (propertyNames.Contains(RoomPropertyName.FloorNumber) || (propertyNames.Count == 0 && FloorNumber is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.FloorNumber, FloorNumber);
            }

            if (propertyNames.Contains(RoomPropertyName.GeoCoordinates) || (propertyNames.Count == 0 && GeoCoordinates is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.GeoCoordinates, GeoCoordinates);
            }

            // False is the default, so clearing wheelchair access needs this property named
            // explicitly.
            if (propertyNames.Contains(RoomPropertyName.IsWheelchairAccessible) || (propertyNames.Count == 0 && IsWheelchairAccessible != default(bool)))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.IsWheelchairAccessible, IsWheelchairAccessible);
            }

            if (propertyNames.Contains(RoomPropertyName.Label) || (propertyNames.Count == 0 && Label is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Label, Label);
            }

            if (propertyNames.Contains(RoomPropertyName.Nickname) || (propertyNames.Count == 0 && Nickname is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Nickname, Nickname);
            }

            if (propertyNames.Contains(RoomPropertyName.Phone) || (propertyNames.Count == 0 && Phone is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.Phone, Phone);
            }

            // An empty tag list is skipped in full mode; naming Tags sends it even when empty,
            // which clears the tags.
            if (propertyNames.Contains(RoomPropertyName.Tags) || (propertyNames.Count == 0 && Tags.Count > 0))
            {
                json += ResourceHelper.CreateArrayJson(RoomPropertyName.Tags, Tags);
            }

            if (propertyNames.Contains(RoomPropertyName.VideoDeviceName) || (propertyNames.Count == 0 && VideoDeviceName is object))
            {
                json += ResourceHelper.CreateJson(RoomPropertyName.VideoDeviceName, VideoDeviceName);
            }

            // Removes the trailing comma from the last fragment. With no fields written the result
            // is "{}".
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
            // Returns null when the display name was never set.
            return DisplayName;
        }
    }
}
