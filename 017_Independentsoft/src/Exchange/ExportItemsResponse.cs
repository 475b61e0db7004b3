/*
 * Reads one export-items response message from an XmlTextReader supplied by the caller. It stores
 * the status fields inherited from Response, plus the item id and the exported data text. The
 * reader must already be on the response message element, because ParseResponse reads the
 * ResponseClass attribute from the current node before advancing. Parsing stops at that element's
 * end tag, or at once if the element is self-closing, and leaves the reader on that node for the
 * caller.
 */
using System;
using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	public class ExportItemsResponse : Response
	{
		private ItemId itemId;
		private string data;
	
		private ExportItemsResponse()
		{

		}

		internal ExportItemsResponse(XmlTextReader reader)
		{
			ParseResponse(reader);
		}

        private void ParseResponse(XmlTextReader reader)
        {
            string responseClassAttribute = reader.GetAttribute(ExchangeConstants.ResponseClassAttribute);

            if (responseClassAttribute != null && responseClassAttribute.Length > 0)
            {
                responseClass = Enums.GetResponseClass(responseClassAttribute);
            }

            // Each pass tests the current node and then advances one node; the first pass examines
            // the response message element itself.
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
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.ItemIdStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                {
                    // GetAttribute returns null for a missing Id or ChangeKey attribute, and that
                    // null is what gets assigned.
                    itemId = new ItemId();

                    itemId.Id = reader.GetAttribute(ExchangeConstants.IdAttribute);
                    itemId.ChangeKey = reader.GetAttribute(ExchangeConstants.ChangeKeyAttribute);
                }
                else if (reader.IsStartElement() && reader.LocalName == ExchangeConstants.DataStart && reader.NamespaceURI == ExchangeConstants.MessagesNamespace)
                {
                    // ReadString returns the element's text content as one string, with no further
                    // conversion here.
                    data = reader.ReadString();
                }

                if (reader.LocalName == ExchangeConstants.ExportItemsResponseMessageEnd && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing response message has no end tag, so this check stops the loop on
                // its start element instead of reading into whatever follows.
                if (reader.LocalName == ExchangeConstants.ExportItemsResponseMessageEnd && reader.NamespaceURI == ExchangeConstants.MessagesNamespace && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Null when the response had no ItemId element in the messages namespace.
		/// </summary>
		public ItemId ItemId
		{
			get {return itemId;}
		}

		/// <summary>
		/// Null when no Data element appeared before the response message ended.
		/// </summary>
		public string Data
		{	
			get {return data;}
		}
	}
}
