using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a message property.
	/// </summary>
	public class MessagePropertyPath : ItemPropertyPath
	{
		/// <summary>
		/// The received time property.
		/// </summary>
        public static readonly UnindexedPropertyPath ReceivedTime =	new UnindexedPropertyPath(XmlElementNames.ReceivedTime);
		/// <summary>
		/// The in reply to property.
		/// </summary>
        public static readonly UnindexedPropertyPath InReplyTo =	new UnindexedPropertyPath(XmlElementNames.InReplyTo);
		/// <summary>
		/// The is submitted property.
		/// </summary>
        public static readonly UnindexedPropertyPath IsSubmitted =	new UnindexedPropertyPath(XmlElementNames.IsSubmitted);
        /// <summary>
        /// The is draft property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsDraft = new UnindexedPropertyPath(XmlElementNames.IsDraft);
        /// <summary>
        /// The is from me property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsFromMe = new UnindexedPropertyPath(XmlElementNames.IsFromMe);
        /// <summary>
        /// The is resend property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsResend = new UnindexedPropertyPath(XmlElementNames.IsResend);
        /// <summary>
        /// The is unmodified property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsUnmodified = new UnindexedPropertyPath(XmlElementNames.IsUnmodified);
        /// <summary>
        /// The internet message header property.
        /// </summary>
        public static readonly UnindexedPropertyPath InternetMessageHeaders = new UnindexedPropertyPath(XmlElementNames.InternetMessageHeaders);
        /// <summary>
        /// The sent time property.
        /// </summary>
        public static readonly UnindexedPropertyPath SentTime = new UnindexedPropertyPath(XmlElementNames.SentTime);
        /// <summary>
        /// The response items property.
        /// </summary>
        public static readonly UnindexedPropertyPath ResponseItems = new UnindexedPropertyPath(XmlElementNames.ResponseObjects);
        /// <summary>
        /// The display cc property.
        /// </summary>
        public static readonly UnindexedPropertyPath DisplayCc = new UnindexedPropertyPath(XmlElementNames.DisplayCc);
        /// <summary>
        /// The display to property.
        /// </summary>
        public static readonly UnindexedPropertyPath DisplayTo = new UnindexedPropertyPath(XmlElementNames.DisplayTo);
        /// <summary>
        /// The sender property.
        /// </summary>
        public static readonly UnindexedPropertyPath Sender = new UnindexedPropertyPath(XmlElementNames.Sender);
        /// <summary>
        /// The to recipients property.
        /// </summary>
        public static readonly UnindexedPropertyPath ToRecipients = new UnindexedPropertyPath(XmlElementNames.ToRecipients);
        /// <summary>
        /// The cc recipients property.
        /// </summary>
        public static readonly UnindexedPropertyPath CcRecipients = new UnindexedPropertyPath(XmlElementNames.CcRecipients);
        /// <summary>
        /// The bcc recipients property.
        /// </summary>
        public static readonly UnindexedPropertyPath BccRecipients = new UnindexedPropertyPath(XmlElementNames.BccRecipients);
        /// <summary>
        /// The is read receipt requested property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsReadReceiptRequested = new UnindexedPropertyPath(XmlElementNames.IsReadReceiptRequested);
        /// <summary>
        /// The is delivery receipt requested property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsDeliveryReceiptRequested = new UnindexedPropertyPath(XmlElementNames.IsDeliveryReceiptRequested);
        /// <summary>
        /// The conversation index property.
        /// </summary>
        public static readonly UnindexedPropertyPath ConversationIndex = new UnindexedPropertyPath(XmlElementNames.ConversationIndex);
        /// <summary>
        /// The conversation topic property.
        /// </summary>
        public static readonly UnindexedPropertyPath ConversationTopic = new UnindexedPropertyPath(XmlElementNames.ConversationTopic);
        /// <summary>
        /// The from property.
        /// </summary>
        public static readonly UnindexedPropertyPath From = new UnindexedPropertyPath(XmlElementNames.From);
        /// <summary>
        /// The internet message id property.
        /// </summary>
        public static readonly UnindexedPropertyPath InternetMessageId = new UnindexedPropertyPath(XmlElementNames.InternetMessageId);
        /// <summary>
        /// The is read property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsRead = new UnindexedPropertyPath(XmlElementNames.IsRead);
        /// <summary>
        /// The is response requested property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsResponseRequested = new UnindexedPropertyPath(XmlElementNames.IsResponseRequested);
        /// <summary>
        /// The references property.
        /// </summary>
        public static readonly UnindexedPropertyPath References = new UnindexedPropertyPath(XmlElementNames.References);
        /// <summary>
        /// The reply to property.
        /// </summary>
        public static readonly UnindexedPropertyPath ReplyTo = new UnindexedPropertyPath(XmlElementNames.ReplyTo);
        /// <summary>
        /// The received by property.
        /// </summary>
        public static readonly UnindexedPropertyPath ReceivedBy = new UnindexedPropertyPath(XmlElementNames.ReceivedBy);
        /// <summary>
        /// The received respesenting property.
        /// </summary>
        public static readonly UnindexedPropertyPath ReceivedRepresenting = new UnindexedPropertyPath(XmlElementNames.ReceivedRepresenting);

        /// <summary>
        /// The last verb executed property.
        /// </summary>
        public static readonly PropertyTag LastVerbExecuted = MapiPropertyTag.PR_LAST_VERB_EXECUTED;
        /// <summary>
        /// The in reply to id property.
        /// </summary>
		public static readonly PropertyTag InReplyToId = MapiPropertyTag.PR_IN_REPLY_TO_ID;
        /// <summary>
        /// The flag status property.
        /// </summary>
        public static readonly PropertyTag FlagStatus = MapiPropertyTag.PR_FLAG_STATUS;
        /// <summary>
        /// The flag icon property.
        /// </summary>
        public static readonly PropertyTag FlagIcon = MapiPropertyTag.PR_FLAG_ICON;
        /// <summary>
        /// The flag complete time property.
        /// </summary>
        public static readonly PropertyTag FlagCompleteTime = MapiPropertyTag.PR_FLAG_COMPLETE;
        /// <summary>
        /// The flag request property.
        /// </summary>
        public static readonly PropertyId FlagRequest = new PropertyId(0x8530, StandardPropertySet.Common, MapiPropertyType.String);
        /// <summary>
        /// The hide attachments property.
        /// </summary>
        public static readonly PropertyId HideAttachments = new PropertyId(0x8514, StandardPropertySet.Common, MapiPropertyType.Boolean);
        /// <summary>
        /// The voting options property.
        /// </summary>
        public static readonly PropertyId VotingOptions = new PropertyId(0x8520, StandardPropertySet.Common, MapiPropertyType.Binary);
        /// <summary>
        /// The voting response property.
        /// </summary>
        public static readonly PropertyId VotingResponse = new PropertyId(0x8524, StandardPropertySet.Common, MapiPropertyType.String);
        /// <summary>
        /// The deferred delivery time property.
        /// </summary>
        public static readonly PropertyTag DeferredDeliveryTime = MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME;
        /// <summary>
        /// The deferred send time property.
        /// </summary>
        public static readonly PropertyTag DeferredSendTime = MapiPropertyTag.PR_DEFERRED_SEND_TIME;
        /// <summary>
        /// The start date property.
        /// </summary>
        public static readonly PropertyId StartDate = new PropertyId(0x8104, StandardPropertySet.Task, MapiPropertyType.SystemTime);
        /// <summary>
        /// The due date property.
        /// </summary>
        public static readonly PropertyId DueDate = new PropertyId(0x8105, StandardPropertySet.Task, MapiPropertyType.SystemTime);
        /// <summary>
        /// The message flags property.
        /// </summary>
        public static readonly PropertyTag MessageFlags = MapiPropertyTag.PR_MESSAGE_FLAGS;
        /// <summary>
        /// The compressed RTF body property.
        /// </summary>
		public static readonly PropertyTag BodyRtf = MapiPropertyTag.PR_RTF_COMPRESSED;

        /// <summary>
        /// Backing list that the AllPropertyPaths getter copies from. It is filled once, in the
        /// static constructor, and never handed out directly, so callers cannot change it through
        /// the public property.
        /// </summary>
        private static IList<PropertyPath> propertyPaths;

        /// <summary>
        /// Internal so callers use the static fields and AllPropertyPaths instead of creating
        /// instances. Subclasses in this assembly still need it to chain their own constructors.
        /// </summary>
        internal MessagePropertyPath()
		{
		}

        /// <summary>
        /// Builds the full message list once, the first time the type is used. The item paths come
        /// first and the message paths follow, so every item path stays in the list. Because it
        /// reads ItemPropertyPath.AllPropertyPaths, that type is initialized before this one
        /// finishes.
        /// </summary>
        static MessagePropertyPath()
        {
            propertyPaths = new List<PropertyPath>();

            int i = 0;

            // ItemPropertyPath.AllPropertyPaths is read again on each pass of the loop, for both
            // the Count test and the indexer. If that getter returns a fresh copy the way this
            // class's getter does, this builds a new list every time, which costs time but does
            // not change the result. The copy is made element by element, so the entries keep the
            // same order.
            while (i < ItemPropertyPath.AllPropertyPaths.Count)
            {
                propertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);

                i++;
            }

            // MimeContent and the three reminder paths are added by name on top of the copied item
            // list. If any of them is also in that list, it will appear twice, because List allows
            // duplicates and nothing here checks for them.
            propertyPaths.Add((PropertyPath)ItemPropertyPath.MimeContent);

            propertyPaths.Add((PropertyPath)ItemPropertyPath.ReminderDueBy);
            propertyPaths.Add((PropertyPath)ItemPropertyPath.ReminderIsSet);
            propertyPaths.Add((PropertyPath)ItemPropertyPath.ReminderMinutesBeforeStart);
            // From here on the entries follow the message-specific fields in their declared order.
            // The exceptions are ReceivedBy and ReceivedRepresenting, which are placed near the
            // end. Anyone who relies on the positions in the list has to keep this order.
            propertyPaths.Add((PropertyPath)ReceivedTime);
            propertyPaths.Add((PropertyPath)InReplyTo);
            propertyPaths.Add((PropertyPath)IsSubmitted);
            propertyPaths.Add((PropertyPath)IsDraft);
            propertyPaths.Add((PropertyPath)IsFromMe);
            propertyPaths.Add((PropertyPath)IsResend);
            propertyPaths.Add((PropertyPath)IsUnmodified);
            propertyPaths.Add((PropertyPath)InternetMessageHeaders);
            propertyPaths.Add((PropertyPath)SentTime);
            propertyPaths.Add((PropertyPath)ResponseItems);

            propertyPaths.Add((PropertyPath)DisplayCc);
            propertyPaths.Add((PropertyPath)DisplayTo);
            propertyPaths.Add((PropertyPath)Sender);
            propertyPaths.Add((PropertyPath)ToRecipients);

            propertyPaths.Add((PropertyPath)CcRecipients);
            propertyPaths.Add((PropertyPath)BccRecipients);
            propertyPaths.Add((PropertyPath)IsReadReceiptRequested);
            propertyPaths.Add((PropertyPath)IsDeliveryReceiptRequested);
            propertyPaths.Add((PropertyPath)ConversationIndex);
            propertyPaths.Add((PropertyPath)ConversationTopic);

            propertyPaths.Add((PropertyPath)From);
            propertyPaths.Add((PropertyPath)InternetMessageId);
            propertyPaths.Add((PropertyPath)IsRead);
            propertyPaths.Add((PropertyPath)IsResponseRequested);
            propertyPaths.Add((PropertyPath)References);
            propertyPaths.Add((PropertyPath)ReplyTo);
            // This is where the list switches from element-name paths to MAPI paths: fixed tags
            // and named IDs in the Common and Task property sets. All of these types go into the
            // same list through the PropertyPath cast.
            propertyPaths.Add((PropertyPath)LastVerbExecuted);
            propertyPaths.Add((PropertyPath)InReplyToId);

            propertyPaths.Add((PropertyPath)FlagStatus);
            propertyPaths.Add((PropertyPath)FlagIcon);
            propertyPaths.Add((PropertyPath)FlagCompleteTime);
            // Named properties are identified by an ID and a property set, not by a fixed tag, so
            // the type is given here explicitly.
            propertyPaths.Add((PropertyPath)FlagRequest);
            propertyPaths.Add((PropertyPath)HideAttachments);
            propertyPaths.Add((PropertyPath)VotingOptions);
            propertyPaths.Add((PropertyPath)VotingResponse);
            propertyPaths.Add((PropertyPath)DeferredDeliveryTime);
            propertyPaths.Add((PropertyPath)DeferredSendTime);
            // Each of these two task-set dates is stated as a SystemTime value, which tells the
            // library what type the value will come back as.
            propertyPaths.Add((PropertyPath)StartDate);
            propertyPaths.Add((PropertyPath)DueDate);

            propertyPaths.Add((PropertyPath)MessageFlags);
            propertyPaths.Add((PropertyPath)ReceivedBy);
            propertyPaths.Add((PropertyPath)ReceivedRepresenting);
            propertyPaths.Add((PropertyPath)BodyRtf);
        }

        /// <summary>
        /// Gets the complete list of message property paths.
        /// </summary>
        public new static IList<PropertyPath> AllPropertyPaths
        {
            // Returns a new list on every call, so callers can change the result without touching
            // the shared backing list. The cost is one allocation plus a copy of every element per
            // call, so a caller using it in a loop should store the result in a local variable
            // first.
            get
            {
                IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

                int i = 0;

                // The elements are the shared static path objects, not clones of them. Only the
                // list that holds them is new.
                while (i < propertyPaths.Count)
                {
                    allPropertyPaths.Add(propertyPaths[i]);

                    i++;
                }

                return allPropertyPaths;
            }
        }
	}
}
