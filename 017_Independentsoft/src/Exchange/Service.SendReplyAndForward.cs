/*
 * Sends replies, reply-alls, forwards, meeting acceptances, meeting requests, cancellations and
 * new messages, and sends items that are already stored. Each family of public overloads fills in
 * defaults and hands down to one full overload, and each single-item overload wraps its argument
 * in a one-item list. A private helper then copies the typed list into an IList<Item> and passes
 * it to ProcessCreateItem with a sent-items folder, a disposition and an invitation setting.
 * Stored items, referenced by ItemId, go to SendItem instead. No state is kept between these
 * calls.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
		/// <summary>
		/// Cancel items take the same path as replies and forwards: the caller's disposition and
		/// folder pass through, and the invitation setting is always SendToNone.
		/// </summary>
		private IList<ItemInfoResponse> ProcessCancelItems(IList<CancelItem> cancelItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			// A null list throws NullReferenceException at Count. Null elements are copied into
			// the list as they are.
			for (int i = 0; i < cancelItems.Count; i++)
			{
				items.Add(cancelItems[i]);
			}

			// ProcessCreateItem takes the folder before the disposition, which is the reverse of
			// this method's parameter order. Swapping them here would not compile, because the two
			// have different types.
			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// With no disposition and no folder, this sends with SendAndSaveCopy and passes a null
		/// folder. For example, AcceptMeetingRequest(item) leads to AcceptMeetingRequest([item],
		/// SendAndSaveCopy, null).
		/// </summary>
		public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem)
		{
			return AcceptMeetingRequest(acceptItem, MessageDisposition.SendAndSaveCopy);
		}
		public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, FolderId sentItemsFolderId)
		{
			return AcceptMeetingRequest(acceptItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, MessageDisposition messageDisposition)
		{	
			return AcceptMeetingRequest(acceptItem, messageDisposition, null);
		}
		/// <summary>
		/// Every single-item accept overload ends here. It builds a one-item list and reuses the
		/// list overload, so single and batch accepts share one code path.
		/// </summary>
		public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<AcceptItem> acceptItems = new List<AcceptItem>();
			acceptItems.Add(acceptItem);

			IList<ItemInfoResponse> responses = AcceptMeetingRequest(acceptItems, messageDisposition, sentItemsFolderId);
			// One item goes in, so the caller gets the first response back. This relies on ProcessCreateItem
			// returning at least one response for a one-item list; an empty result would throw
			// ArgumentOutOfRangeException here.
			return responses[0];
		}
		/// <summary>
		/// The batch overloads mirror the single-item ones. Each returns one ItemInfoResponse per
		/// call to ProcessCreateItem, in whatever shape that method gives.
		/// </summary>
		public IList<ItemInfoResponse> AcceptMeetingRequest(IList<AcceptItem> acceptItems)
		{
			return AcceptMeetingRequest(acceptItems, MessageDisposition.SendAndSaveCopy);
		}
		public IList<ItemInfoResponse> AcceptMeetingRequest(IList<AcceptItem> acceptItems, FolderId sentItemsFolderId)
		{
			return AcceptMeetingRequest(acceptItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public IList<ItemInfoResponse> AcceptMeetingRequest(IList<AcceptItem> acceptItems, MessageDisposition messageDisposition)
		{	
			return AcceptMeetingRequest(acceptItems, messageDisposition, null);
		}
		/// <summary>
		/// Leaving out the disposition means SendAndSaveCopy, and leaving out the folder passes
		/// null through to ProcessCreateItem.
		/// </summary>
		public IList<ItemInfoResponse> AcceptMeetingRequest(IList<AcceptItem> acceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{	
			return ProcessAcceptItems(acceptItems, messageDisposition, sentItemsFolderId);
		}
		/// <summary>
		/// Copies the typed list into an IList&lt;Item&gt; because IList&lt;T&gt; is not covariant,
		/// so an IList&lt;AcceptItem&gt; cannot be passed as IList&lt;Item&gt;. A null list throws
		/// NullReferenceException at Count, since this path has no null check as
		/// Send(IList&lt;Message&gt;) does. An empty list reaches ProcessCreateItem unchanged.
		/// </summary>
		private IList<ItemInfoResponse> ProcessAcceptItems(IList<AcceptItem> acceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			for (int i = 0; i < acceptItems.Count; i++)
			{
				items.Add(acceptItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// Meeting requests default to SendToAllAndSaveCopy, which is an invitation setting and not
		/// a message disposition, unlike the other families in this file.
		/// </summary>
		public ItemId SendMeetingRequest(Appointment appointment)
		{
			return SendMeetingRequest(appointment, SendMeetingInvitations.SendToAllAndSaveCopy);
		}
		public ItemId SendMeetingRequest(Appointment appointment, FolderId sentItemsFolderId)
		{
			return SendMeetingRequest(appointment, SendMeetingInvitations.SendToAllAndSaveCopy, sentItemsFolderId);
		}
		public ItemId SendMeetingRequest(Appointment appointment, SendMeetingInvitations sendMeetingInvitations)
		{	
			return SendMeetingRequest(appointment, sendMeetingInvitations, null);
		}
		/// <summary>
		/// Unlike the other single-item overloads, this one returns an ItemId and not the whole
		/// response, so errors reported in the response are not visible to its caller.
		/// </summary>
		public ItemId SendMeetingRequest(Appointment appointment, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
		{
			IList<Appointment> appointments = new List<Appointment>();
			appointments.Add(appointment);

			IList<ItemInfoResponse> responses = SendMeetingRequest(appointments, sendMeetingInvitations, sentItemsFolderId);
			// Returns just the new appointment's id, so this overload needs a response that holds
			// at least one item. A response with an empty Items list throws here, not in ProcessCreateItem.
			return responses[0].Items[0].ItemId;
		}
		public IList<ItemInfoResponse> SendMeetingRequest(IList<Appointment> appointments)
		{
			return SendMeetingRequest(appointments, SendMeetingInvitations.SendToAllAndSaveCopy);
		}
		public IList<ItemInfoResponse> SendMeetingRequest(IList<Appointment> appointments, FolderId sentItemsFolderId)
		{
			return SendMeetingRequest(appointments, SendMeetingInvitations.SendToAllAndSaveCopy, sentItemsFolderId);
		}
		public IList<ItemInfoResponse> SendMeetingRequest(IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations)
		{	
			return SendMeetingRequest(appointments, sendMeetingInvitations, null);
		}
		/// <summary>
		/// Leaving out the invitation setting gives SendToAllAndSaveCopy, and leaving out the
		/// folder passes null.
		/// </summary>
		public IList<ItemInfoResponse> SendMeetingRequest(IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
		{	
			return ProcessMeetingRequests(appointments, sendMeetingInvitations, sentItemsFolderId);
		}
		/// <summary>
		/// Copies each appointment into an IList&lt;Item&gt;. A null list throws
		/// NullReferenceException at Count.
		/// </summary>
		private IList<ItemInfoResponse> ProcessMeetingRequests(IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			for (int i = 0; i < appointments.Count; i++)
			{
				items.Add(appointments[i]);
			}

			// The disposition is fixed at SendOnly for appointments, and only the invitation
			// setting changes with the caller's choice. The sent-items folder is still passed
			// along.
			return ProcessCreateItem(items, sentItemsFolderId, MessageDisposition.SendOnly, sendMeetingInvitations);
		}
		/// <summary>
		/// Reply-all follows the same defaults as accept: SendAndSaveCopy and a null folder.
		/// </summary>
		public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem)
		{
			return ReplyToAll(replyAllItem, MessageDisposition.SendAndSaveCopy);
		}
		public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, FolderId sentItemsFolderId)
		{
			return ReplyToAll(replyAllItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, MessageDisposition messageDisposition)
		{	
			return ReplyToAll(replyAllItem, messageDisposition, null);
		}
		/// <summary>
		/// The single-item call is wrapped in a list, and the first response is returned.
		/// </summary>
		public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<ReplyAllItem> replyAllItems = new List<ReplyAllItem>();
			replyAllItems.Add(replyAllItem);

			IList<ItemInfoResponse> responses = ReplyToAll(replyAllItems, messageDisposition, sentItemsFolderId);
			// As with the other single-item overloads, this needs at least one response back, or
			// it throws ArgumentOutOfRangeException.
			return responses[0];
		}
		public IList<ItemInfoResponse> ReplyToAll(IList<ReplyAllItem> replyAllItems)
		{
			return ReplyToAll(replyAllItems, MessageDisposition.SendAndSaveCopy);
		}
		public IList<ItemInfoResponse> ReplyToAll(IList<ReplyAllItem> replyAllItems, FolderId sentItemsFolderId)
		{
			return ReplyToAll(replyAllItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public IList<ItemInfoResponse> ReplyToAll(IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition)
		{	
			return ReplyToAll(replyAllItems, messageDisposition, null);
		}
		public IList<ItemInfoResponse> ReplyToAll(IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{	
			return ProcessReplyAllItems(replyAllItems, messageDisposition, sentItemsFolderId);
		}
		/// <summary>
		/// The typed list is copied into IList&lt;Item&gt; for ProcessCreateItem, with SendToNone
		/// for invitations. A null list throws at Count.
		/// </summary>
		private IList<ItemInfoResponse> ProcessReplyAllItems(IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			for (int i = 0; i < replyAllItems.Count; i++)
			{
				items.Add(replyAllItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// Reply uses the same defaults: SendAndSaveCopy and a null folder.
		/// </summary>
		public ItemInfoResponse Reply(ReplyItem replyItem)
		{
			return Reply(replyItem, MessageDisposition.SendAndSaveCopy);
		}
		public ItemInfoResponse Reply(ReplyItem replyItem, FolderId sentItemsFolderId)
		{
			return Reply(replyItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public ItemInfoResponse Reply(ReplyItem replyItem, MessageDisposition messageDisposition)
		{	
			return Reply(replyItem, messageDisposition, null);
		}
		/// <summary>
		/// Reply wraps the single item in a one-item list and returns the first response from the
		/// batch path.
		/// </summary>
		public ItemInfoResponse Reply(ReplyItem replyItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<ReplyItem> replyItems = new List<ReplyItem>();
			replyItems.Add(replyItem);

			IList<ItemInfoResponse> responses = Reply(replyItems, messageDisposition, sentItemsFolderId);
			return responses[0];
		}
		public IList<ItemInfoResponse> Reply(IList<ReplyItem> replyItems)
		{
			return Reply(replyItems, MessageDisposition.SendAndSaveCopy);
		}
		public IList<ItemInfoResponse> Reply(IList<ReplyItem> replyItems, FolderId sentItemsFolderId)
		{
			return Reply(replyItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public IList<ItemInfoResponse> Reply(IList<ReplyItem> replyItems, MessageDisposition messageDisposition)
		{	
			return Reply(replyItems, messageDisposition, null);
		}
		public IList<ItemInfoResponse> Reply(IList<ReplyItem> replyItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{	
			return ProcessReplyItems(replyItems, messageDisposition, sentItemsFolderId);
		}
		/// <summary>
		/// Reply items are copied one by one. Null elements are kept, and an empty list is passed
		/// on unchanged.
		/// </summary>
		private IList<ItemInfoResponse> ProcessReplyItems(IList<ReplyItem> replyItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			for (int i = 0; i < replyItems.Count; i++)
			{
				items.Add(replyItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// Forward uses the same defaults as Reply and ReplyToAll.
		/// </summary>
		public ItemInfoResponse Forward(ForwardItem forwardItem)
		{
			return Forward(forwardItem, MessageDisposition.SendAndSaveCopy);
		}
		public ItemInfoResponse Forward(ForwardItem forwardItem, FolderId sentItemsFolderId)
		{
			return Forward(forwardItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public ItemInfoResponse Forward(ForwardItem forwardItem, MessageDisposition messageDisposition)
		{	
			return Forward(forwardItem, messageDisposition, null);
		}
		/// <summary>
		/// Forward wraps the single item in a list and returns responses[0]. An empty response list
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public ItemInfoResponse Forward(ForwardItem forwardItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<ForwardItem> forwardItems = new List<ForwardItem>();
			forwardItems.Add(forwardItem);

			IList<ItemInfoResponse> responses = Forward(forwardItems, messageDisposition, sentItemsFolderId);
			return responses[0];
		}
		public IList<ItemInfoResponse> Forward(IList<ForwardItem> forwardItems)
		{
			return Forward(forwardItems, MessageDisposition.SendAndSaveCopy);
		}
		public IList<ItemInfoResponse> Forward(IList<ForwardItem> forwardItems, FolderId sentItemsFolderId)
		{
			return Forward(forwardItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
		}
		public IList<ItemInfoResponse> Forward(IList<ForwardItem> forwardItems, MessageDisposition messageDisposition)
		{	
			return Forward(forwardItems, messageDisposition, null);
		}
		public IList<ItemInfoResponse> Forward(IList<ForwardItem> forwardItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{	
			return ProcessForwardItems(forwardItems, messageDisposition, sentItemsFolderId);
		}
		/// <summary>
		/// Forward items are copied into IList&lt;Item&gt; and sent with SendToNone. The caller's
		/// disposition and folder are passed through unchanged.
		/// </summary>
		private IList<ItemInfoResponse> ProcessForwardItems(IList<ForwardItem> forwardItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Item> items = new List<Item>();

			for (int i = 0; i < forwardItems.Count; i++)
			{
				items.Add(forwardItems[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// There is no single-message overload that takes only a folder. To choose a folder, call
		/// the three-argument overload with an explicit disposition.
		/// </summary>
		public ItemInfoResponse Send(Message message)
		{
			return Send(message, MessageDisposition.SendAndSaveCopy);
		}
		public ItemInfoResponse Send(Message message, MessageDisposition messageDisposition)
		{	
			return Send(message, messageDisposition, null);
		}
		/// <summary>
		/// The message is wrapped in a list so that it goes through the null-checked list overload.
		/// That check cannot fail here, because the list is always created.
		/// </summary>
		public ItemInfoResponse Send(Message message, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			IList<Message> messages = new List<Message>();
			messages.Add(message);

			IList<ItemInfoResponse> responses = Send(messages, messageDisposition, sentItemsFolderId);
			return responses[0];
		}
		public IList<ItemInfoResponse> Send(IList<Message> messages)
		{
			return Send(messages, MessageDisposition.SendAndSaveCopy);
		}
		public IList<ItemInfoResponse> Send(IList<Message> messages, MessageDisposition messageDisposition)
		{	
			return Send(messages, messageDisposition, null);
		}
		/// <summary>
		/// This is the only list entry point in the file that rejects a null list up front, with
		/// ArgumentNullException, before any item is copied.
		/// </summary>
		public IList<ItemInfoResponse> Send(IList<Message> messages, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			if (messages == null)
			{
				throw new ArgumentNullException(ch.hgy(68748));
			}

			IList<Item> items = new List<Item>();

			// The elements themselves are not checked, so a null message is copied into the list
			// and passed on as it is.
			for (int i = 0; i < messages.Count; i++)
			{
				items.Add(messages[i]);
			}

			return ProcessCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
		}
		/// <summary>
		/// Sending a stored item by id saves a copy by default (saveToFolder is true), and the
		/// folder is null.
		/// </summary>
		public ItemInfoResponse Send(ItemId itemId)
		{
			return Send(itemId, true);
		}
		public ItemInfoResponse Send(ItemId itemId, bool saveToFolder)
		{	
			return Send(itemId, saveToFolder, null);
		}
		/// <summary>
		/// The StandardFolder value is wrapped in a StandardFolderId and passed where a FolderId is
		/// expected. Saving stays switched on.
		/// </summary>
		public ItemInfoResponse Send(ItemId itemId, StandardFolder standardFolder)
		{
			return Send(itemId, true, new StandardFolderId(standardFolder));
		}
		/// <summary>
		/// Giving a folder always turns saving on.
		/// </summary>
		public ItemInfoResponse Send(ItemId itemId, FolderId sentItemsFolderId)
		{
			return Send(itemId, true, sentItemsFolderId);
		}
		/// <summary>
		/// The folder only matters when saveToFolder is true. With false, whatever SendItem does with
		/// the folder id is passed along without a check here.
		/// </summary>
		public ItemInfoResponse Send(ItemId itemId, bool saveToFolder, FolderId sentItemsFolderId)
		{
			IList<ItemId> itemIds = new List<ItemId>();
			itemIds.Add(itemId);

			IList<ItemInfoResponse> responses = Send(itemIds, saveToFolder, sentItemsFolderId);
			return responses[0];
		}
		/// <summary>
		/// Despite the parameter name, this list holds item ids, not Message objects. It defaults
		/// to saving with a null folder.
		/// </summary>
		public IList<ItemInfoResponse> Send(IList<ItemId> messages)
		{
			return Send(messages, true);
		}
		public IList<ItemInfoResponse> Send(IList<ItemId> messages, bool saveToFolder)
		{	
			return Send(messages, saveToFolder, null);
		}
		/// <summary>
		/// Works like the single-id overload with a StandardFolder: the value is wrapped in a
		/// StandardFolderId, and saving is switched on.
		/// </summary>
		public IList<ItemInfoResponse> Send(IList<ItemId> messages, StandardFolder standardFolder)
		{
			return Send(messages, true, new StandardFolderId(standardFolder));
		}
		public IList<ItemInfoResponse> Send(IList<ItemId> messages, FolderId sentItemsFolderId)
		{
			return Send(messages, true, sentItemsFolderId);
		}
		/// <summary>
		/// Stored items are sent by id through SendItem, not ProcessCreateItem, so none of the disposition or
		/// invitation settings apply to them.
		/// </summary>
		public IList<ItemInfoResponse> Send(IList<ItemId> messages, bool saveToFolder, FolderId sentItemsFolderId)
		{	
			return SendItem(messages, saveToFolder, sentItemsFolderId);
		}
	}
}
