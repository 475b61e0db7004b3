using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

 namespace Independentsoft.Exchange 
{
	/// <summary>
	/// Represents a Services object.
	/// </summary>
	public partial class Service
	{
		/// <summary>
		/// Builds one MoveItem request for all ids and sends it in a single call. Results come back
		/// in the list parsed from the response; the order and count are whatever the server
		/// reports.
		/// </summary>
		IList<ItemInfoResponse> MoveItemCore(IList<ItemId> items, FolderId targetFolderId)
		{
			string xml = "";
			xml += "<m:MoveItem>";
			// The target folder markup is inserted as GetString returns it, so that method must
			// produce a complete folder id element.
			xml += "<m:ToFolderId>" + targetFolderId.ToXml() + "</m:ToFolderId>";
			xml += "<m:ItemIds>";

			// Ids are written in list order. An empty list still sends a request with an empty
			// ItemIds element, and the outcome depends on the server.
			for(int i=0; i < items.Count; i++)
			{
				xml += items[i].GetItemString();
			}

			xml += "</m:ItemIds>";
			xml += "</m:MoveItem>";
			
			try
			{
				// Both the response and its stream are disposed on every path, including when the
				// error result is thrown.
				using (HttpWebResponse httpWebResponse = Invoke(xml))
				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					// The element name must match the operation, here "MoveItemResult", or the
					// results will not be found in the response.
					IList<ItemInfoResponse> responses = ItemInfoResponse(stream, "MoveItemResponseMessage");

					// Only a batch of exactly one result is turned into an exception. With two or
					// more items, each failed item stays in the returned list as an Error result,
					// so callers of the list overloads must check every ResponseClass themselves.
					if(responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
					{
						string error = ResponseCodeMessages.GetErrorMessage(responses[0].ResponseCode);
						string message = responses[0].Message;
						string errorMessageXml = responses[0].XmlMessage;
						ServerVersionInfo serverVersionInfo = responses[0].ServerVersionInfo;

						// The exception carries the request XML as well as the server's message
						// and version, so the exact body that was rejected can be inspected.
						// Because this throw sits inside the try, it passes through the general
						// catch below unchanged.
						throw new ServiceRequestException(error, message, errorMessageXml, xml, serverVersionInfo);
					}

					return responses;
				}
			}
			catch(WebException ex)
			{
				// Transport and HTTP failures are converted into the library's request exception
				// together with the request body. This keeps the error type the same whether the
				// server rejected the request or the call failed on the wire.
				throw ParseWebException(ex, xml);
			}
			catch(Exception)
			{				
				// This rethrows with the original stack trace. It keeps a ServiceRequestException
				// raised above from being wrapped a second time.
				throw;
			}			
		}

		/// <summary>
		/// Wraps a well-known folder so that it can be used as a target FolderId.
		/// </summary>
		public ItemInfoResponse MoveItem(ItemId itemId, StandardFolder standardFolder)
		{
			return MoveItem(itemId,new StandardFolderId(standardFolder));
		}

		public ItemInfoResponse MoveItem(ItemId itemId, FolderId targetFolderId)
		{
			IList<ItemId> items = new List<ItemId>();
			items.Add(itemId);

			IList<ItemInfoResponse> responses = MoveItem(items,targetFolderId);

			// Indexing the first result is only valid because exactly one id was sent. If that
			// item fails, MoveItemCore throws before this line, so a returned result here is never
			// an Error result.
			return responses[0];
		}

		public IList<ItemInfoResponse> MoveItem(IList<ItemId> items, StandardFolder standardFolder)
		{
			return MoveItem(items, new StandardFolderId(standardFolder));
		}

		public IList<ItemInfoResponse> MoveItem(IList<ItemId> items, FolderId targetFolderId)
		{
			return MoveItemCore(items, targetFolderId);
		} 

		/// <summary>
		/// Same request flow as MoveItemCore, but with the CopyItem element and "CopyItemResult"
		/// results. Changes to the error handling should be made in both methods together.
		/// </summary>
		IList<ItemInfoResponse> CopyItemCore(IList<ItemId> items, FolderId targetFolderId)
		{
			string xml = "";
			xml += "<m:CopyItem>";
			xml += "<m:ToFolderId>" + targetFolderId.ToXml() + "</m:ToFolderId>";
			xml += "<m:ItemIds>";

			// An empty list is not rejected here; the request is sent with no ids.
			for(int i=0; i < items.Count; i++)
			{
				xml += items[i].GetItemString();
			}

			xml += "</m:ItemIds>";
			xml += "</m:CopyItem>";
			
			try
			{
				using (HttpWebResponse httpWebResponse = Invoke(xml))
				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					// The result element name must be "CopyItemResult" for this operation.
					IList<ItemInfoResponse> responses = ItemInfoResponse(stream,"CopyItemResponseMessage");

					// As with moving, only a single-result reply raises an error. In a multi-item
					// copy, per-item errors are returned in the list and must be checked by the
					// caller.
					if(responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
					{
						string error = ResponseCodeMessages.GetErrorMessage(responses[0].ResponseCode);
						string message = responses[0].Message;
						string errorMessageXml = responses[0].XmlMessage;
						ServerVersionInfo serverVersionInfo = responses[0].ServerVersionInfo;

						throw new ServiceRequestException(error, message, errorMessageXml, xml, serverVersionInfo);
					}

					return responses;
				}
			}
			catch(WebException ex)
			{
				throw ParseWebException(ex, xml);
			}
			catch(Exception)
			{				
				throw;
			}			
		}

		public ItemInfoResponse CopyItem(ItemId itemId, StandardFolder standardFolder)
		{
			return CopyItem(itemId,new StandardFolderId(standardFolder));
		}

		public ItemInfoResponse CopyItem(ItemId itemId, FolderId targetFolderId)
		{
			IList<ItemId> items = new List<ItemId>();
			items.Add(itemId);

			IList<ItemInfoResponse> responses = CopyItem(items,targetFolderId);

			// Safe to index because one id was sent, and a failing single item throws inside
			// CopyItemCore.
			return responses[0];
		}

		public IList<ItemInfoResponse> CopyItem(IList<ItemId> items, StandardFolder standardFolder)
		{
			return CopyItem(items, new StandardFolderId(standardFolder));
		}

		public IList<ItemInfoResponse> CopyItem(IList<ItemId> items, FolderId targetFolderId)
		{
			return CopyItemCore(items, targetFolderId);
		}

		/// <summary>
		/// A decline is sent by creating the decline item. SendToNone is passed because the item is
		/// itself the response and no invitations are being sent. A null sentItemsFolderId is
		/// passed on unchanged to CreateItemCore.
		/// </summary>
		IList<ItemInfoResponse> DeclineMeetingRequestCore(IList<DeclineItem> declineItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			// The items are copied into an IList<Item> because IList<DeclineItem> cannot be passed
			// where IList<Item> is expected.
			for(int i=0; i < declineItems.Count; i++)
			{
				items.Add(declineItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem)
		{
			// Defaults to SendAndSaveCopy with no folder given, so the copy goes wherever
			// CreateItemCore places it when the folder is null.
			return DeclineMeetingRequest(declineItem, MessageDisposition.SendAndSaveCopy );
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, FolderId sentItemsFolderId)
		{
			return DeclineMeetingRequest(declineItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, MessageDisposition messageDisposition)
		{
			// A null folder here means that no sent-items folder is specified.
			return DeclineMeetingRequest(declineItem, messageDisposition, null);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<DeclineItem> declineItems = new List<DeclineItem>();
			declineItems.Add(declineItem);

			IList<ItemInfoResponse> responses = DeclineMeetingRequest(declineItems, messageDisposition, sentItemsFolderId);
			
			// One item was sent, so the single result is taken.
			return responses[0];
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems)
		{
			return DeclineMeetingRequest(declineItems, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, FolderId sentItemsFolderId)
		{
			return DeclineMeetingRequest(declineItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, MessageDisposition messageDisposition)
		{
			return DeclineMeetingRequest(declineItems, messageDisposition, null);
		}

		/// <summary>
		/// Declines a meeting request.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			return DeclineMeetingRequestCore(declineItems, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		/// Uses the same create-based flow as declining. Only the item type differs, and
		/// invitations are again SendToNone.
		/// </summary>
		IList<ItemInfoResponse> TentativelyAcceptMeetingRequestCore(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			// The items are copied into the base item list so that they can be passed to
			// CreateItemCore.
			for(int i=0; i < tentativelyAcceptItems.Count; i++)
			{
				items.Add(tentativelyAcceptItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem)
		{
			// The default disposition is SendAndSaveCopy, matching decline and cancel.
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, FolderId sentItemsFolderId)
		{
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, MessageDisposition messageDisposition)
		{
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, messageDisposition, null);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<TentativelyAcceptItem> tentativelyAcceptItems = new List<TentativelyAcceptItem>();
			tentativelyAcceptItems.Add(tentativelyAcceptItem);

			IList<ItemInfoResponse> responses = TentativelyAcceptMeetingRequest(tentativelyAcceptItems, messageDisposition, sentItemsFolderId);
			
			// One item was sent, so the first result is the only one expected.
			return responses[0];
		 
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems)
		{
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, FolderId sentItemsFolderId)
		{
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition)
		{
			return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, messageDisposition, null);
		}

		/// <summary>
		/// Accepts a meeting request tentatively.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			return TentativelyAcceptMeetingRequestCore(tentativelyAcceptItems, messageDisposition, sentItemsFolderId);
		}
		
		/// <summary>
		/// A cancellation given as RemoveItem is created like the other meeting responses.
		/// SendToNone is used and a null folder is passed through.
		/// </summary>
		IList<ItemInfoResponse> CancelMeetingRequestCore(IList<RemoveItem> removeItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			// The items are copied into the base item list that CreateItemCore accepts.
			for(int i=0; i < removeItems.Count; i++)
			{
				items.Add(removeItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem)
		{
			// The default disposition is SendAndSaveCopy.
			return CancelMeetingRequest(removeItem, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, FolderId sentItemsFolderId)
		{
			return CancelMeetingRequest(removeItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, MessageDisposition messageDisposition)
		{
			return CancelMeetingRequest(removeItem, messageDisposition, null);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<RemoveItem> removeItems = new List<RemoveItem>();
			removeItems.Add(removeItem);

			IList<ItemInfoResponse> responses = CancelMeetingRequest(removeItems, messageDisposition, sentItemsFolderId);
			
			// One item was sent, so its result is the first entry.
			return responses[0];
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems)
		{
			return CancelMeetingRequest(removeItems, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, FolderId sentItemsFolderId)
		{
			return CancelMeetingRequest(removeItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, MessageDisposition messageDisposition)
		{
			return CancelMeetingRequest(removeItems, messageDisposition, null);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			return CancelMeetingRequestCore(removeItems, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem)
		{
			// A CancelItem overload with the same defaults as the RemoveItem form: SendAndSaveCopy
			// with a null sent-items folder.
			return CancelMeetingRequest(cancelItem, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, FolderId sentItemsFolderId)
		{
			return CancelMeetingRequest(cancelItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, MessageDisposition messageDisposition)
		{
			return CancelMeetingRequest(cancelItem, messageDisposition, null);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns an object that represents the result of this operation.</returns>
		public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<CancelItem> cancelItems = new List<CancelItem>();
			cancelItems.Add(cancelItem);

			IList<ItemInfoResponse> responses = CancelMeetingRequest(cancelItems, messageDisposition, sentItemsFolderId);
			
			// Only one cancel item was sent, so the result is read at index zero.
			return responses[0];
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems)
		{
			return CancelMeetingRequest(cancelItems, MessageDisposition.SendAndSaveCopy);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, FolderId sentItemsFolderId)
		{
			return CancelMeetingRequest(cancelItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, MessageDisposition messageDisposition)
		{
			return CancelMeetingRequest(cancelItems, messageDisposition, null);
		}

		/// <summary>
		/// Cancel a meeting.
		/// </summary>
		/// <returns>Returns a list of objects that represent the result of this operation.</returns>
		public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			// Dispatches on IList<CancelItem>, which picks a different core overload from the
			// RemoveItem path.
			return ProcessCreateItem(new List<Item>(cancelItems), sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
	}
}
