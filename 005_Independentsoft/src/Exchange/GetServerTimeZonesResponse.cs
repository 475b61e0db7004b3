/*
 * Reads a server time-zones response from a stream, once, inside the internal constructor, with a
 * forward-only XmlTextReader. An outer loop walks the whole document, picking up ServerVersionInfo
 * in the types namespace and entering the response-message element; a nested loop there reads the
 * ResponseClass attribute, response code, message text, message XML and descriptive link key into
 * fields inherited from Response. Inside the definitions list, each TimeZoneDefinition element is
 * handed to the TimeZoneDefinition constructor with its element name and added in document order.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response of a GetServerTimeZones web method.
	/// </summary>
	public class GetServerTimeZonesResponse : Response
	{
		/// <summary>
		/// Starts empty, so TimeZoneDefinitions is never null and stays empty when no definitions
		/// list is present.
		/// </summary>
		private IList<TimeZoneDefinition> timeZoneDefinitions = new List<TimeZoneDefinition>();

		private GetServerTimeZonesResponse(){

		}
		
		internal GetServerTimeZonesResponse(Stream stream)
		{
			// Parsing runs to completion here; any exception from the reader or a nested
			// constructor propagates out of the constructor.
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			// No resolver means external references such as DTDs are not fetched.
			xmlTextReader.XmlResolver = null;

			while (true)
			{
				if (xmlTextReader.IsStartElement())
				{
					if (xmlTextReader.LocalName == EwsConst.SERVER_VERSION_INFO && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
					{
						serverVersionInfo = new ServerVersionInfo(xmlTextReader);
					}
					else if (xmlTextReader.LocalName == EwsConst.GET_SERVER_TIME_ZONES_RESPONSE_MESSAGE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
					{
						string attribute = xmlTextReader.GetAttribute(EwsConst.RESPONSE_CLASS);
						if (attribute != null && attribute.Length > 0)
						{
							responseClass = XmlUtil.Parse(attribute);
						}

						// Stops at the response message's end element, at end of input, or on the
						// first pass when the element is written empty, which leaves code and
						// definitions unset.
						while (true)
						{
							if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.RESPONSE_CODE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								string responseCodeString = xmlTextReader.ReadString();
								responseCode = XmlUtil.ParseResponseCode(responseCodeString);
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.DESCRIPTIVE_LINK_KEY && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								descriptiveLinkKey = xmlTextReader.ReadString();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_STRING && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								messageText = xmlTextReader.ReadString();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_XML && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								messageXml = xmlTextReader.ReadInnerXml();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.TIME_ZONE_DEFINITIONS && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								// Advances one node at a time; an empty definitions element meets
								// the exit test on entry, so nothing is added.
								while(true){
									if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.TIME_ZONE_DEFINITION && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
									{
										// The element name is passed along with the reader
										// positioned on the definition's start element.
										TimeZoneDefinition InternetMessageHeader = new TimeZoneDefinition(xmlTextReader, EwsConst.TIME_ZONE_DEFINITION);
										timeZoneDefinitions.Add(InternetMessageHeader);
									}
									
									if(xmlTextReader.LocalName == EwsConst.TIME_ZONE_DEFINITIONS && xmlTextReader.NamespaceURI == EwsUri.messageUriString && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement == true))
									{
										break;
									}

									xmlTextReader.Read();
								}
							}

							// Checked after each branch so the nested scan stops exactly at the
							// response message's end and control returns to the outer document
							// scan.
							if (xmlTextReader.LocalName == EwsConst.GET_SERVER_TIME_ZONES_RESPONSE_MESSAGE && xmlTextReader.NamespaceURI == EwsUri.messageUriString && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement == true))
							{
								break;
							}

							if (!xmlTextReader.Read())
								break;
						}
					}
				}
				if (!xmlTextReader.Read())
					break;
			}
		}
		
		/// <summary>
		/// Gets the collection of time zone definitions.
		/// </summary>
		public IList<TimeZoneDefinition> TimeZoneDefinitions
		{
			get
			{
				// Returns the field itself, so caller modifications change this response's list.
				return timeZoneDefinitions;
			}
		}
	}
}
