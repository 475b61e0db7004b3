/*
 * Holds three doubles read from "altitude", "latitude" and "longitude"; all three are public
 * fields that callers may overwrite.
 */
namespace Independentsoft.Graph.Files
{
	public class GeoCoordinates
	{
		public double Altitude;
		public double Latitude;
		public double Longitude;

		public GeoCoordinates()
		{

		}

		internal GeoCoordinates(Independentsoft.Json.Parser.JsonObject json)
		{
			Altitude = json.GetDoubleValue("altitude");
			Latitude = json.GetDoubleValue("latitude");
			Longitude = json.GetDoubleValue("longitude");
		}
	}
}
