/*
 * Holds geographic coordinates for a location, with double.MinValue in each field as the 'not set'
 * marker. The internal constructor copies all five values from Graph JSON. ToCreateJson and
 * ToUpdateJson write back only fields above that marker, unless ToUpdateJson is given explicit key
 * names.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class OutlookGeoCoordinates : ICreatable, IUpdatable
    {
        /// <summary>
        /// double.MinValue is the smallest finite double, so any real reading compares greater and
        /// counts as set, including negative latitudes and longitudes.
        /// </summary>
        public double Accuracy { set; get; } = double.MinValue;

        public double Altitude { set; get; } = double.MinValue;

        public double AltitudeAccuracy { set; get; } = double.MinValue;

        public double Latitude { set; get; } = double.MinValue;

        public double Longitude { set; get; } = double.MinValue;
        
        public OutlookGeoCoordinates()
        {
        }

        internal OutlookGeoCoordinates(JsonObject json)
        {
            Accuracy = json.GetDoubleValue("accuracy");
            Altitude = json.GetDoubleValue("altitude");
            AltitudeAccuracy = json.GetDoubleValue("altitudeAccuracy");
            Latitude = json.GetDoubleValue("latitude");
            Longitude = json.GetDoubleValue("longitude");
        }


        public string ToCreateJson()
        {
            string json = "{";

            // Each test passes for any finite value other than the marker. NaN fails every
            // comparison, so it is also left out. With only Latitude = 47.5 set, the result holds
            // just the latitude property.
            if (Accuracy > double.MinValue)
            {
                json += JsonUtil.CreateDoubleProperty("accuracy", Accuracy);
            }

            if (Altitude > double.MinValue)
            {                    
                json += JsonUtil.CreateDoubleProperty("altitude", Altitude);
            }

            if (AltitudeAccuracy > double.MinValue)
            {
                json += JsonUtil.CreateDoubleProperty("altitudeAccuracy", AltitudeAccuracy);
            }

            if (Latitude > double.MinValue)
            {
                json += JsonUtil.CreateDoubleProperty("latitude", Latitude);
            }

            if (Longitude > double.MinValue)
            {
                json += JsonUtil.CreateDoubleProperty("longitude", Longitude);
            }
           
            // Strips trailing commas so the final property ends cleanly; with nothing set the
            // output is {}.
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list sends every field above the marker. A non-empty list sends exactly
        /// the listed keys, even ones still at double.MinValue, and ignores the rest; for example,
        /// ["altitude"] yields only altitude.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("accuracy") || propertyNames.Count == 0 && Accuracy > double.MinValue)
            {
                json += JsonUtil.UpdateDoubleProperty("accuracy", Accuracy);
            }

            if (propertyNames.Contains("altitude") || propertyNames.Count == 0 && Altitude > double.MinValue)
            {
                json += JsonUtil.UpdateDoubleProperty("altitude", Altitude);
            }

            if (propertyNames.Contains("altitudeAccuracy") || propertyNames.Count == 0 && AltitudeAccuracy > double.MinValue)
            {
                json += JsonUtil.UpdateDoubleProperty("altitudeAccuracy", AltitudeAccuracy);
            }

            if (propertyNames.Contains("latitude") || propertyNames.Count == 0 && Latitude > double.MinValue)
            {
                json += JsonUtil.UpdateDoubleProperty("latitude", Latitude);
            }

            if (propertyNames.Contains("longitude") || propertyNames.Count == 0 && Longitude > double.MinValue)
            {
                json += JsonUtil.UpdateDoubleProperty("longitude", Longitude);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
