/*
 * Builds a GetRooms result by reading an EWS SOAP response stream once, forward only, with an
 * XmlTextReader. Server version, response class, code, message text, link key and message XML go
 * into fields inherited from Response. Each Room element inside Rooms becomes a Mailbox added to
 * the list that Mailboxes exposes.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an EWS GetRooms response.
    /// </summary>
    public class GetRoomsResponse : Response
    {
        /// <summary>
        /// Initialized at declaration, so Mailboxes returns an empty list, not null, when the
        /// response has no rooms.
        /// </summary>
        private IList<Mailbox> mailboxes = new List<Mailbox>();

        /// <summary>
        /// Outside code cannot create an empty instance; the only other constructor is internal and
        /// parses a stream.
        /// </summary>
        private GetRoomsResponse()
        {
        }

        internal GetRoomsResponse(Stream stream)
        {
            ParseResponse(stream);
        }

        private void ParseResponse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // A null resolver stops the reader from fetching external DTDs or entities named in
            // the response.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == XmlElementNames.ServerVersionInfo && reader.NamespaceURI == NamespaceUri.T)
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                        // Skips the GetRoomsResponse test, since this node has already been
                        // handled as ServerVersionInfo.
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.GetRoomsResponse && reader.NamespaceURI == NamespaceUri.M)
                    {
                        string type = reader.GetAttribute(XmlAttributeNames.ResponseClass);

                        // If the ResponseClass attribute is missing or empty, responseClass keeps
                        // its inherited value.
                        if (type != null && type.Length > 0)
                        {
                            // The match ignores case, so "success" and "Success" give the same
                            // value; a name that is not in ResponseClass makes Enum.Parse throw.
                            responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), type, true);
                        }

                        while (true)
                        {
                            if (reader.IsStartElement())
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
                                    descriptiveLinkKey = Convert.ToInt32(reader.ReadString());
                                }
                                else if (reader.LocalName == XmlElementNames.MessageXml && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    // Keeps the element's child markup as a raw string rather than
                                    // parsing it.
                                    messageXml = reader.ReadInnerXml();
                                }
                                else if (reader.LocalName == XmlElementNames.Rooms && reader.NamespaceURI == NamespaceUri.M)
                                {
                                    while (true)
                                    {
                                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Room && reader.NamespaceURI == NamespaceUri.T)
                                        {
                                            // The Mailbox is built from the reader while it sits
                                            // on the Room start tag, with the element name Room
                                            // passed in.
                                            Mailbox mailbox = new Mailbox(reader, XmlElementNames.Room);
                                            mailboxes.Add(mailbox);
                                        }

                                        // A self-closing <Rooms/> is a start tag with
                                        // IsEmptyElement true, so it ends this loop at once and
                                        // adds no rooms.
                                        if (reader.LocalName == XmlElementNames.Rooms && reader.NamespaceURI == NamespaceUri.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }

                                        // If the stream ends before the Rooms end tag, the loop
                                        // stops and keeps any rooms read so far.
                                        if (!reader.Read())
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // The end tag of GetRoomsResponse, or an empty one, closes this scan;
                            // a stream cut short ends it when Read returns false.
                            if (reader.LocalName == XmlElementNames.GetRoomsResponse && reader.NamespaceURI == NamespaceUri.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            if (!reader.Read())
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets an IList<Mailbox> containing information about rooms returned by a request.
        /// </summary>
        public IList<Mailbox> Mailboxes
        {
            get 
            { 
                // Returns the same list this object holds, so items a caller adds or removes
                // change this response.
                return mailboxes; 
            }
        }
    }
}
