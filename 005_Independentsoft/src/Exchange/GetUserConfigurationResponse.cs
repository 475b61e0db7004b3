/*
 * Parses the XML reply to a user configuration request from a stream into the inherited response
 * fields plus one UserConfiguration object. The internal constructor passes the stream to
 * ParseResponse, which reads node by node and picks up server version info. On the response
 * message element, it reads the response class and scans the children until the message closes.
 * The UserConfiguration property returns null when the reply contains no UserConfiguration
 * element.
 */
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents a response to the GetUserConfiguration method.
	/// </summary>
    public class GetUserConfigurationResponse : Response
	{
        private UserConfiguration userConfiguration;

        /// <summary>
        /// Kept private so instances come only from the internal stream constructor.
        /// </summary>
        private GetUserConfigurationResponse()
        {
        }

        internal GetUserConfigurationResponse(Stream stream)
		{
            ParseResponse(stream);
		}        

		private void ParseResponse(Stream stream)
		{
            string id = null;

			XmlTextReader reader = new XmlTextReader(stream);
            // Clearing the resolver keeps the reader from fetching external resources referenced
            // by the document.
            reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement(Soap.ServerVersionInfo, Namespace.Types))
				{
					this.serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement(Soap.GetUserConfigurationResponseMessage, Namespace.Messages))
				{
					string attributeValue = reader.GetAttribute(Soap.ResponseClass);

					// An absent or empty ResponseClass attribute leaves the inherited value
					// unchanged.
					if (attributeValue != null && attributeValue.Length > 0)
					{
						this.responseClass = StringEnum.ParseResponseClass(attributeValue);
					}

                    while (true)
                    {
                        if (reader.IsStartElement(Soap.MessageText, Namespace.Messages))
                        {
                            this.messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement(Soap.ResponseCode, Namespace.Messages))
                        {
                            id = reader.ReadString();
                            this.responseCode = StringEnum.ParseResponseCode(id);
                        }
                        else if (reader.IsStartElement(Soap.DescriptiveLinkKey, Namespace.Messages))
                        {
                            this.descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement(Soap.MessageXml, Namespace.Messages))
                        {
                            this.messageXml = reader.ReadInnerXml();
                        }
                        else if(reader.IsStartElement(Soap.UserConfiguration, Namespace.Messages))
                        {
                            // The reader is handed over on the element's start tag, and the
                            // UserConfiguration constructor reads the element from there.
                            userConfiguration = new UserConfiguration(reader);                                      
                        }

                        // Ends the scan on the message's end tag, or on the first pass if the
                        // message element is self-closing.
                        if (reader.LocalName == Soap.GetUserConfigurationResponseMessage && reader.NamespaceURI == Namespace.Messages)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
				}
			}
		}

        /// <summary>
        /// Gets the user configuration object.
        /// </summary>
        public UserConfiguration UserConfiguration
        {
            get { return userConfiguration; }
        }      
    }
}
