/*
 * Holds one persona postal address (street fields, coordinates and a location source) and converts
 * it to and from Exchange Web Services XML in the types namespace. The internal constructor fills
 * the fields by walking a forward-only reader through the address's child elements.
 * ToPostalAddressXml builds the XML back as a string. String fields use null and numeric fields
 * use double.MinValue to mean unset, and the serializer writes an element only for set values, so
 * anything absent on input is also absent on output.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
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
		/// double.MinValue marks a coordinate as unset: parsing leaves it there when the element is
		/// missing or empty, and ToPostalAddressXml skips it.
		/// </summary>
		private double latitude = double.MinValue;
		private double longitude = double.MinValue;
        private double accuracy = double.MinValue;
        private double altitude = double.MinValue;
        private double altitudeAccuracy = double.MinValue;
		private string formattedAddress;
		private string locationUri;
		/// <summary>
		/// Starts at the enum's default value; only LocationSource.None is treated as unset when
		/// serializing.
		/// </summary>
		private LocationSource locationSource;

		public PersonaPostalAddress()
		{
		}

		/// <summary>
		/// The reader must be on or before the start tag named nodeName; on return it is left on
		/// that element's end tag, or on the element itself if it was empty, so the caller's own
		/// loop can recognise it.
		/// </summary>
		internal PersonaPostalAddress(XmlTextReader reader, string nodeName)
		{
			ParsePostalAddresses(reader, nodeName);
		}

		/// <summary>
		/// Each pass tests the current node against the known child names, stores a match, and then
		/// checks for the closing nodeName tag before advancing. Unknown elements are stepped over
		/// by Read. For example, with &lt;Value&gt;&lt;Street&gt;1
		/// Main&lt;/Street&gt;&lt;/Value&gt;, ReadString stores "1 Main" and stops on
		/// &lt;/Street&gt;, which is not the exit tag, so Read moves on and the loop breaks at
		/// &lt;/Value&gt;.
		/// </summary>
		private void ParsePostalAddresses(XmlTextReader reader, string nodeName)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Street" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					street = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "City" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					city = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					state = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Country" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					country = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "PostalCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					postalCode = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "PostOfficeBox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					postOfficeBox = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					type = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Latitude" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString gives an empty string for an empty element such as <t:Latitude/>,
					// so that case keeps the double.MinValue sentinel instead of reaching
					// double.Parse, which would throw.
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							// The invariant culture makes "47.6" parse as 47.6 whatever the thread
							// culture is; text that is not a number throws FormatException and
							// stops the whole parse.
							latitude = double.Parse(value, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Longitude" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							longitude = double.Parse(value, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Accuracy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							accuracy = double.Parse(value, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Altitude" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							altitude = double.Parse(value, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AltitudeAccuracy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							altitudeAccuracy = double.Parse(value, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "FormattedAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					formattedAddress = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "LocationUri" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					locationUri = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "LocationSource" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();

					if (value != null)
					{
						if (value.Length > 0)
						{
							// An empty LocationSource element leaves the field at its default
							// rather than calling the helper.
							locationSource = LocationSourceHelper.Parse(value);
						}
					}
				}


				// The exit test runs after any field read, so it also catches nodeName when it is
				// an empty element, e.g. <t:Value/>, where no end tag will follow.
				if (reader.LocalName == nodeName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

        /// <summary>
        /// Builds the XML by string concatenation in a fixed element order. Strings go through
        /// XmlCharacterValidator.EncodeString and numbers are written with the invariant culture.
        /// </summary>
        internal string ToPostalAddressXml(string nodeName)
		{			
			// The outer element gets nodeName exactly as passed, while the children carry the "t:"
			// prefix with no namespace declaration, so the surrounding request must bind "t".
			string xml = "<" + nodeName + ">";
			
			if(street != null)
			{
				xml += "<t:Street>" + XmlCharacterValidator.EncodeString(street) + "</t:Street>";
			}	

			if(city != null)
			{
				xml += "<t:City>" + XmlCharacterValidator.EncodeString(city) + "</t:City>";
			}	

			if(state != null)
			{
				xml += "<t:State>" + XmlCharacterValidator.EncodeString(state) + "</t:State>";
			}	

			if(country != null)
			{
				xml += "<t:Country>" + XmlCharacterValidator.EncodeString(country) + "</t:Country>";
			}	

			if(postalCode != null)
			{
				xml += "<t:PostalCode>" + XmlCharacterValidator.EncodeString(postalCode) + "</t:PostalCode>";
			}	

			if(postOfficeBox != null)
			{
				xml += "<t:PostOfficeBox>" + XmlCharacterValidator.EncodeString(postOfficeBox) + "</t:PostOfficeBox>";
			}	

			if(type != null)
			{
				xml += "<t:Type>" + XmlCharacterValidator.EncodeString(type) + "</t:Type>";
			}	

			// The strict > test skips the double.MinValue sentinel. NaN also fails the comparison,
			// so a NaN coordinate is left out rather than written.
			if(latitude > double.MinValue)
			{
				xml += "<t:Latitude>" + latitude.ToString(CultureInfo.InvariantCulture) + "</t:Latitude>";
			}	

			if(longitude > double.MinValue)
			{
				xml += "<t:Longitude>" + longitude.ToString(CultureInfo.InvariantCulture) + "</t:Longitude>";
			}	

			if(accuracy > double.MinValue)
			{
				xml += "<t:Accuracy>" + accuracy.ToString(CultureInfo.InvariantCulture) + "</t:Accuracy>";
			}

			if(altitude > double.MinValue)
			{
				xml += "<t:Altitude>" + altitude.ToString(CultureInfo.InvariantCulture) + "</t:Altitude>";
			}	

			if(altitudeAccuracy > double.MinValue)
			{
				xml += "<t:AltitudeAccuracy>" + altitudeAccuracy.ToString(CultureInfo.InvariantCulture) + "</t:AltitudeAccuracy>";
			}	

			if(formattedAddress != null)
			{
				xml += "<t:FormattedAddress>" + XmlCharacterValidator.EncodeString(formattedAddress) + "</t:FormattedAddress>";
			}	

			if(locationUri != null)
			{
				xml += "<t:LocationUri>" + XmlCharacterValidator.EncodeString(locationUri) + "</t:LocationUri>";
			}	

			// Only None is suppressed, so any other value, including one set directly through the
			// property, is written via LocationSourceHelper.
			if(locationSource != LocationSource.None)
			{
				xml += "<t:LocationSource>" + LocationSourceHelper.ToString(locationSource) + "</t:LocationSource>";
			}				

			xml += "</" + nodeName + ">";
			
			return xml;
		}

		public string Street 
		{
			get
			{
				return street;
			}
			set
			{
				street = value;
			}
		}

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
		/// Returns double.MinValue when no latitude was parsed or set; assigning double.MinValue
		/// leaves it out of the generated XML.
		/// </summary>
		public double Latitude 
		{
			get
			{
				return latitude;
			}
			set
			{
				latitude = value;
			}
		}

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

		public LocationSource LocationSource
		{
			get
			{
				return locationSource;
			}
			set
			{
				locationSource = value;
			}
		}

	}
}
