/*
 * Parses the XML reply to a distribution-list expansion request, read from a stream, and collects
 * the server version info, the response status fields and each Mailbox listed in the expansion.
 * The internal constructor runs ParseResponse once, so the properties only reflect what the stream
 * held at that moment. ParseResponse walks the document forward with one XmlTextReader. It first
 * watches for the server version element. Inside the response message element, a nested loop reads
 * the status children and, on reaching the expansion element, its paging attributes and mailboxes.
 * Anything that never appears leaves its field at its default of zero, false, null or an empty
 * list.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	public class ExpandDistributionListResponse : Response
	{
		/// <summary>
		/// Paging values copied from attributes of the expansion element; each stays 0 (or false)
		/// when its attribute is missing or empty.
		/// </summary>
		private int indexedPagingOffset;

		private int numeratorOffset;
	
		private int absoluteDenominator;	
	
		private bool includesLastItemInRange;

		private int totalItemsInView;

		/// <summary>
		/// Created up front so Mailboxes is an empty list, not null, when the reply lists no
		/// members or the expansion element is self-closing.
		/// </summary>
		private IList<Mailbox> mailboxes = new List<Mailbox>();
	
		private ExpandDistributionListResponse()
		{

		}

		/// <summary>
		/// The whole stream is consumed by ParseResponse during construction; neither the reader
		/// nor the stream is closed here.
		/// </summary>
		internal ExpandDistributionListResponse(Stream inputStream)
		{
			ParseResponse(inputStream);
		}

		private void ParseResponse(Stream inputStream)
		{
            string numeratorOffsetAttribute = null;
            string absoluteDenominatorAttribute = null;
            string includesLastItemInRangeAttribute = null;
            string totalItemsInViewAttribute = null;

			XmlTextReader reader = new XmlTextReader(inputStream);
			// Clearing the resolver stops the reader from fetching external DTDs or entities that
			// the response might reference.
			reader.XmlResolver = null;

			// Each pass advances one node; the nested loops below advance the same reader, so
			// after they break this Read resumes past the response message.
			while (reader.Read()) 
			{
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == ExchangeConstants.ServerVersionInfoStart && reader.NamespaceURI == ExchangeConstants.TypesNamespace)
                    {
                        // The continue goes straight back to Read, so the response-message check
                        // below is not run on the node where ServerVersionInfo left the reader.
                        serverVersionInfo = new ServerVersionInfo(reader);
                        continue;
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.ExpandDistributionListResponseMessageEnd && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                {
                    // Read from the response message element itself before moving inward; a
                    // missing or empty attribute leaves the inherited responseClass unchanged.
                    string responseClassAttribute = reader.GetAttribute(ExchangeConstants.ResponseClassAttribute);

                    if (responseClassAttribute != null && responseClassAttribute.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(responseClassAttribute);
                    }

                    // Starts on the response message element and advances one node per pass until
                    // that element ends, handling each recognized child in the messages namespace.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.MessageTextStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.ResponseCodeStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                        {
                            responseCode = ResponseCodeMessages.ParseResponseCode(reader.ReadString());
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.DescriptiveLinkKeyStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.MessageXmlStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                        {
                            // ReadInnerXml keeps the raw markup of this element as a string
                            // instead of parsing it.
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.ExpandDistributionListStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                        {
                            // These attributes must be read now, while the reader still sits on
                            // the expansion element's start tag, because the mailbox loop below
                            // moves past it.
                            string indexedPagingOffsetAttribute = reader.GetAttribute(ExchangeConstants.IndexedPagingOffsetAttribute);
                            numeratorOffsetAttribute = reader.GetAttribute(ExchangeConstants.NumeratorOffsetAttribute);
                            absoluteDenominatorAttribute = reader.GetAttribute(ExchangeConstants.AbsoluteDenominatorAttribute);
                            includesLastItemInRangeAttribute = reader.GetAttribute(ExchangeConstants.IncludesLastItemInRangeAttribute);
                            totalItemsInViewAttribute = reader.GetAttribute(ExchangeConstants.TotalItemsInViewAttribute);

                            if (indexedPagingOffsetAttribute != null && indexedPagingOffsetAttribute.Length > 0)
                            {
                                // Int32.Parse throws FormatException on non-numeric text, and that
                                // exception propagates out of the constructor.
                                indexedPagingOffset = Int32.Parse(indexedPagingOffsetAttribute);
                            }

                            if (numeratorOffsetAttribute != null && numeratorOffsetAttribute.Length > 0)
                            {
                                numeratorOffset = Int32.Parse(numeratorOffsetAttribute);
                            }

                            if (absoluteDenominatorAttribute != null && absoluteDenominatorAttribute.Length > 0)
                            {
                                absoluteDenominator = Int32.Parse(absoluteDenominatorAttribute);
                            }

                            if (includesLastItemInRangeAttribute != null && includesLastItemInRangeAttribute.Length > 0)
                            {
                                // Boolean.Parse accepts True or False in any letter case, so the
                                // XML values true and false parse, while 1 or 0 would throw.
                                includesLastItemInRange = Boolean.Parse(includesLastItemInRangeAttribute);
                            }

                            if (totalItemsInViewAttribute != null && totalItemsInViewAttribute.Length > 0)
                            {
                                totalItemsInView = Int32.Parse(totalItemsInViewAttribute);
                            }

                            // Collects every Mailbox start element in the types namespace, in
                            // document order and keeping duplicates, until the expansion element
                            // ends.
                            while (true)
                            {
                                if (reader.IsStartElement())
                                {
                                    if (reader.LocalName == ExchangeConstants.MailboxStart && reader.NamespaceURI == ExchangeConstants.TypesNamespace)
                                    {
                                        // Mailbox is built from the shared reader, and the loop
                                        // continues from whatever position the reader has after
                                        // that call.
                                        Mailbox mailbox = new Mailbox(reader);
                                        mailboxes.Add(mailbox);
                                    }
                                }

                                if (reader.LocalName == ExchangeConstants.ExpandDistributionListStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }

                                // A self-closing expansion element has no end tag, so this check
                                // ends the loop on the start element, with no mailboxes added.
                                if (reader.LocalName == ExchangeConstants.ExpandDistributionListStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.IsEmptyElement)
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // The response message gets the same two exits: its end tag, or the
                        // element itself when it is self-closing.
                        if (reader.LocalName == ExchangeConstants.ExpandDistributionListResponseMessageEnd && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }

                        if (reader.LocalName == ExchangeConstants.ExpandDistributionListResponseMessageEnd && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.IsEmptyElement)
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
			}
		}

		public int IndexedPagingOffset
		{
			get {return indexedPagingOffset;}
		}

		public int NumeratorOffset
		{
			get {return numeratorOffset;}
			
		}

		public int AbsoluteDenominator
		{
			get {return absoluteDenominator;}
		}

		public bool IncludesLastItemInRange
		{
			get {return includesLastItemInRange;}
		}

		public int TotalItemsInView
		{
			get {return totalItemsInView;}
		}

		/// <summary>
		/// Returns the internal list itself, so changes made through it are seen by every later
		/// caller of this property.
		/// </summary>
		public IList<Mailbox> Mailboxes
		{
			get {return mailboxes;}
		}
	}
}
