/*
 * Reads a GetRoomLists reply from an XML stream when the object is built. It fills the status
 * fields inherited from Response and a list of Mailbox entries for the room lists. An outer loop
 * walks the whole document and picks up ServerVersionInfo. Once it reaches the
 * GetRoomListsResponse start tag, a nested loop takes over and reads status elements and the
 * RoomLists block only until that element closes. Mailbox and ServerVersionInfo parse from the
 * shared reader, so each loop resumes wherever they leave it.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// This response represents the response to the <see cref="GetRoomListsRequest"/>.
    /// </summary>
    public class GetRoomListsResponse : Response
    {
		/// <summary>
		/// Starts empty and is only appended to, so Mailboxes is never null even when no Address
		/// elements arrive.
		/// </summary>
		private IList<Mailbox> mailboxes = new List<Mailbox>();

        private GetRoomListsResponse()
        { 
        
        }

        internal GetRoomListsResponse(Stream stream)
    	{
    		Load(stream);
    	}

    	private void Load(Stream stream)
    	{
    		XmlTextReader reader = new XmlTextReader(stream);
    		// Without a resolver, the reader does not fetch external resources named in the reply.
    		reader.XmlResolver = null;

    		while(reader.Read())
    		{
    			if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
    			{
    				serverVersionInfo = new ServerVersionInfo(reader);
    			}
    			else if(reader.IsStartElement() && reader.LocalName == "GetRoomListsResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
    			{
                    string attributeValue = reader.GetAttribute("ResponseClass");

                    // A missing or empty attribute leaves responseClass unchanged.
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(attributeValue);
                    }

    				// Begins on the response start tag. Status elements are recognised only inside
    				// this element, because the outer loop has no branch for them, so a
    				// ResponseCode outside it is ignored.
    				while(true)
    				{
                        if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            responseCode = ResponseCodeMessages.ParseResponseCode(reader.ReadString());
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            xmlMessage = reader.ReadInnerXml();
                        }                        
                        else if (reader.IsStartElement() && reader.LocalName == "RoomLists" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // Walks the RoomLists children node by node and turns each Address
                            // start tag in the types namespace into a Mailbox.
                            while(true)
                            {
                                if (reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Mailbox mailbox = new Mailbox(reader, "Address");
                                    mailboxes.Add(mailbox);
                                }

                                // A self-closing RoomLists element stops the walk on its first
                                // step and leaves the list empty.
                                if (reader.LocalName == "RoomLists" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // This is the exit test for the response element. A self-closing
                        // GetRoomListsResponse breaks here on the first pass, before any Read, so
                        // only its ResponseClass attribute is taken.
                        if (reader.LocalName == "GetRoomListsResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
    				}
    			}
    		}
        }

        /// <summary>
        /// Gets IList of <see cref="Mailbox"/> objects.
        /// </summary>
        public IList<Mailbox> Mailboxes
        {
            get
            {
                // Returns the live internal list rather than a copy.
                return mailboxes;
            }
        } 
    }
}
