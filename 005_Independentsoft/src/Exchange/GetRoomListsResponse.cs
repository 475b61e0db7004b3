/*
 * Builds a GetRoomLists result from an XML response stream read forward with an XmlTextReader. The
 * server version is taken wherever it appears. The response class, code, message text, link key
 * and message XML are read only inside the GetRoomListsResponse element, through a nested loop
 * that stops at that element's end tag. Inside that element, each RoomList of the RoomLists
 * container becomes a Mailbox. Parsing happens entirely in the internal constructor, so an
 * instance is filled before it is returned.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an EWS GetRoomLists response.
    /// </summary>
    public class GetRoomListsResponse : Response
    {
        /// <summary>
        /// Filled in document order; the Mailboxes property returns this list itself rather than a
        /// copy.
        /// </summary>
        private IList<Mailbox> mailboxes = new List<Mailbox>();

        /// <summary>
        /// Private, so no instance can be made outside the class without a stream to parse.
        /// </summary>
        private GetRoomListsResponse()
        {
        }

        internal GetRoomListsResponse(Stream stream)
        {
            ParseResponse(stream);
        }

        private void ParseResponse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // A null resolver stops the reader from fetching external DTDs or entities named in
            // the document.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == XmlElementNames.ServerVersionInfo && reader.NamespaceURI == NamespaceUri.T)
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.GetRoomListsResponse && reader.NamespaceURI == NamespaceUri.M)
                    {
                        string type = reader.GetAttribute(XmlAttributeNames.ResponseClass);

                        if (type != null && type.Length > 0)
                        {
                            // Parsing ignores case; an absent or empty attribute keeps the
                            // inherited value, and text matching no ResponseClass member throws
                            // ArgumentException.
                            responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), type, true);
                        }

                        // Scoped to the response element: each pass inspects the current node,
                        // then advances one node.
                        while (true)
                        {
                            if(reader.IsStartElement())
                            {
                                if (reader.LocalName == XmlElementNames.ResponseCode && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    responseCode = reader.ReadString();
                                }
                                else if (reader.LocalName == XmlElementNames.MessageText && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    messageText = reader.ReadString();
                                }
                                else if (reader.LocalName == XmlElementNames.DescriptiveLinkKey && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    // Non-numeric text makes Convert.ToInt32 throw
                                    // FormatException, ending construction.
                                    descriptiveLinkKey = Convert.ToInt32(reader.ReadString());
                                }
                                else if (reader.LocalName == XmlElementNames.MessageXml && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    messageXml = reader.ReadInnerXml();
                                }
                                else if (reader.LocalName == XmlElementNames.RoomLists && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    while (true)
                                    {
                                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.RoomList && reader.NamespaceURI == NamespaceUri.T)
                                        {
                                            // The reader is handed to Mailbox together with the
                                            // RoomList element name; for example, three RoomList
                                            // children give three mailboxes.
                                            Mailbox mailbox = new Mailbox(reader, XmlElementNames.RoomList);
                                            mailboxes.Add(mailbox);
                                        }

                                        // An empty RoomLists element ends this loop on its first
                                        // pass without adding any mailbox.
                                        if (reader.LocalName == XmlElementNames.RoomLists && reader.NamespaceURI == NamespaceUri.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }

                                        reader.Read();
                                    }
                                }
                            }

                            // Also fires at once when the response element is empty, since none of
                            // the branches above matched it.
                            if (reader.LocalName == XmlElementNames.GetRoomListsResponse && reader.NamespaceURI == NamespaceUri.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets an IList<Mailbox> containing information about room lists returned by a request.
        /// </summary>
        public IList<Mailbox> Mailboxes
        {
            get 
            { 
                return mailboxes; 
            }
        }
    }
}
