// Names used in json, called by 017's Graph files and missing from the repo; written like the *PropertyName classes beside them.
namespace Independentsoft.Graph.Calendars
{
	public static class RoomListPropertyName
	{
		public const string Address = "address";
		public const string DisplayName = "displayName";
		public const string EmailAddress = "emailAddress";
		public const string GeoCoordinates = "geoCoordinates";
		public const string Phone = "phone";
	}
}
