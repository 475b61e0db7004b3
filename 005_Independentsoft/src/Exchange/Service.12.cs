using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an Exchange web service.
    /// </summary>
	public partial class Service
	{
        /// <summary>
        /// Cancellations go through the same create-item call as replies and forwards. An
        /// IList&lt;CancelItem&gt; cannot be passed as IList&lt;Item&gt; because IList&lt;T&gt; is
        /// not covariant, so the items are copied into a new list.
        /// </summary>
        private System.Collections.Generic.IList<ItemInfoResponse> internalCancelMeetingMessages(System.Collections.Generic.IList<CancelItem> cancelMeetingMessages, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for(int i = 0; i < cancelMeetingMessages.Count; i++)
            {
                items.Add(cancelMeetingMessages[i]);
            }

            // SendToNone is passed because a cancel item is a response to a meeting, not a new
            // calendar item, so no separate invitations are sent. Whether the message is sent,
            // saved or both is left to messageDisposition, and a null sentItemsFolderId passes no
            // explicit folder.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Accepts a meeting request object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItem">The accept meeting request</param>
        public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem)
        {
            // Accepting defaults to SendAndSaveCopy, so the reply is sent and a copy is kept. No
            // folder is given, which falls through to null.
            return AcceptMeetingRequest(acceptItem, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Accepts a meeting request object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItem">The accept meeting request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, FolderId sentItemsFolderId)
        {
            // Only the folder is chosen here. The disposition stays SendAndSaveCopy so that a copy
            // exists to be placed in that folder.
            return AcceptMeetingRequest(acceptItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Accepts a meeting request object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItem">The accept meeting request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, MessageDisposition messageDisposition)
        {
            // A null folder means no target folder is sent with the request.
            return AcceptMeetingRequest(acceptItem, messageDisposition, null);
        }

        /// <summary>
        /// Accepts a meeting request object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItem">The accept meeting request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse AcceptMeetingRequest(AcceptItem acceptItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // The single item is wrapped in a one-element list so that single and batch calls
            // share one code path.
            System.Collections.Generic.IList<AcceptItem> acceptMeetingRequestCollection = new System.Collections.Generic.List<AcceptItem>();

            acceptMeetingRequestCollection.Add(acceptItem);
            itemInfoResponseCollection = AcceptMeetingRequest(acceptMeetingRequestCollection, messageDisposition, sentItemsFolderId);

            // Takes the first response as the result for the one item that was sent. If the batch
            // call returned an empty list, this index would throw ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        }

        /// <summary>
        /// Accepts all meeting requests in the collection object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItems">The collection of accept meeting request</param>
        public System.Collections.Generic.IList<ItemInfoResponse> AcceptMeetingRequest(System.Collections.Generic.IList<AcceptItem> acceptItems)
        {
            // The batch overloads use the same default as the single-item ones: SendAndSaveCopy
            // with no folder.
            return AcceptMeetingRequest(acceptItems, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Accepts all meeting requests in the collection object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItems">The collection of accept meeting request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> AcceptMeetingRequest(System.Collections.Generic.IList<AcceptItem> acceptItems, FolderId sentItemsFolderId)
        {
            return AcceptMeetingRequest(acceptItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Accepts all meeting requests in the collection object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItems">The collection of accept meeting request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public System.Collections.Generic.IList<ItemInfoResponse> AcceptMeetingRequest(System.Collections.Generic.IList<AcceptItem> acceptItems, MessageDisposition messageDisposition)
        {
            return AcceptMeetingRequest(acceptItems, messageDisposition, null);
        }

        /// <summary>
        /// Accepts all meeting requests in the collection object in the user's mailbox.
        /// </summary>
        /// <param name="acceptItems">The collection of accept meeting request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> AcceptMeetingRequest(System.Collections.Generic.IList<AcceptItem> acceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Every public batch overload for accepting ends here. The private method does the
            // list conversion.
            return internalAcceptMeetingRequest(acceptItems, messageDisposition, sentItemsFolderId);
        }

        private System.Collections.Generic.IList<ItemInfoResponse> internalAcceptMeetingRequest(System.Collections.Generic.IList<AcceptItem> acceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // The list is copied element by element into IList<Item> because IList<AcceptItem>
            // does not convert to IList<Item>. A null acceptItems throws NullReferenceException on
            // Count.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for(int i = 0; i < acceptItems.Count; i++)
            {
                items.Add(acceptItems[i]);
            }

            // Accept responses always use SendToNone. The messageDisposition argument decides
            // whether the response is sent, saved or both.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Sends the specified meeting request.
        /// </summary>
        /// <param name="appointment">The appointment or meeting request to be sent</param>
        public ItemId SendMeetingRequest(Appointment appointment)
        {
            // Meeting requests default to SendToAllAndSaveCopy, not a MessageDisposition value.
            // For calendar items, sending and saving is controlled by the invitations setting.
            return SendMeetingRequest(appointment, SendMeetingInvitations.SendToAllAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified meeting request.
        /// </summary>
        /// <param name="appointment">The appointment or meeting request to be sent</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemId SendMeetingRequest(Appointment appointment, FolderId sentItemsFolderId)
        {
            // Choosing a folder keeps SendToAllAndSaveCopy, so a saved copy exists to go into that
            // folder.
            return SendMeetingRequest(appointment, SendMeetingInvitations.SendToAllAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends the specified meeting request.
        /// </summary>
        /// <param name="appointment">The appointment or meeting request to be sent</param>
        /// <param name="sendMeetingInvitations">The type of meeting invitations that are sent</param>
        public ItemId SendMeetingRequest(Appointment appointment, SendMeetingInvitations sendMeetingInvitations)
        {
            // A null folder means no explicit sent-items folder is sent.
            return SendMeetingRequest(appointment, sendMeetingInvitations, null);
        }

        /// <summary>
        /// Sends the specified meeting request.
        /// </summary>
        /// <param name="appointment">The appointment or meeting request to be sent</param>
        /// <param name="sendMeetingInvitations">The type of meeting invitations that are sent</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemId SendMeetingRequest(Appointment appointment, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // The appointment is wrapped in a one-element list so the batch path handles it.
            System.Collections.Generic.IList<Appointment> appointmentCollection = new System.Collections.Generic.List<Appointment>();
            
            appointmentCollection.Add(appointment);
            itemInfoResponseCollection = SendMeetingRequest(appointmentCollection, sendMeetingInvitations, sentItemsFolderId);

            // Unlike the other single-item overloads, this returns only the new item's identifier,
            // not the whole response. It needs at least one response and, in that response, at
            // least one item. An empty Items list, for example when the server created nothing,
            // throws ArgumentOutOfRangeException here instead of returning null.
            return itemInfoResponseCollection[0].Items[0].ItemId;
        }

        /// <summary>
        /// Sends the specified meetings request.
        /// </summary>
        /// <param name="appointments">The collection of appointment or meeting request to be sent</param>
        public System.Collections.Generic.IList<ItemInfoResponse> SendMeetingRequest(System.Collections.Generic.IList<Appointment> appointments)
        {
            // The batch default matches the single-item default: invite everyone and save a copy.
            return SendMeetingRequest(appointments, SendMeetingInvitations.SendToAllAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified meetings request.
        /// </summary>
        /// <param name="appointments">The collection of appointment or meeting request to be sent</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> SendMeetingRequest(System.Collections.Generic.IList<Appointment> appointments, FolderId sentItemsFolderId)
        {
            return SendMeetingRequest(appointments, SendMeetingInvitations.SendToAllAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends the specified meetings request.
        /// </summary>
        /// <param name="appointments">The collection of appointment or meeting request to be sent</param>
        /// <param name="sendMeetingInvitations">The type of meeting invitations that are sent</param>
        public System.Collections.Generic.IList<ItemInfoResponse> SendMeetingRequest(System.Collections.Generic.IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations)
        {
            return SendMeetingRequest(appointments, sendMeetingInvitations, null);
        }

        /// <summary>
        /// Sends the specified meetings request.
        /// </summary>
        /// <param name="appointments">The collection of appointment or meeting request to be sent</param>
        /// <param name="sendMeetingInvitations">The type of meeting invitations that are sent</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> SendMeetingRequest(System.Collections.Generic.IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
        {
            // Every public batch overload for meeting requests ends here.
            return internalSendMeetingRequest(appointments, sendMeetingInvitations, sentItemsFolderId);
        }

        private System.Collections.Generic.IList<ItemInfoResponse> internalSendMeetingRequest(System.Collections.Generic.IList<Appointment> appointments, SendMeetingInvitations sendMeetingInvitations, FolderId sentItemsFolderId)
        {
            // IList<Appointment> is copied into IList<Item> because generic lists are not
            // covariant.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for (int i = 0; i < appointments.Count; i++)
            {
                items.Add(appointments[i]);
            }

            // The disposition is always SendOnly for appointments, whatever the caller wants
            // saved. Whether invitations go out and copies are kept comes only from
            // sendMeetingInvitations. Pass a MessageDisposition into this path and the invitations
            // setting no longer alone decides what is saved.
            return InternalCreateItem(items, sentItemsFolderId, MessageDisposition.SendOnly, sendMeetingInvitations);
        }

        /// <summary>
        /// Sends the specified reply for the original item.
        /// </summary>
        /// <param name="replyAllItem">The reply to all request</param>
        public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem)
        {
            // Reply-all defaults to SendAndSaveCopy with no explicit folder.
            return ReplyToAll(replyAllItem, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified reply for the original item.
        /// </summary>
        /// <param name="replyAllItem">The reply to all request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, FolderId sentItemsFolderId)
        {
            // The folder is only meaningful when a copy is saved, so the disposition stays
            // SendAndSaveCopy.
            return ReplyToAll(replyAllItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends the specified reply for the original item.
        /// </summary>
        /// <param name="replyAllItem">The reply to all request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, MessageDisposition messageDisposition)
        {
            // A null folder means no target folder is passed on.
            return ReplyToAll(replyAllItem, messageDisposition, null);
        }

        /// <summary>
        /// Sends the specified reply for the original item.
        /// </summary>
        /// <param name="replyAllItem">The reply to all request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse ReplyToAll(ReplyAllItem replyAllItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // A one-element list lets the single reply-all share the batch path.
            System.Collections.Generic.IList<ReplyAllItem> replyAllItemCollection = new System.Collections.Generic.List<ReplyAllItem>();
            
            replyAllItemCollection.Add(replyAllItem);
            itemInfoResponseCollection = ReplyToAll(replyAllItemCollection, messageDisposition, sentItemsFolderId);

            // Returns the first response as the result of the only reply-all that was sent. An
            // empty result list throws ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        }

        /// <summary>
        /// Sends multiple replies to the creators of the specified items.
        /// </summary>
        /// <param name="replyAllItems">The collection of reply to all request</param>
        public System.Collections.Generic.IList<ItemInfoResponse> ReplyToAll(System.Collections.Generic.IList<ReplyAllItem> replyAllItems)
        {
            // The batch reply-all default matches the single-item default.
            return ReplyToAll(replyAllItems, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends multiple replies to the creators of the specified items.
        /// </summary>
        /// <param name="replyAllItems">The collection of reply to all request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> ReplyToAll(System.Collections.Generic.IList<ReplyAllItem> replyAllItems, FolderId sentItemsFolderId)
        {
            return ReplyToAll(replyAllItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends multiple replies to the creators of the specified items.
        /// </summary>
        /// <param name="replyAllItems">The collection of reply to all request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public System.Collections.Generic.IList<ItemInfoResponse> ReplyToAll(System.Collections.Generic.IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition)
        {
            return ReplyToAll(replyAllItems, messageDisposition, null);
        }

        /// <summary>
        /// Sends multiple replies to the creators of the specified items.
        /// </summary>
        /// <param name="replyAllItems">The collection of reply to all request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> ReplyToAll(System.Collections.Generic.IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Every public batch overload for reply-all ends here.
            return internalReplyToAll(replyAllItems, messageDisposition, sentItemsFolderId);
        }

        private System.Collections.Generic.IList<ItemInfoResponse> internalReplyToAll(System.Collections.Generic.IList<ReplyAllItem> replyAllItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Copied into IList<Item> because IList<ReplyAllItem> does not convert. A null list
            // throws NullReferenceException on Count.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for(int i = 0; i < replyAllItems.Count; i++)
            {
                items.Add(replyAllItems[i]);
            }

            // Replies are not calendar items, so invitations are fixed at SendToNone.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Sends the specified reply for the original item to the author of the message.
        /// </summary>
        /// <param name="replyItem">The reply request</param>
        public ItemInfoResponse Reply(ReplyItem replyItem)
        {
            // Reply defaults to SendAndSaveCopy with no explicit folder.
            return Reply(replyItem, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified reply for the original item to the author of the message.
        /// </summary>
        /// <param name="replyItem">The reply request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Reply(ReplyItem replyItem, FolderId sentItemsFolderId)
        {
            // Supplying a folder keeps SendAndSaveCopy so the saved copy can be placed there.
            return Reply(replyItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends the specified reply for the original item to the author of the message.
        /// </summary>
        /// <param name="replyItem">The reply request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public ItemInfoResponse Reply(ReplyItem replyItem, MessageDisposition messageDisposition)
        {
            // A null folder means no target folder is passed on.
            return Reply(replyItem, messageDisposition, null);
        }

        /// <summary>
        /// Sends the specified reply for the original item to the author of the message.
        /// </summary>
        /// <param name="replyItem">The reply request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Reply(ReplyItem replyItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // A one-element list lets the single reply share the batch path.
            System.Collections.Generic.IList<ReplyItem> replyItemCollection = new System.Collections.Generic.List<ReplyItem>();
            
            replyItemCollection.Add(replyItem);
            itemInfoResponseCollection = Reply(replyItemCollection, messageDisposition, sentItemsFolderId);

            // Returns the first response for the single reply. An empty result list throws
            // ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        }

        /// <summary>
        /// Sends replies to the authors of the specified items.
        /// </summary>
        /// <param name="replyItems">The collection of reply request</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Reply(System.Collections.Generic.IList<ReplyItem> replyItems)
        {
            // The batch reply default matches the single-item default.
            return Reply(replyItems, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends replies to the authors of the specified items.
        /// </summary>
        /// <param name="replyItems">The collection of reply request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Reply(System.Collections.Generic.IList<ReplyItem> replyItems, FolderId sentItemsFolderId)
        {
            return Reply(replyItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends replies to the authors of the specified items.
        /// </summary>
        /// <param name="replyItems">The collection of reply request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Reply(System.Collections.Generic.IList<ReplyItem> replyItems, MessageDisposition messageDisposition)
        {
            return Reply(replyItems, messageDisposition, null);
        }

        /// <summary>
        /// Sends replies to the authors of the specified items.
        /// </summary>
        /// <param name="replyItems">The collection of reply request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Reply(System.Collections.Generic.IList<ReplyItem> replyItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Every public batch overload for replying ends here.
            return internalReply(replyItems, messageDisposition, sentItemsFolderId);
        }

        private System.Collections.Generic.IList<ItemInfoResponse> internalReply(System.Collections.Generic.IList<ReplyItem> replyItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Copied into IList<Item> because IList<ReplyItem> does not convert. A null list
            // throws NullReferenceException on Count.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for(int i = 0; i < replyItems.Count; i++)
            {
                items.Add(replyItems[i]);
            }

            // Replies use SendToNone. Only messageDisposition governs sending and saving.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Sends an item to one or more recipients.
        /// </summary>
        /// <param name="forwardItem">The forward request</param>
        public ItemInfoResponse Forward(ForwardItem forwardItem)
        {
            // Forward defaults to SendAndSaveCopy with no explicit folder.
            return Forward(forwardItem, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends an item to one or more recipients.
        /// </summary>
        /// <param name="forwardItem">The forward request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Forward(ForwardItem forwardItem, FolderId sentItemsFolderId)
        {
            // Supplying a folder keeps SendAndSaveCopy so the copy can be stored there.
            return Forward(forwardItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends an item to one or more recipients.
        /// </summary>
        /// <param name="forwardItem">The forward request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public ItemInfoResponse Forward(ForwardItem forwardItem, MessageDisposition messageDisposition)
        {
            // A null folder means no target folder is passed on.
            return Forward(forwardItem, messageDisposition, null);
        }

        /// <summary>
        /// Sends an item to one or more recipients.
        /// </summary>
        /// <param name="forwardItem">The forward request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Forward(ForwardItem forwardItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection = null;
            // A one-element list lets the single forward share the batch path.
            System.Collections.Generic.IList<ForwardItem> forwardItemCollection = new System.Collections.Generic.List<ForwardItem>();

            forwardItemCollection.Add(forwardItem);
            itemInfoResponseCollection = Forward(forwardItemCollection, messageDisposition, sentItemsFolderId);

            // Returns the first response for the single forward. An empty result list throws
            // ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        }
        
        /// <summary>
        /// Sends multiple messages to one or more recipients.
        /// </summary>
        /// <param name="forwardItems">The collection of forward request</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Forward(System.Collections.Generic.IList<ForwardItem> forwardItems)
        {
            // The batch forward default matches the single-item default.
            return Forward(forwardItems, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends multiple messages to one or more recipients.
        /// </summary>
        /// <param name="forwardItems">The collection of forward request</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Forward(System.Collections.Generic.IList<ForwardItem> forwardItems, FolderId sentItemsFolderId)
        {
            return Forward(forwardItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
        }

        /// <summary>
        /// Sends multiple messages to one or more recipients.
        /// </summary>
        /// <param name="forwardItems">The collection of forward request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Forward(System.Collections.Generic.IList<ForwardItem> forwardItems, MessageDisposition messageDisposition)
        {
            return Forward(forwardItems, messageDisposition, null);
        }

        /// <summary>
        /// Sends multiple messages to one or more recipients.
        /// </summary>
        /// <param name="forwardItems">The collection of forward request</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Forward(System.Collections.Generic.IList<ForwardItem> forwardItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Every public batch overload for forwarding ends here.
            return internalForward(forwardItems, messageDisposition, sentItemsFolderId);
        }

        private System.Collections.Generic.IList<ItemInfoResponse> internalForward(System.Collections.Generic.IList<ForwardItem> forwardItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // Copied into IList<Item> because IList<ForwardItem> does not convert. A null list
            // throws NullReferenceException on Count.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();

            for(int i = 0; i < forwardItems.Count; i++)
            {
                items.Add(forwardItems[i]);
            }

            // Forwards use SendToNone. Only messageDisposition governs sending and saving.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The draft message to send.</param>
        public ItemInfoResponse Send(Message message)
        {
            // Sending a Message object creates it on the server. The default SendAndSaveCopy both
            // sends it and keeps a copy.
            return Send(message, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The draft mesage to send.</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public ItemInfoResponse Send(Message message, MessageDisposition messageDisposition)
        {
            // A null folder means no target folder is passed on.
            return Send(message, messageDisposition, null);
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The draft mesage to send.</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Send(Message message, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // A one-element list lets the single message share the batch path.
            System.Collections.Generic.IList<Message> messageCollection = new System.Collections.Generic.List<Message>();

            messageCollection.Add(message);
            itemInfoResponseCollection = Send(messageCollection, messageDisposition, sentItemsFolderId);

            // Returns the first response for the single message. An empty result list throws
            // ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<Message> messages)
        {
            // The batch send default matches the single-item default.
            return Send(messages, MessageDisposition.SendAndSaveCopy);
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<Message> messages, MessageDisposition messageDisposition)
        {
            return Send(messages, messageDisposition, null);
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        /// <param name="messageDisposition">The disposition used on send message</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<Message> messages, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            // This is the one batch path here that checks its list for null up front. A null list
            // gives ArgumentNullException naming "messages" instead of a NullReferenceException
            // from Count.
            if (messages == null)
            {
                throw new ArgumentNullException("messages");
            }

            // Copied into IList<Item> because IList<Message> does not convert.
            System.Collections.Generic.IList<Item> items = new System.Collections.Generic.List<Item>();
            
            for (int i = 0; i < messages.Count; i++)
            {
                items.Add(messages[i]);
            }

            // Messages are not calendar items, so invitations are fixed at SendToNone.
            return InternalCreateItem(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
        }

        /// <summary>
        /// Sends an existing draft message in the Exchange Store.
        /// </summary>
        /// <param name="itemId">The draft message to send.</param>
        public ItemInfoResponse Send(ItemId itemId)
        {
            // Sending a stored draft by identifier defaults to saving a copy, with no explicit
            // folder.
            return Send(itemId, true);
        }

        /// <summary>
        /// Sends an existing draft message in the Exchange Store.
        /// </summary>
        /// <param name="itemId">The draft message to send.</param>
        /// <param name="saveToFolder">Whether a copy of the sent item is saved.</param>
        public ItemInfoResponse Send(ItemId itemId, bool saveToFolder)
        {
            // With only the flag given, the folder is null and no target folder is passed on.
            return Send(itemId, saveToFolder, null);
        }

        /// <summary>
        /// Sends an existing draft message in the Exchange Store.
        /// </summary>
        /// <param name="itemId">The draft message to send.</param>
        /// <param name="standardFolder">The folder where store the sent item.</param>
        public ItemInfoResponse Send(ItemId itemId, StandardFolder standardFolder)
        {
            // Naming a standard folder implies saving, so saveToFolder is forced to true. The enum
            // value is wrapped in a StandardFolderId so it can travel as a FolderId.
            return Send(itemId, true, new StandardFolderId(standardFolder));
        }

        /// <summary>
		/// The value that specifies the folder where the sent item should be stored can consist the standard folder (PublicFolder).
		/// </summary>
		/// <param name="itemId">The draft message to send.</param>
		/// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Send(ItemId itemId, FolderId sentItemsFolderId)
        {
            // Giving a folder implies that a copy is saved, so saveToFolder is true.
            return Send(itemId, true, sentItemsFolderId);
        } 

        /// <summary>
        /// Sends an existing draft message in the Exchange Store.
        /// </summary>
        /// <param name="itemId">The draft message to send.</param>
        /// <param name="saveToFolder">Whether a copy of the sent item is saved.</param>
		/// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public ItemInfoResponse Send(ItemId itemId, bool saveToFolder, FolderId sentItemsFolderId)
        {
            System.Collections.Generic.IList<ItemInfoResponse> itemInfoResponseCollection;
            // A one-element list lets the single identifier share the batch path.
            System.Collections.Generic.IList<ItemId> itemIdCollection = new System.Collections.Generic.List<ItemId>();

            itemIdCollection.Add(itemId);
            itemInfoResponseCollection = Send(itemIdCollection, saveToFolder, sentItemsFolderId);

            // Returns the first response for the single draft. An empty result list throws
            // ArgumentOutOfRangeException.
            return itemInfoResponseCollection[0];
        } 

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<ItemId> messages)
        {
            // Batch sends of stored drafts default to saving a copy.
            return Send(messages, true);
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        /// <param name="saveToFolder">Whether a copy of the sent item is saved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<ItemId> messages, bool saveToFolder)
        {
            // A null folder means no target folder is passed on.
            return Send(messages, saveToFolder, null);
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        /// <param name="standardFolder">The folder where store the sent item</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<ItemId> messages, StandardFolder standardFolder)
        {
            // A standard folder forces saveToFolder to true and is wrapped as a StandardFolderId.
            return Send(messages, true, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Sends the specified draft messages.
        /// </summary>
        /// <param name="messages">The collection of draft messages to send</param>
        /// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<ItemId> messages, FolderId sentItemsFolderId)
        {
            // Giving a folder implies saving, so saveToFolder is true.
            return Send(messages, true, sentItemsFolderId);
        }

        /// <summary>
		/// The value that specifies the folder where the sent item should be stored can consist the standard folder (PublicFolder).
		/// </summary>
		/// <param name="messages">The collection of draft messages to send</param>
		/// <param name="saveToFolder">Whether a copy of the sent item is saved</param>
		/// <param name="sentItemsFolderId">The identifier of the folder where the copy or message is moved</param>
        public System.Collections.Generic.IList<ItemInfoResponse> Send(System.Collections.Generic.IList<ItemId> messages, bool saveToFolder, FolderId sentItemsFolderId)
        {
            // Drafts already in the store go to internalSend, which takes a save flag, not a
            // MessageDisposition, unlike the Message overloads that create items.
            return internalSend(messages, saveToFolder, sentItemsFolderId);
        }
    }
}
