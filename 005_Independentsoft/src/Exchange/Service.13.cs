/*
 * Builds Exchange SOAP requests for reading items, creating items, and creating, deleting and
 * fetching attachments. Each request is a string of concatenated XML, sent through GetResponse and
 * parsed from the response stream. The public overloads fill in defaults and turn single values
 * into lists. They then reach one full overload, which hands off to a private method that builds
 * the envelope and sends it. Every private sender applies the same error rules: a parsed server
 * error becomes a ServiceRequestException that carries the request XML, and a WebException is
 * converted by CreateServiceRequestException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
        /// <summary>
        /// Builds a GetItem request for the given ids, sends it, and returns one parsed response
        /// per GetItemResponseMessage element. The defaultShape flag controls two things: the
        /// ItemShape element and whether subFolderId is written at all.
        /// </summary>
        private IList<ItemInfoResponse> GetInfoResponseMessages(IList<ItemId> itemIds, bool defaultShape, FolderId subFolderId)
        {
            // The envelope declares the "t" prefix, which the ItemId and FolderId ToXml output and
            // the literal type elements below rely on.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            xml = xml + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            xml = xml + "<soap:Body>";
            xml = xml + "<GetItem xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // When defaultShape is false, no ItemShape element is written at all, so the request
            // carries only the ids.
            if (defaultShape)
            {
                xml = xml + "<ItemShape><t:BaseShape>Default</t:BaseShape></ItemShape>";
            }

            xml = xml + "<ItemIds>";

            // Each id writes its own element through ToXml, in list order; an empty list yields an
            // empty ItemIds element.
            for (int i = 0; i < itemIds.Count; i++)
            {
                xml = xml + itemIds[i].ToXml();
            }

            xml = xml + "</ItemIds>";

            // subFolderId is written only when defaultShape is also true; with defaultShape false,
            // a non-null folder is silently left out of the request.
            if (defaultShape)
            {
                if (subFolderId != null)
                {
                    xml = xml + "<SavedItemFolderId>" + subFolderId.ToXml() + "</SavedItemFolderId>";
                }
            }

            xml = xml + "</GetItem>";
            xml = xml + "</soap:Body>";
            xml = xml + "</soap:Envelope>";

            try
            {
                IList<ItemInfoResponse> itemResponses;
                // Both usings close the response and its stream only after parsing finishes, so
                // the whole body is read while the connection is still open.
                using (HttpWebResponse response = GetResponse(xml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // The element name tells the parser which response message elements to
                        // collect, so it must match the request operation.
                        itemResponses = ParseItemInfoResponseMessages(stream, "GetItemResponseMessage");
                    }
                }

                // Only a reply made of exactly one error message is turned into an exception. For
                // example, three ids with one bad one return three responses, and the caller must
                // check each ResponseClass.
                if (itemResponses.Count == 1 && itemResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string responseCode = ExceptionMessage.ResponseCodeToString(itemResponses[0].ResponseCode);
                    string message = itemResponses[0].Message;
                    string xmlMessage = itemResponses[0].XmlMessage;
                    ServerVersionInfo version = itemResponses[0].ServerVersionInfo;

                    // The sent request XML goes into the exception together with the server's
                    // code, text, raw XML and version, so the failing call can be inspected later.
                    ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, version);

                    throw exception;
                }

                return itemResponses;
            }
            catch (WebException exception)
            {
                // Transport or HTTP failures come in as WebException and are rewrapped with the
                // request XML, so they look like the other request errors.
                Exception requestException = CreateServiceRequestException(exception, xml);
                throw requestException;
            }
            catch (Exception)
            {
                // Any other exception, including one thrown above unless it is a WebException,
                // leaves with its original stack trace.
                throw;
            }     
        }

		/// <summary>
		/// The single-item overloads default to no folder, MessageDisposition.SaveOnly and
		/// SendMeetingInvitations.SendToNone. All of them end in the four-argument FolderId form.
		/// </summary>
		public ItemId CreateItem(Item item)
		{
			return CreateItem(item, null);
		}

		public ItemId CreateItem(Item item, StandardFolder standardFolder)
		{
			return CreateItem(item, standardFolder, MessageDisposition.SaveOnly, SendMeetingInvitations.SendToNone);
		}

		public ItemId CreateItem(Item item, StandardFolder standardFolder, MessageDisposition messageDisposition)
		{
			return CreateItem(item, standardFolder, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		public ItemId CreateItem(Item item, StandardFolder standardFolder, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItem(item, standardFolder, MessageDisposition.SaveOnly, sendMeetingInvitations);
		}

				public ItemId CreateItem(Item item, StandardFolder standardFolder, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			// The StandardFolder value is wrapped in a StandardFolderId, so the well-known folder
			// and explicit folder paths share one request builder.
			return CreateItem(item, new StandardFolderId(standardFolder), messageDisposition, sendMeetingInvitations);
		}
		
		public ItemId CreateItem(Item item, FolderId parentFolderId)
		{
			return CreateItem(item, parentFolderId, MessageDisposition.SaveOnly, SendMeetingInvitations.SendToNone);
		}

				public ItemId CreateItem(Item item, FolderId parentFolderId, MessageDisposition messageDisposition)
		{
			return CreateItem(item, parentFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		public ItemId CreateItem(Item item, FolderId parentFolderId, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItem(item, parentFolderId, MessageDisposition.SaveOnly, sendMeetingInvitations);
		}

		/// <summary>
		/// Wraps the item in a one-element list and sends it through the list overload. Only the
		/// ItemId of the first item of the first response message is returned.
		/// </summary>
		public ItemId CreateItem(Item item, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			IList<Item> items = new List<Item>();
			items.Add(item);

			IList<ItemInfoResponse> itemResponseMessages = CreateItem(items, parentFolderId, messageDisposition, sendMeetingInvitations);
			// The single-error rule in the sender has already thrown for a failed single item, so
			// this line is reached only when the first response did not fail.
			return itemResponseMessages[0].Items[0].ItemId;
		}

		/// <summary>
		/// List overloads use the same defaults as the single-item ones and return every parsed
		/// response message, not just ids.
		/// </summary>
		public IList<ItemInfoResponse> CreateItem(IList<Item> items)
		{
			return CreateItem(items, null);
		}

				public IList<ItemInfoResponse> CreateItem(IList<Item> items, StandardFolder standardFolder)
		{
			return CreateItem(items, standardFolder, MessageDisposition.SaveOnly, SendMeetingInvitations.SendToNone);
		}

		/// <summary>
		/// This goes straight to the FolderId form with a wrapped StandardFolderId rather than
		/// through the four-argument StandardFolder overload; the result is the same.
		/// </summary>
		public IList<ItemInfoResponse> CreateItem(IList<Item> items, StandardFolder standardFolder, MessageDisposition messageDisposition)
		{
			return CreateItem(items, new StandardFolderId(standardFolder), messageDisposition, SendMeetingInvitations.SendToNone);
		}

				public IList<ItemInfoResponse> CreateItem(IList<Item> items, StandardFolder standardFolder, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItem(items, new StandardFolderId(standardFolder), MessageDisposition.SaveOnly, sendMeetingInvitations);
		}

		public IList<ItemInfoResponse> CreateItem(IList<Item> items, StandardFolder standardFolder, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItem(items, new StandardFolderId(standardFolder), messageDisposition, sendMeetingInvitations);
		}
		
		public IList<ItemInfoResponse> CreateItem(IList<Item> items, FolderId parentFolderId)
		{
			return CreateItem(items, parentFolderId, MessageDisposition.SaveOnly, SendMeetingInvitations.SendToNone);
		}

				public IList<ItemInfoResponse> CreateItem(IList<Item> items, FolderId parentFolderId, MessageDisposition messageDisposition)
		{
			return CreateItem(items, parentFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		public IList<ItemInfoResponse> CreateItem(IList<Item> items, FolderId parentFolderId, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItem(items, parentFolderId, MessageDisposition.SaveOnly, sendMeetingInvitations);
		}

		/// <summary>
		/// The last public step; all CreateItem overloads in this class reach the private builder
		/// only through here.
		/// </summary>
		public IList<ItemInfoResponse> CreateItem(IList<Item> items, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			return CreateItemResponseMessages(items, parentFolderId, messageDisposition, sendMeetingInvitations);
		}

        /// <summary>
        /// Builds a CreateItem request holding every item's XML, sends it, and parses the
        /// CreateItemResponseMessage elements. Error handling matches the GetItem sender.
        /// </summary>
        private IList<ItemInfoResponse> CreateItemResponseMessages(IList<Item> items, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            xml = xml + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            xml = xml + "<soap:Body>";
            // Both attributes are always written, even for the SaveOnly and SendToNone defaults,
            // using the ExceptionMessage string converters for the two enums.
            xml = xml + "<CreateItem MessageDisposition=\"" + ExceptionMessage.MessageDispositionToString(messageDisposition) + "\" SendMeetingInvitations=\"" + ExceptionMessage.SendMeetingInvitationsToString(sendMeetingInvitations) + "\" xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // A null folder leaves out SavedItemFolderId entirely instead of writing an empty
            // element.
            if (parentFolderId != null)
            {
                xml = xml + "<SavedItemFolderId>" + parentFolderId.ToXml() + "</SavedItemFolderId>";
            }

            // Items are written in list order, each by its own ToXml.
            for (int i = 0; i < items.Count; i++)
            {
                xml = xml + items[i].ToXml();
            }

            xml = xml + "</CreateItem>";
            xml = xml + "</soap:Body>";
            xml = xml + "</soap:Envelope>";

            try
            {
                IList<ItemInfoResponse> itemResponses;
                using (HttpWebResponse response = GetResponse(xml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // The element name must match the CreateItem operation, or the parser will
                        // not find the response messages.
                        itemResponses = ParseItemInfoResponseMessages(stream, "CreateItemResponseMessage");
                    }
                }

                // As in GetItem, only a single error response throws; errors for several items are
                // returned in the list.
                if (itemResponses.Count == 1 && itemResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string responseCode = ExceptionMessage.ResponseCodeToString(itemResponses[0].ResponseCode);
                    string message = itemResponses[0].Message;
                    string xmlMessage = itemResponses[0].XmlMessage;
                    ServerVersionInfo version = itemResponses[0].ServerVersionInfo;

                    ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, version);

                    throw exception;
                }

                return itemResponses;
            }
            catch (WebException exception)
            {
                Exception requestException = CreateServiceRequestException(exception, xml);
                throw requestException;
            }
            catch (Exception)
            {
                throw;
            }
        }

               /// <summary>
               /// The string is turned into an ItemId and passed on; no check is made on the string
               /// here.
               /// </summary>
               public AttachmentId CreateAttachment(Attachment attachment, string itemId)
		{
			ItemId parentItemId = new ItemId(itemId);
			return CreateAttachment(attachment, parentItemId);
		}

		/// <summary>
		/// Sends one attachment and returns the AttachmentId from the first response's Attachment.
		/// </summary>
		public AttachmentId CreateAttachment(Attachment attachment, ItemId itemId)
		{
			IList<Attachment> attachments = new List<Attachment>();
			attachments.Add(attachment);

			IList<CreateAttachmentResponse> createAttachmentResponses = CreateAttachment(attachments, itemId);
			return createAttachmentResponses[0].Attachment.AttachmentId;
		}

		public IList<CreateAttachmentResponse> CreateAttachment(IList<Attachment> attachments, string itemId)
		{
			ItemId parentItemId = new ItemId(itemId);
			return CreateAttachment(attachments, parentItemId);
		}

		/// <summary>
		/// Public entry for attachment creation; both string and ItemId forms reach the private
		/// builder through here.
		/// </summary>
		public IList<CreateAttachmentResponse> CreateAttachment(IList<Attachment> attachments, ItemId itemId)
		{
			return CreateAttachmentResponseMessages(attachments, itemId);
		}

        /// <summary>
        /// Checks both arguments before any XML is built, then sends one CreateAttachment request
        /// that attaches every item in the list to the same parent item.
        /// </summary>
        private IList<CreateAttachmentResponse> CreateAttachmentResponseMessages(IList<Attachment> attachments, ItemId itemId)
        {
            if (attachments == null)
            {
                throw new ArgumentNullException("attachments");
            }

            if (itemId == null)
            {
                throw new ArgumentNullException("itemId");
            }

            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            xml = xml + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            xml = xml + "<soap:Body>";
            xml = xml + "<CreateAttachment xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            // The same ItemId type is written under the element name ParentItemId here, instead of
            // its default element.
            xml = xml + itemId.ToXml("ParentItemId");
            xml = xml + "<Attachments>";

            for (int i = 0; i < attachments.Count; i++)
            {
                // Each attachment writes its own XML, including its content, in list order.
                xml = xml + attachments[i].ToXml();
            }

            xml = xml + "</Attachments>";
            xml = xml + "</CreateAttachment>";
            xml = xml + "</soap:Body>";
            xml = xml + "</soap:Envelope>";

            try
            {
                IList<CreateAttachmentResponse> attachmentResponses;
                using (HttpWebResponse response = GetResponse(xml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // Unlike the item parser, this parser is given no element name.
                        attachmentResponses = ParseAttachmentResponseMessages(stream);
                    }
                }

                // One failed attachment throws; failures among several attachments stay in the
                // returned list.
                if (attachmentResponses.Count == 1 && attachmentResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string responseCode = ExceptionMessage.ResponseCodeToString(attachmentResponses[0].ResponseCode);
                    string message = attachmentResponses[0].Message;
                    string xmlMessage = attachmentResponses[0].XmlMessage;
                    ServerVersionInfo version = attachmentResponses[0].ServerVersionInfo;

                    ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, version);

                    throw exception;
                }

                return attachmentResponses;
            }
            catch (WebException exception)
            {
                Exception requestException = CreateServiceRequestException(exception, xml);
                throw requestException;
            }
            catch (Exception)
            {
                throw;
            }
        }

		/// <summary>
		/// Every DeleteAttachment overload reduces its input to a list of id strings.
		/// </summary>
		public ItemId DeleteAttachment(AttachmentInfo attachmentInfo)
		{
			if (attachmentInfo==null)
			{
				throw new ArgumentNullException("attachmentInfo");
			}

			IList<string> attachmentIds = new List<string>();
			attachmentIds.Add(attachmentInfo.Id);

			return DeleteAttachment(attachmentIds);
		}

		public ItemId DeleteAttachment(string attachmentId)
		{
			IList<string> attachmentIds = new List<string>();
			attachmentIds.Add(attachmentId);

			return DeleteAttachment(attachmentIds);
		}

		/// <summary>
		/// Only the list is checked for null; a null element would fail when its Id is read.
		/// </summary>
		public ItemId DeleteAttachment(IList<AttachmentInfo> attachments)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException("attachments");
			}

			IList<string> attachmentIds = new List<string>();

			for (int i = 0; i < attachments.Count; i++)
			{
				attachmentIds.Add(attachments[i].Id);
			}

			return DeleteAttachment(attachmentIds);
		}

		/// <summary>
		/// All public delete overloads reach the private builder through here.
		/// </summary>
		public ItemId DeleteAttachment(IList<string> attachmentIds)
		{
			return DeleteAttachmentResponseMessages(attachmentIds);
		}

        /// <summary>
        /// Sends one DeleteAttachment request for all ids and returns a single ItemId, however many
        /// ids were given.
        /// </summary>
        private ItemId DeleteAttachmentResponseMessages(IList<string> attachmentIds)
        {
            if (attachmentIds == null)
            {
                throw new ArgumentNullException("attachmentIds");
            }

            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            xml = xml + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            xml = xml + "<soap:Body>";
            xml = xml + "<DeleteAttachment xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            xml = xml + "<AttachmentIds>";

            for (int i = 0; i < attachmentIds.Count; i++)
            {
                // Each id goes through EncodeXmlAttributeValue before it is placed inside the
                // double-quoted Id attribute.
                xml = xml + "<t:AttachmentId Id=\"" + EwsUtility.EncodeXmlAttributeValue(attachmentIds[i]) + "\"/>";
            }

            xml = xml + "</AttachmentIds>";
            xml = xml + "</DeleteAttachment>";
            xml = xml + "</soap:Body>";
            xml = xml + "</soap:Envelope>";

            try
            {
                DeleteAttachmentResponse response;

                using (HttpWebResponse webResponse = GetResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The whole reply is parsed into one DeleteAttachmentResponse object, not
                        // a list, which is why only one result and one error state exist.
                        response = new DeleteAttachmentResponse(stream);
                    }
                }

                // Unlike the list-based senders, any error result throws here, with no count
                // condition.
                if (response.ResponseClass == ResponseClass.Error)
                {
                    string responseCode = ExceptionMessage.ResponseCodeToString(response.ResponseCode);
                    string message = response.Message;
                    string xmlMessage = response.XmlMessage;
                    ServerVersionInfo version = response.ServerVersionInfo;

                    ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, version);

                    throw exception;
                }

                // Returns the ItemId held by the parsed response, which is the method's only
                // result.
                return response.ItemId;
            }
            catch (WebException exception)
            {
                Exception requestException = CreateServiceRequestException(exception, xml);
                throw requestException;
            }
            catch (Exception)
            {
                throw;
            }
        }

		/// <summary>
		/// The attachment read overloads default the shape to null and end in the id-list form of
		/// GetAttachments.
		/// </summary>
		public Attachment GetAttachment(AttachmentInfo attachmentInfo)
		{
			return GetAttachment(attachmentInfo, null);
		}

		/// <summary>
		/// Checks attachmentInfo, then sends its single Id and returns only the first attachment of
		/// the result.
		/// </summary>
		public Attachment GetAttachment(AttachmentInfo attachmentInfo, AttachmentShape attachmentShape)
		{
			if (attachmentInfo == null)
			{
				throw new ArgumentNullException("attachmentInfo");
			}

			IList<string> attachmentIds = new List<string>();
			attachmentIds.Add(attachmentInfo.Id);

			IList<Attachment> attachments = GetAttachments(attachmentIds, attachmentShape);

			return attachments[0];
		}

		public IList<Attachment> GetAttachments(IList<AttachmentInfo> attachments)
		{
			return GetAttachments(attachments, null);
		}

		/// <summary>
		/// Collects the Id of every AttachmentInfo, in the same order, and passes the shape on
		/// unchanged.
		/// </summary>
		public IList<Attachment> GetAttachments(IList<AttachmentInfo> attachments, AttachmentShape attachmentShape)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException("attachments");
			}

			// An array sized to the count serves as the IList; it has a fixed size, so it is
			// filled by index instead of Add.
			IList<string> attachmentIds = new string[attachments.Count];

			for (int i = 0; i < attachments.Count; i++)
			{
				attachmentIds[i] = attachments[i].Id;
			}

			return GetAttachments(attachmentIds, attachmentShape);
		}

		/// <summary>
		/// A bare id string is read with a null shape through the two-argument string overload.
		/// </summary>
		public Attachment GetAttachment(string attachmentId)
		{
			return GetAttachment(attachmentId, null);
		}
	}
}
