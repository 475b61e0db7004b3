/*
 * Reads an XML response to a subscribe request and keeps the subscription ID and watermark, plus
 * the server version, response class, code, message text, descriptive link key and message XML in
 * inherited members. Parsing happens once, in the internal stream constructor. An outer loop reads
 * to the end of the stream. When it reaches the SubscribeResponse start tag, an inner loop takes
 * over until that element's end tag, and the outer loop then goes on reading.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response to a Subscribe command.
    /// </summary>
	public class SubscribeResponse : Response
    {
		/// <summary>
		/// Both stay null when the response has no SubscriptionId or Watermark element.
		/// </summary>
		private string subscriptionId;
		private string watermark;
		
		/// <summary>
		/// With this constructor private and the stream constructor internal, code outside the
		/// assembly cannot create a SubscribeResponse.
		/// </summary>
		private SubscribeResponse()
        {

        }

        internal SubscribeResponse(Stream stream)
        {
            Parse(stream);
        }

		private void Parse(Stream stream)
		{
			// Holds the raw ResponseCode text only long enough to pass it to ParseResponseCode.
			string responseCodeValue = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;
			
			// Because this loop reads to the end of the stream, ServerVersionInfo is found whether
			// it comes before or after SubscribeResponse.
			while (reader.Read())
            {
				if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "SubscribeResponse" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
					// Read first on the SubscribeResponse start tag, since the reader sits on
					// that element here; the inner SubscribeResponseMessage element overrides it below.
					string responseClass = reader.GetAttribute("ResponseClass");
                    if(responseClass != null && responseClass.Length > 0)
					{
						this.responseClass = Enums.GetResponseClass(responseClass);	
                    }

                    // Starts on the SubscribeResponse start tag; a self-closing SubscribeResponse
                    // passes the exit test on the first pass.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "SubscribeResponseMessage" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            // If SubscribeResponse carries one ResponseClass value and
                            // SubscribeResponseMessage another, the value from
                            // SubscribeResponseMessage is the one kept.
                            string messageResponseClass = reader.GetAttribute("ResponseClass");
                            if (messageResponseClass != null && messageResponseClass.Length > 0)
                            {
                                this.responseClass = Enums.GetResponseClass(messageResponseClass);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            responseCodeValue = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(responseCodeValue);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKey && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "SubscriptionId" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
							// ReadString returns an empty string for an empty element, so an empty
							// SubscriptionId gives "" rather than null.
							subscriptionId = reader.ReadString();
                        }
						else if (reader.IsStartElement() && reader.LocalName == "Watermark" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
							watermark = reader.ReadString();
                        }
                        
                        // The test matches both the end tag and a self-closing SubscribeResponse,
                        // so the loop stops without reading past the element.
                        if (reader.LocalName == "SubscribeResponse" && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
		}


        /// <summary>
        /// The subscription identifier.
        /// </summary>
		public string SubscriptionId
        {
            get
            {
                return subscriptionId;
            }
        }

        /// <summary>
        /// The watermark value that represents the starting point for the subscription. The subscription will only return events that occurred after the initial watermark was created.
        /// </summary>
		public string Watermark
        {
            get
            {
                return watermark;
            }
        }
    }
}
