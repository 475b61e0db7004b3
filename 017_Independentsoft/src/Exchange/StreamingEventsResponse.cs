/*
 * Reads an XML response to a streaming-events request from a stream and keeps the connection
 * status, the notifications and the subscription IDs listed under ErrorSubscriptionIds, plus the
 * server version, response class, code, message text, descriptive link key and message XML in
 * inherited members. Parsing happens either in the stream constructor or by calling Parse
 * directly. A single forward-only reader is shared by nested loops, each of which reads until the
 * end tag of the element it entered. Notification objects are built from that same reader at their
 * start tags.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response to a GetStreamingEvents command.
    /// </summary>	
    public class StreamingEventsResponse : Response
    {
		/// <summary>
		/// Stays at the enum's default value unless a ConnectionStatus element with non-empty text
		/// is read.
		/// </summary>
		private ConnectionStatus connectionStatus;
		/// <summary>
		/// Both lists are created once per instance and only appended to, so calling Parse twice on
		/// the same object adds to the earlier entries instead of replacing them.
		/// </summary>
		private IList<Notification> notifications = new List<Notification>();
        private IList<string> errorSubscriptionIds = new List<string>();
       
        /// <summary>
        /// Creates a new StreamingEventsResponse.
        /// </summary>
        public StreamingEventsResponse()
        {

        }

        /// <summary>
        /// Creates a new StreamingEventsResponse.
        /// </summary>
		/// <param name="stream">A stream with XML response data.</param>
		public StreamingEventsResponse(Stream stream)
		{
			Parse(stream);
		}


		public void Parse(Stream stream)
		{
			XmlTextReader r = new XmlTextReader(stream);
			// A null resolver keeps the reader from fetching external resources, such as DTDs,
			// named in the response.
			r.XmlResolver = null;

			// This loop ends only on the ResponseMessages end tag or a self-closing
			// ResponseMessages element, so the response must contain that element.
			while (true)
            {
				if (r.IsStartElement() && r.LocalName == "ServerVersionInfo" && r.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(r);
				}
				else if (r.IsStartElement() && r.LocalName == "GetStreamingEventsResponse" && r.NamespaceURI == Constants.MessagesNamespace)
                {
                    while (true)
                    {
						// The attribute is read from whatever node the reader is on, so every
						// element inside GetStreamingEventsResponse that carries a non-empty
						// ResponseClass overwrites the value, and the last one read wins.
						string responseClass = r.GetAttribute("ResponseClass");
                        if(responseClass != null && responseClass.Length > 0)
						{
							this.responseClass = Enums.GetResponseClass(responseClass);	
                        }
                        
                        if (r.IsStartElement() && r.LocalName == Constants.ResponseCode && r.NamespaceURI == Constants.MessagesNamespace)
                        {
							responseCode = EnumUtil.ParseResponseCode(r.ReadString());	
                        }
                        else if (r.IsStartElement() && r.LocalName == Constants.MessageText && r.NamespaceURI == Constants.MessagesNamespace)
                        {
                            message = r.ReadString();
                        }
						else if (r.IsStartElement() && r.LocalName == "ConnectionStatus" && r.NamespaceURI == Constants.MessagesNamespace)
                        {
							string status = r.ReadString();

							// Empty text leaves connectionStatus unchanged instead of passing an
							// empty string to the parser.
							if (status != null && status.Length > 0)
							{
								connectionStatus = EnumUtil.ParseConnectionStatus(status);
							}
                        }
                        else if (r.IsStartElement() && r.LocalName == Constants.DescriptiveLinkKey && r.NamespaceURI == Constants.MessagesNamespace)
                        {
                            descriptiveLinkKey = r.ReadString();
                        }
                        else if (r.IsStartElement() && r.LocalName == Constants.MessageXml && r.NamespaceURI == Constants.MessagesNamespace)
                        {
                            xmlMessage = r.ReadInnerXml();
                        }
                        else if (r.IsStartElement() && r.LocalName == "ErrorSubscriptionIds" && r.NamespaceURI == Constants.MessagesNamespace)
                        {
                            // Adds the text of each SubscriptionId in the types namespace, in
                            // document order; a self-closing ErrorSubscriptionIds passes the exit
                            // test on the first pass and adds nothing.
                            while (true)
                            {
								if (r.IsStartElement() && r.LocalName == "SubscriptionId" && r.NamespaceURI == Constants.TypesNamespace)
                                {
									string id = r.ReadString();
									errorSubscriptionIds.Add(id);
                                }

								// This test does not require a start or end tag in particular, so
								// it matches the closing tag and also the self-closing form on the
								// node the loop began on.
								if (r.LocalName == "ErrorSubscriptionIds" && r.NamespaceURI == Constants.MessagesNamespace && (r.NodeType == XmlNodeType.EndElement || r.IsEmptyElement))
								{
									break;
								}

                                r.Read();
                            }
                        }
						else if (r.IsStartElement() && r.LocalName == "Notifications" && r.NamespaceURI == Constants.MessagesNamespace)
                        {
                            while (true)
                            {
								if (r.IsStartElement() && r.LocalName == "Notification" && r.NamespaceURI == Constants.MessagesNamespace)
								{
									// The Notification constructor gets the reader while it is on
									// the Notification start tag.
									notifications.Add(new Notification(r));
								}

								if (r.LocalName == "Notifications" && r.NamespaceURI == Constants.MessagesNamespace && (r.NodeType == XmlNodeType.EndElement || r.IsEmptyElement))
								{
									break;
								}

                                r.Read();
                            }
                        }
						
						// After this break the reader is still on the GetStreamingEventsResponse
						// end tag, which the outer loop then checks and reads past.
						if (r.LocalName == "GetStreamingEventsResponse" && r.NamespaceURI == Constants.MessagesNamespace && (r.NodeType == XmlNodeType.EndElement || r.IsEmptyElement))
                        {
                            break;
                        }

                        r.Read();
                    }
                }

				if (r.LocalName == "ResponseMessages" && r.NamespaceURI == Constants.MessagesNamespace && (r.NodeType == XmlNodeType.EndElement || r.IsEmptyElement))
                {
                    break;
                }

                r.Read();
            }
		}

        /// <summary>
        /// The notification messages.
        /// </summary>
        public IList<Notification> Notifications
        {
            get
            {
                return notifications;
            }
        }

        /// <summary>
        /// The list of error IDs for subscriptions that were added to an existing connection.
        /// </summary>
        public IList<string> ErrorSubscriptionIds
        {
            get
            {
                return errorSubscriptionIds;
            }
        }

        /// <summary>
        /// Indicates whether the service can reach the client during a streaming subscription.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
				return connectionStatus;
            }
        }


    }
}
