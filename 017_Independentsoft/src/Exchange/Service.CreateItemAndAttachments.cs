/*
 * Builds request bodies for the service's item and attachment operations: GetItem, CreateItem,
 * CreateAttachment and DeleteAttachment, plus the first GetAttachment overloads. Public overloads
 * only fill in defaults and wrap single values into lists; each operation's work happens in one
 * private method. That method concatenates an XML fragment by hand, sends it through Invoke, and
 * parses the response stream. A response is turned into a ServiceRequestException only when it is
 * a single error, and a WebException is converted by ParseWebException, which receives the same
 * request text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
		/// <summary>
		/// Fetches full items by id. AllProperties is always requested, and the body type is either
		/// Text or Best. The parsed per-item responses are returned in the server's order.
		/// </summary>
		private IList<ItemInfoResponse> GetItem(IList<ItemId> itemIds, bool textBodyPreferred, FolderId parentId)
		{
			string bodyType = "";

			if (textBodyPreferred)
			{
				bodyType += "<t:BodyType>Text</t:BodyType>";
			}
			else
			{
				bodyType = bodyType + "<t:BodyType>Best</t:BodyType>";
			}

			string info = "<m:GetItem><m:ItemShape><t:BaseShape>AllProperties</t:BaseShape>" + bodyType + "</m:ItemShape>";

			info += "<m:ItemIds>";
			for (int i = 0; i < itemIds.Count; i++)
			{
				info += itemIds[i].GetItemString();
			}
			info += "</m:ItemIds>";

			// SavedItemFolderId is appended only when a text body was requested and parentId is
			// set; with textBodyPreferred false, parentId has no effect on the request.
			if (textBodyPreferred == true)
			{
				if (parentId != null)
				{
					info = info + "<m:SavedItemFolderId>" + parentId.ToXml() + "</m:SavedItemFolderId>";
				}
			}

			info += "</m:GetItem>";

			try
			{
				using (HttpWebResponse webResponse = Invoke(info))
				using (Stream stream = webResponse.GetResponseStream())
				{
					// Responses are read from the GetItemResponseMessage elements, one per
					// requested id.
					IList<ItemInfoResponse> list = ItemInfoResponse(stream, "GetItemResponseMessage");

					// An exception is thrown only when the list holds exactly one response and it
					// is an error. With two ids where one fails, both responses come back and the
					// caller must check each ResponseClass; an empty list is returned as is.
					if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
					{
						string exceptionResponseCode = ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode);
						string exceptionMessageText = null;
						string exceptionMessageXml = null;
						ServerVersionInfo serverVersionInfo = null;

						exceptionMessageText = list[0].Message;
						exceptionMessageXml = list[0].XmlMessage;
						serverVersionInfo = list[0].ServerVersionInfo;

						// The request text goes into the exception alongside the server's code,
						// message, XML and version, so a failure can be traced to the exact body
						// that was sent.
						throw new ServiceRequestException(exceptionResponseCode, exceptionMessageText, exceptionMessageXml, info, serverVersionInfo);
					}

					return list;
				}
			}
			catch (WebException e)
			{
				// Transport failures are replaced by whatever ParseWebException builds from the
				// WebException and the request text.
				throw ParseWebException(e, info);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Saves the item with no folder given, using SaveOnly and SendToNone.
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

		/// <summary>
		/// Wraps the well-known folder in a StandardFolderId so that every StandardFolder overload
		/// ends in the FolderId path.
		/// </summary>
		public ItemId CreateItem(Item item, StandardFolder standardFolder, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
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
		/// Single-item form of the list overload. The result is the id of the first item in the
		/// first response, so a response without items fails here with an index error rather than
		/// returning null.
		/// </summary>
		public ItemId CreateItem(Item item, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			IList<ItemInfoResponse> responses = null;

			IList<Item> items = new List<Item>();
			items.Add(item);

			responses = CreateItem(items, parentFolderId, messageDisposition, sendMeetingInvitations);

			return responses[0].Items[0].ItemId;
		}

		/// <summary>
		/// Passes null as the folder, so the target folder is left to the server.
		/// </summary>
		public IList<ItemInfoResponse> CreateItem(IList<Item> items)
		{
			return CreateItem(items, null);
		}

		public IList<ItemInfoResponse> CreateItem(IList<Item> items, StandardFolder standardFolder)
		{
			return CreateItem(items, new StandardFolderId(standardFolder), MessageDisposition.SaveOnly, SendMeetingInvitations.SendToNone);
		}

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
		/// Entry point for every CreateItem overload; all defaults have been filled in by the time
		/// this runs.
		/// </summary>
		public IList<ItemInfoResponse> CreateItem(IList<Item> items, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			return ProcessCreateItem(items, parentFolderId, messageDisposition, sendMeetingInvitations);
		}

		/// <summary>
		/// Builds one CreateItem request for the whole list, so N items cost a single round trip
		/// and yield one response per item.
		/// </summary>
		private IList<ItemInfoResponse> ProcessCreateItem(IList<Item> items, FolderId parentFolderId, MessageDisposition messageDisposition, SendMeetingInvitations sendMeetingInvitations)
		{
			// Both enum values are written as attributes through EnumUtil.ToString. For two items
			// and a folder, the body is the CreateItem element with these attributes, then
			// SavedItemFolderId, then Items containing the two ToXml fragments in list order.
			string request = "<m:CreateItem MessageDisposition=\"" + EnumUtil.ToString(messageDisposition) + "\" SendMeetingInvitations=\"" + EnumUtil.ToString(sendMeetingInvitations) + "\"" + ">";

			// SavedItemFolderId is left out when parentFolderId is null.
			if (parentFolderId != null)
			{
				request += "<m:SavedItemFolderId>" + parentFolderId.ToXml() + "</m:SavedItemFolderId>";
			}

			request += "<m:Items>";
			for (int i = 0; i < items.Count; i++)
			{
				// Each item serialises itself; its fragment is inserted unescaped.
				request += items[i].ToXml();
			}
			request += "</m:Items>";
			request += "</m:CreateItem>";

			try
			{
				using (HttpWebResponse webResponse = Invoke(request))
				using (Stream stream = webResponse.GetResponseStream())
				{
					IList<ItemInfoResponse> list = ItemInfoResponse(stream, "CreateItemResponseMessage");

					// Same single-error rule as GetItem: with several items, per-item failures are
					// returned in the list rather than thrown.
					if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
					{
						string exceptionResponseCode = ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode);
						string exceptionMessageText = null;
						string exceptionMessageXml = null;
						ServerVersionInfo serverVersionInfo = null;

						exceptionMessageText = list[0].Message;
						exceptionMessageXml = list[0].XmlMessage;
						serverVersionInfo = list[0].ServerVersionInfo;

						throw new ServiceRequestException(exceptionResponseCode, exceptionMessageText, exceptionMessageXml, request, serverVersionInfo);
					}

					return list;
				}
			}
			catch (WebException e)
			{
				throw ParseWebException(e, request);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Parses the string into an ItemId and delegates; the check for a null item id applies to
		/// the resulting ItemId object.
		/// </summary>
		public AttachmentId CreateAttachment(Attachment attachment, string itemId)
		{
			ItemId id = new ItemId(itemId);

			return CreateAttachment(attachment, id);
		}

		/// <summary>
		/// Returns the id of the first created attachment taken from the first response.
		/// </summary>
		public AttachmentId CreateAttachment(Attachment attachment, ItemId itemId)
		{
			IList<CreateAttachmentResponse> responses = null;

			IList<Attachment> attachments = new List<Attachment>();
			attachments.Add(attachment);

			responses = CreateAttachment(attachments, itemId);

			return responses[0].Attachment.AttachmentId;
		}

		public IList<CreateAttachmentResponse> CreateAttachment(IList<Attachment> attachments, string itemId)
		{
			ItemId id = new ItemId(itemId);

			return CreateAttachment(attachments, id);
		}

		public IList<CreateAttachmentResponse> CreateAttachment(IList<Attachment> attachments, ItemId itemId)
		{
			return ProcessCreateAttachment(attachments, itemId);
		}

		/// <summary>
		/// Validates both arguments before any request is built, so null input throws
		/// ArgumentNullException without a call to the server.
		/// </summary>
		private IList<CreateAttachmentResponse> ProcessCreateAttachment(IList<Attachment> attachments, ItemId itemId)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException("attachments");
			}

			if (itemId == null)
			{
				throw new ArgumentNullException("itemId");
			}

			string request = "<m:CreateAttachment>";
			// The parent item is written under the element name m:ParentItemId, which is passed to
			// GetItemString.
			request += itemId.GetItemString("m:ParentItemId");
			request += "<m:Attachments>";

			// An empty attachment list still produces a request with an empty Attachments element.
			for (int i = 0; i < attachments.Count; i++)
			{
				request += attachments[i].ToXml();
			}

			request += "</m:Attachments>";
			request += "</m:CreateAttachment>";

			try
			{
				using (HttpWebResponse webResponse = Invoke(request))
				using (Stream stream = webResponse.GetResponseStream())
				{
					// ParseCreateAttachmentResponses yields one response per attachment; as with
					// items, an error is thrown only when exactly one response comes back.
					IList<CreateAttachmentResponse> list = ParseCreateAttachmentResponses(stream);

					if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
					{
						string exceptionResponseCode = ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode);
						string exceptionMessageText = null;
						string exceptionMessageXml = null;
						ServerVersionInfo serverVersionInfo = null;

						exceptionMessageText = list[0].Message;
						exceptionMessageXml = list[0].XmlMessage;
						serverVersionInfo = list[0].ServerVersionInfo;

						throw new ServiceRequestException(exceptionResponseCode, exceptionMessageText, exceptionMessageXml, request, serverVersionInfo);
					}

					return list;
				}
			}
			catch (WebException e)
			{
				throw ParseWebException(e, request);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Reduces the AttachmentInfo to its Id string and goes through the list path.
		/// </summary>
		public ItemId DeleteAttachment(AttachmentInfo attachmentInfo)
		{
			if (attachmentInfo == null)
			{
				throw new ArgumentNullException("attachmentInfo");
			}

			IList<string> attachmentIds = new List<string>();
			attachmentIds.Add(attachmentInfo.Id);

			return DeleteAttachment(attachmentIds);
		}

		/// <summary>
		/// The id is not checked here; a null string is added to the list and reaches the request
		/// builder.
		/// </summary>
		public ItemId DeleteAttachment(string attachmentId)
		{
			IList<string> attachmentIds = new List<string>();
			attachmentIds.Add(attachmentId);

			return DeleteAttachment(attachmentIds);
		}

		/// <summary>
		/// Collects the Id of every entry in order; a null entry inside the list would fail when
		/// its Id is read.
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

		public ItemId DeleteAttachment(IList<string> attachmentIds)
		{
			return ProcessDeleteAttachment(attachmentIds);
		}

		/// <summary>
		/// Deletes all listed attachments in one request and returns the ItemId parsed from the
		/// single DeleteAttachmentResponse.
		/// </summary>
		private ItemId ProcessDeleteAttachment(IList<string> attachmentIds)
		{
			if (attachmentIds == null)
			{
				throw new ArgumentNullException("attachmentIds");
			}

			string request = "<m:DeleteAttachment>";
			request += "<m:AttachmentIds>";

			for (int i = 0; i < attachmentIds.Count; i++)
			{
				// Each id is placed inside an attribute value, so it is passed through
				// Util.EscapeXml first. This differs from the ToXml fragments above, which are
				// inserted as they come.
				request += "<t:AttachmentId Id=\"" + Util.EscapeXml(attachmentIds[i]) + "\"/>";
			}
			request += "</m:AttachmentIds>";
			request += "</m:DeleteAttachment>";

			try
			{
				using (HttpWebResponse webResponse = Invoke(request))
				using (Stream stream = webResponse.GetResponseStream())
				{
					// Unlike the other operations, the response is parsed as one object. Any error
					// class on it throws, regardless of how many ids were sent.
					DeleteAttachmentResponse deleteAttachmentResponse = new DeleteAttachmentResponse(stream);

					if (deleteAttachmentResponse.ResponseClass == ResponseClass.Error)
					{
						string exceptionResponseCode = ResponseCodeMessages.GetErrorMessage(deleteAttachmentResponse.ResponseCode);
						string exceptionMessageText = null;
						string exceptionMessageXml = null;
						ServerVersionInfo serverVersionInfo = null;

						exceptionMessageText = deleteAttachmentResponse.Message;
						exceptionMessageXml = deleteAttachmentResponse.XmlMessage;
						serverVersionInfo = deleteAttachmentResponse.ServerVersionInfo;

						throw new ServiceRequestException(exceptionResponseCode, exceptionMessageText, exceptionMessageXml, request, serverVersionInfo);
					}

					return deleteAttachmentResponse.ItemId;
				}
			}
			catch (WebException e)
			{
				throw ParseWebException(e, request);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Fetches with a null shape, which is passed on to GetAttachments.
		/// </summary>
		public Attachment GetAttachment(AttachmentInfo attachmentInfo)
		{
			return GetAttachment(attachmentInfo, null);
		}

		/// <summary>
		/// Wraps the single id in a list and returns the first attachment in the result.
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

		public IList<Attachment> GetAttachments(IList<AttachmentInfo> attachments, AttachmentShape attachmentShape)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException("attachments");
			}

			// A fixed-size array is used as the IList. It is filled only by index, which arrays
			// support, and is never added to.
			IList<string> attachmentIds = new string[attachments.Count];
			for (int i = 0; i < attachments.Count; i++)
			{
				attachmentIds[i] = attachments[i].Id;
			}

			// Hands the collected ids and shape to the string-based GetAttachments overload.
			return GetAttachments(attachmentIds, attachmentShape);
		}

		/// <summary>
		/// Delegates with null as the second argument.
		/// </summary>
		public Attachment GetAttachment(string attachmentId)
		{
			return GetAttachment(attachmentId, null);
		}
	}
}
