/*
 * Reads an Exchange Web Services reply to a reminder-action request from a stream and fills the
 * status fields inherited from Response together with a list of item ids. The internal constructor
 * parses the whole stream with one forward-only XmlTextReader pass, so the object is fully
 * populated once construction returns. Every recognised element overwrites the matching field, so
 * with several ResponseMessage elements the last one wins for status and message text. Item ids
 * instead accumulate across every Items element found.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a response to the PeformReminderActionRequest request.
	/// </summary>
	public class PerformReminderActionResponse : Response
	{
        /// <summary>
        /// Created at construction so ItemIds is never null; only Parse adds to it, and it stays
        /// empty when the reply has no Items element.
        /// </summary>
        private IList<ItemId> itemIds = new List<ItemId>();

        /// <summary>
        /// Private, so code outside this class can only get an instance by supplying a stream
        /// through the internal constructor.
        /// </summary>
        private PerformReminderActionResponse()
		{
		}

        internal PerformReminderActionResponse(Stream value)
		{
            // The stream is consumed to its end here; callers get a finished object or the parse
            // exception.
            Parse(value);
		}

		private void Parse(Stream value)
		{
            XmlTextReader reader = new XmlTextReader(value);
            // With no resolver the reader does not fetch external DTDs or entities referenced by
            // the reply.
            reader.XmlResolver = null;

			while (reader.Read())
			{
                if (reader.IsStartElement("ServerVersionInfo", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
					serverVersionInfo = new ServerVersionInfo(reader);
                }
				else if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages") 
                {
                    // A missing ResponseClass attribute or a value other than the three below
                    // leaves responseClass untouched.
                    string status = reader.GetAttribute("ResponseClass");

                    if (status != null)
                    {
                        if (status == "Error")
                        {
                            responseClass = ResponseClass.Error;
                        }
                        else if (status == "Success")
                        {
                            responseClass = ResponseClass.Success;
                        }
                        else if (status == "Warning")
                        {
                            responseClass = ResponseClass.Warning;
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string text = reader.ReadString();
                    responseCode = EnumUtil.ParseResponseCode(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // ReadInnerXml keeps the raw markup of MessageXml as a string instead of
                    // interpreting it.
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Steps through the children of Items until its end tag, building one ItemId
                    // per types:Item start element.
                    while (!(reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement))
                    {
                        if (reader.IsStartElement("Item", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            ItemId itemId = new ItemId(reader, "Item");
                            itemIds.Add(itemId);
                        }
                        else if ((reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
                        {
                            break;
                        }
                        reader.Read();
                    }
                }
			}
		}

        /// <summary>
        /// Gets the item ids.
        /// </summary>
        public IList<ItemId> ItemIds
        {
            // Returns the stored list itself, so changes made through it change this response.
            get { return itemIds; }
        }
	}
}
