/*
 * Turns the XML reply of a GetNonIndexableItemDetails call into an object. The internal
 * constructor hands the stream to Parse, which makes one forward pass over it with an
 * XmlTextReader. The common reply fields (server version, response class and code, message text,
 * link key and message XML) go into members inherited from Response. Each NonIndexableItemDetail
 * found inside Items, and each FailedMailbox found inside FailedMailboxes, is appended to its own
 * list. The Items and FailedMailboxes properties expose those lists once construction has
 * finished, and nothing is parsed lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a GetNonIndexableItemDetails response.
	/// </summary>
	public class GetNonIndexableItemDetailsResponse : Response
	{
        /// <summary>
        /// Both lists start empty, so a reply without Items or FailedMailboxes gives empty lists
        /// rather than null.
        /// </summary>
        private IList<NonIndexableItemDetail> items         = new List<NonIndexableItemDetail>();
        private IList<FailedMailbox> failedMailboxes = new List<FailedMailbox>();

        /// <summary>
        /// Private, so the internal stream constructor is the only way to create an instance.
        /// </summary>
        private GetNonIndexableItemDetailsResponse()
        { 
        
        }

        internal GetNonIndexableItemDetailsResponse(Stream stream)
        {
            // All parsing happens here, so any exception from the reader or from Enum.Parse
            // escapes to the caller and no object is returned.
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Prohibiting DTD processing makes a reply that contains a DOCTYPE raise an
            // XmlException instead of having its declarations processed.
            reader.DtdProcessing = DtdProcessing.Prohibit;

            while (reader.Read())
            {
                // Each branch calls IsStartElement first, which also moves the reader past
                // whitespace and comments onto the next content node. It then matches both the
                // local name and the namespace, so an element with the same name in another
                // namespace is ignored.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    string class1 = reader.GetAttribute("ResponseClass");

                    // The attribute is optional, and when it is missing or empty responseClass
                    // keeps its inherited value. Matching is case-insensitive, so "error" and
                    // "Error" parse alike, but an unknown name throws.
                    if (class1 != null && class1.Length > 0)
                    {
                        responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), class1, true);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    messageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    string value = reader.ReadString();
                    // There is no empty check here, unlike ResponseClass, so an empty or unknown
                    // code makes Enum.Parse throw.
                    responseCode = (ResponseCode)Enum.Parse(typeof(ResponseCode), value, true);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    // ReadInnerXml keeps the element's child markup as a raw string instead of
                    // reducing it to text content.
                    messageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // The loop starts on the Items start tag and reads one node at a time until it
                    // reaches the matching end, so detail elements are collected only while the
                    // reader is inside Items.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "NonIndexableItemDetail" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            // The detail constructor receives the same reader, so the end check
                            // below and the next Read continue from wherever that constructor left
                            // it.
                            NonIndexableItemDetail item = new NonIndexableItemDetail(reader);
                            items.Add(item);
                        }

                        // IsEmptyElement covers a self-closing <Items/>, which has no separate
                        // EndElement node. Without this test the loop would keep reading past the
                        // element.
                        if (reader.LocalName == "Items" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // Uses the same pattern as the Items loop, collecting FailedMailbox entries
                    // until the FailedMailboxes end tag or a self-closing FailedMailboxes element.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FailedMailbox" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            FailedMailbox failedMailbox = new FailedMailbox(reader);
                            failedMailboxes.Add(failedMailbox);
                        }
                        
                        if (reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }  
                }
            }
        }

        /// <summary>
        /// Gets the non indexable item details.
        /// </summary>
        public IList<NonIndexableItemDetail> Items
        {
            get
            {
                // Returns the list the parser filled, not a copy, so changes a caller makes are
                // seen by later reads of this property.
                return items;
            }
        }

        /// <summary>
        /// Gets the failed mailboxes.
        /// </summary>
        public IList<FailedMailbox> FailedMailboxes
        {
            get
            {
                return failedMailboxes;
            }
        }
	}
}
