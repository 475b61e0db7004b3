/*
 * Holds one postal address with optional geographic coordinates and a location source, and moves
 * it between an XML reader and an XML string. The internal constructor hands a reader to Parse,
 * which fills fields from matching child elements until it reaches the end of the address element.
 * ToXml later writes the set fields back out under a wrapper name the caller chooses. Both sides
 * share one convention for absence: null for strings, double.MinValue for numbers and
 * LocationSource.None for the source, so unset values are left out of the output.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a postal address for an aggregated result.
	/// </summary>
	public class PersonaPostalAddress
	{
		private string street;
		private string city;
		private string state;
		private string country;
		private string postalCode;
		private string postOfficeBox;
        private string type;
        /// <summary>
        /// double.MinValue marks a number as unset. Parse keeps it when the element is empty, and
        /// ToXml writes a number only when it is strictly greater, so assigning double.MinValue
        /// through a property also drops it from the output.
        /// </summary>
        private double latitude = double.MinValue;
        private double longitude = double.MinValue;
        private double accuracy = double.MinValue;
        private double altitude = double.MinValue;
        private double altitudeAccuracy = double.MinValue;
        private string formattedAddress;
        private string locationUri;
        /// <summary>
        /// Has no initializer, so it starts at the enum's default value; Parse changes it only when
        /// the LocationSource text is not empty.
        /// </summary>
        private LocationSource locationSource;

        /// <summary>
        /// Initializes a new instance of the PersonaPostalAddress class. 
        /// </summary>
        public PersonaPostalAddress()
		{
		}

        /// <summary>
        /// Expects the reader at the opening tag of the element whose local name is
        /// parentElementName. On return the reader sits on that element's end tag, or on the start
        /// tag itself if the element was empty, and the caller decides how to move on.
        /// </summary>
        internal PersonaPostalAddress(XmlTextReader reader, string parentElementName)
        {
            Parse(reader, parentElementName);
        }

        private void Parse(XmlTextReader reader, string parentElementName)
        {
            // Each pass tests the current node against the known child names, then checks for the
            // end of the parent, then advances one node. Elements with other names are passed over
            // by the Read call, and a repeated child overwrites the earlier value.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Street" && reader.NamespaceURI == Namespace.T1)
                {
                    // ReadString returns the element's text, so an empty element gives an empty
                    // string rather than null, and ToXml would then write it back as an empty
                    // element.
                    street = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "City" && reader.NamespaceURI == Namespace.T1)
                {
                    city = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == Namespace.T1)
                {
                    state = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Country" && reader.NamespaceURI == Namespace.T1)
                {
                    country = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PostalCode" && reader.NamespaceURI == Namespace.T1)
                {
                    postalCode = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PostOfficeBox" && reader.NamespaceURI == Namespace.T1)
                {
                    postOfficeBox = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Namespace.T1)
                {
                    type = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Latitude" && reader.NamespaceURI == Namespace.T1)
                {
                    // Numbers are parsed with the invariant culture, so "47.6" becomes 47.6
                    // whatever the thread culture is. Empty text leaves the double.MinValue marker
                    // in place, while text that is not a number makes double.Parse throw
                    // FormatException.
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        latitude = double.Parse(value, CultureInfo.InvariantCulture); ;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Longitude" && reader.NamespaceURI == Namespace.T1)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        longitude = double.Parse(value, CultureInfo.InvariantCulture); ;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Accuracy" && reader.NamespaceURI == Namespace.T1)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        accuracy = double.Parse(value, CultureInfo.InvariantCulture); ;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Altitude" && reader.NamespaceURI == Namespace.T1)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        altitude = double.Parse(value, CultureInfo.InvariantCulture); ;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "AltitudeAccuracy" && reader.NamespaceURI == Namespace.T1)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        altitudeAccuracy = double.Parse(value, CultureInfo.InvariantCulture); ;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FormattedAddress" && reader.NamespaceURI == Namespace.T1)
                {
                    formattedAddress = reader.ReadString();
                } 
                else if (reader.IsStartElement() && reader.LocalName == "LocationUri" && reader.NamespaceURI == Namespace.T1)
                {
                    locationUri = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LocationSource" && reader.NamespaceURI == Namespace.T1)
                {
                    // Empty text leaves locationSource unchanged; any other text is mapped to an
                    // enum value by Converter.ParseLocationSource.
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        locationSource = Converter.ParseLocationSource(value);
                    }
                }

                // This end test runs after the field checks, so an empty parent such as
                // <PostalAddress/> ends the loop on the first pass with nothing read. The
                // namespace must also match, so a same-named end tag from another namespace does
                // not stop parsing.
                if (reader.LocalName == parentElementName && reader.NamespaceURI == Namespace.T1 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moving one node at a time means an unrecognized element is stepped through
                // rather than skipped as a whole, so its children are tested against the same
                // names.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the address as an XML string: each set field becomes a child element in a fixed
        /// order, Street through LocationSource, and the result is wrapped in an element named by
        /// the name argument, which is inserted unescaped. With nothing set, ToXml("PostalAddress")
        /// returns "&lt;PostalAddress&gt;&lt;/PostalAddress&gt;".
        /// </summary>
        internal string ToXml(string name)
        {
            string xml = "";

            // Text fields are written whenever they are non-null, even if empty, and pass through
            // Util.EscapeXml. The child tags carry no prefix, so they fall in whatever default
            // namespace is in scope where the string is inserted.
            if (street != null)
            {
                xml += "<Street>" + Util.EscapeXml(street) + "</Street>";
            }
            if (city != null)
            {
                xml += "<City>" + Util.EscapeXml(city) + "</City>";
            }
            if (state != null)
            {
                xml += "<State>" + Util.EscapeXml(state) + "</State>";
            }
            if (country != null)
            {
                xml += "<Country>" + Util.EscapeXml(country) + "</Country>";
            }
            if (postalCode != null)
            {
                xml += "<PostalCode>" + Util.EscapeXml(postalCode) + "</PostalCode>";
            }
            if (postOfficeBox != null)
            {
                xml += "<PostOfficeBox>" + Util.EscapeXml(postOfficeBox) + "</PostOfficeBox>";
            }
            if (type != null)
            {
                xml += "<Type>" + Util.EscapeXml(type) + "</Type>";
            }
            // The strict comparison skips the double.MinValue marker, and NaN also fails it, so a
            // NaN value is omitted too. Written values use the invariant culture, so 47.6 appears
            // as "47.6".
            if (latitude > double.MinValue)
            {
                xml += "<Latitude>" + latitude.ToString(CultureInfo.InvariantCulture) + "</Latitude>";
            }
            if (longitude > double.MinValue)
            {
                xml += "<Longitude>" + longitude.ToString(CultureInfo.InvariantCulture) + "</Longitude>";
            }
            if (accuracy > double.MinValue)
            {
                xml += "<Accuracy>" + accuracy.ToString(CultureInfo.InvariantCulture) + "</Accuracy>";
            }
            if (altitude > double.MinValue)
            {
                xml += "<Altitude>" + altitude.ToString(CultureInfo.InvariantCulture) + "</Altitude>";
            }
            if (altitudeAccuracy > double.MinValue)
            {
                xml += "<AltitudeAccuracy>" + altitudeAccuracy.ToString(CultureInfo.InvariantCulture) + "</AltitudeAccuracy>";
            }
            if (formattedAddress != null)
            {
                xml += "<FormattedAddress>" + Util.EscapeXml(formattedAddress) + "</FormattedAddress>";
            }
            if (locationUri != null)
            {
                xml += "<LocationUri>" + Util.EscapeXml(locationUri) + "</LocationUri>";
            }
            // The source is written through Converter.ConvertLocationSource and is left out only
            // when it equals LocationSource.None.
            if (locationSource != LocationSource.None)
            {
                xml += "<LocationSource>" + Converter.ConvertLocationSource(locationSource) + "</LocationSource>";
            }
            // The wrapper is added after all children are appended, so the result is a single
            // element named by name even when it has no children.
            xml = "<" + name + ">" + xml + "</" + name + ">";

            return xml;
        }


        /// <summary>
        /// Street.
        /// </summary>
        public string Street
		{
			get
			{
				return street;
			}
			// Assigning null removes Street from the ToXml output, while an empty string still
			// produces an empty element.
			set
			{
				street = value;
			}
		}

		/// <summary>
		/// City.
		/// </summary>
		public string City
		{
			get
			{
				return city;
			}
			set
			{
				city = value;
			}
		}

		/// <summary>
		/// State.
		/// </summary>
		public string State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		/// <summary>
		/// Country.
		/// </summary>
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}

		/// <summary>
		/// Postal code. 
		/// </summary>
		public string PostalCode
		{
			get
			{
				return postalCode;
			}
			set
			{
				postalCode = value;
			}
		}

		/// <summary>
		/// Post office box.
		/// </summary>
		public string PostOfficeBox
		{
			get
			{
				return postOfficeBox;
			}
			set
			{
				postOfficeBox = value;
			}
		}

		/// <summary>
		/// A string that contains the type of address.
		/// </summary>
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

        /// <summary>
        /// Latitude of the location.
        /// </summary>
        public double Latitude
        {
            get
            {
                return latitude;
            }
            // The numeric setters do no range checking. Any double is stored, and ToXml later
            // treats only double.MinValue and NaN as absent.
            set
            {
                latitude = value;
            }
        }

        /// <summary>
        /// Longitude of the location. 
        /// </summary>
        public double Longitude
        {
            get
            {
                return longitude;
            }
            set
            {
                longitude = value;
            }
        }

        /// <summary>
        /// Accuracy of the latitude and longitude properties. 
        /// </summary>
        public double Accuracy
        {
            get
            {
                return accuracy;
            }
            set
            {
                accuracy = value;
            }
        }

        /// <summary>
        /// The altitude of the location.
        /// </summary>
        public double Altitude
        {
            get
            {
                return altitude;
            }
            set
            {
                altitude = value;
            }
        }

        /// <summary>
        /// Accuracy of the altitude property.
        /// </summary>
        public double AltitudeAccuracy
        {
            get
            {
                return altitudeAccuracy;
            }
            set
            {
                altitudeAccuracy = value;
            }
        }

        /// <summary>
        /// Formatted address suitable for displaying on a map. 
        /// </summary>
        public string FormattedAddress
        {
            get
            {
                return formattedAddress;
            }
            set
            {
                formattedAddress = value;
            }
        }

        /// <summary>
        /// URI of the location.
        /// </summary>
        public string LocationUri
        {
            get
            {
                return locationUri;
            }
            set
            {
                locationUri = value;
            }
        }

        /// <summary>
        /// Source of the location information as defined by the locationSource enumeration.
        /// </summary>
        public LocationSource LocationSource
        {
            get
            {
                return locationSource;
            }
            // Assigning LocationSource.None keeps the element out of the ToXml output.
            set
            {
                locationSource = value;
            }
        }
    }
}
