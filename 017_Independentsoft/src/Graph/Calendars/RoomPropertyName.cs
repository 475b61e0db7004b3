// Names used in json, called by 017's Graph files and missing from the repo; written like the *PropertyName classes beside them.
namespace Independentsoft.Graph.Calendars
{
	public static class RoomPropertyName
	{
		public const string Address = "address";
		public const string AudioDeviceName = "audioDeviceName";
		public const string BookingType = "bookingType";
		public const string Building = "building";
		public const string Capacity = "capacity";
		public const string DisplayDeviceName = "displayDeviceName";
		public const string DisplayName = "displayName";
		public const string EmailAddress = "emailAddress";
		public const string FloorLabel = "floorLabel";
		public const string FloorNumber = "floorNumber";
		public const string GeoCoordinates = "geoCoordinates";
		public const string IsWheelchairAccessible = "isWheelchairAccessible";
		public const string Label = "label";
		public const string Nickname = "nickname";
		public const string Phone = "phone";
		public const string Tags = "tags";
		public const string VideoDeviceName = "videoDeviceName";
	}
}
