/*
 * Defines the property paths that can be requested for mail messages, meeting messages and meeting
 * cancellations, and builds a flat catalogue of them per class. Each class's static constructor
 * copies its parent's AllPropertyPaths list and then appends its own paths, so the catalogues grow
 * down the chain: item, message, meeting message, cancellation. The shared static lists are filled
 * once, when each type is first used, and are never exposed directly; every AllPropertyPaths read
 * returns a new copy. Three kinds of path appear: named unindexed paths, MAPI property tags, and
 * property ids built from a number, a property set and a value type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Independentsoft.Exchange
{
	/// <summary>
	/// Holds the message-level paths as static fields; the internal constructor means only this
	/// assembly can create instances.
	/// </summary>
	public class MessagePropertyPath : ItemPropertyPath
	{
		/// <summary>
		/// Carries an "item:" prefix, unlike most fields here, yet it is still listed in this
		/// class's catalogue.
		/// </summary>
		public static readonly UnindexedPropertyPath ReceivedTime = new UnindexedPropertyPath("item:ReceivedOrRenewTime");
		
		public static readonly UnindexedPropertyPath InReplyTo = new UnindexedPropertyPath("message:InReplyTo");
		public static readonly UnindexedPropertyPath IsSubmitted = new UnindexedPropertyPath("message:IsSubmitted");
		public static readonly UnindexedPropertyPath IsDraft = new UnindexedPropertyPath("message:IsDraft");
		public static readonly UnindexedPropertyPath IsFromMe = new UnindexedPropertyPath("message:IsFromMe");
		
		public static readonly UnindexedPropertyPath IsResend = new UnindexedPropertyPath("message:IsResend");
		public static readonly UnindexedPropertyPath IsUnmodified = new UnindexedPropertyPath("message:IsUnmodified");
		public static readonly UnindexedPropertyPath InternetMessageHeaders = new UnindexedPropertyPath("message:InternetMessageHeaders");
		public static readonly UnindexedPropertyPath SentTime = new UnindexedPropertyPath("message:DateTimeSent");
		
		public static readonly UnindexedPropertyPath ResponseItems = new UnindexedPropertyPath("item:ResponseObjects");
		
		public static readonly UnindexedPropertyPath DisplayCc = new UnindexedPropertyPath("message:DisplayCc");
		public static readonly UnindexedPropertyPath DisplayTo = new UnindexedPropertyPath("message:DisplayTo");
		public static readonly UnindexedPropertyPath Sender = new UnindexedPropertyPath("message:Sender");
		public static readonly UnindexedPropertyPath ToRecipients = new UnindexedPropertyPath("message:ToRecipients");
		public static readonly UnindexedPropertyPath CcRecipients = new UnindexedPropertyPath("message:CcRecipients");
		public static readonly UnindexedPropertyPath BccRecipients = new UnindexedPropertyPath("message:BccRecipients");
		public static readonly UnindexedPropertyPath IsReadReceiptRequested = new UnindexedPropertyPath("message:IsReadReceiptRequested");
		public static readonly UnindexedPropertyPath IsDeliveryReceiptRequested = new UnindexedPropertyPath("message:IsDeliveryReceiptRequested");
		public static readonly UnindexedPropertyPath ConversationIndex = new UnindexedPropertyPath("message:ConversationIndex");
		public static readonly UnindexedPropertyPath ConversationTopic = new UnindexedPropertyPath("message:ConversationTopic");
		public static readonly UnindexedPropertyPath From = new UnindexedPropertyPath("message:From");
		public static readonly UnindexedPropertyPath InternetMessageId = new UnindexedPropertyPath("message:InternetMessageId");
		public static readonly UnindexedPropertyPath IsRead = new UnindexedPropertyPath("message:IsRead");
		public static readonly UnindexedPropertyPath IsResponseRequested = new UnindexedPropertyPath("message:IsResponseRequested");
		public static readonly UnindexedPropertyPath References = new UnindexedPropertyPath("message:References");
		public static readonly UnindexedPropertyPath ReplyTo = new UnindexedPropertyPath("message:ReplyTo");
		public static readonly UnindexedPropertyPath ReceivedBy = new UnindexedPropertyPath("message:ReceivedBy");
		public static readonly UnindexedPropertyPath ReceivedRepresenting = new UnindexedPropertyPath("message:ReceivedRepresenting");
		
		/// <summary>
		/// Fields from here down are taken from MapiPropertyTag or built as PropertyId values
		/// rather than as string paths; all are still stored in the PropertyPath list, so each of
		/// these types converts to PropertyPath.
		/// </summary>
		public static readonly PropertyTag LastVerbExecuted = MapiPropertyTag.PR_LAST_VERB_EXECUTED;
		public static readonly PropertyTag InReplyToId = MapiPropertyTag.PR_IN_REPLY_TO_ID;
		public static readonly PropertyTag FlagStatus = MapiPropertyTag.PR_FLAG_STATUS;
		public static readonly PropertyTag FlagIcon = MapiPropertyTag.PR_FLAG_ICON;
		public static readonly PropertyTag FlagCompleteTime = MapiPropertyTag.PR_FLAG_COMPLETE;
		/// <summary>
		/// Each PropertyId pairs a numeric id with a StandardPropertySet and the MapiPropertyType
		/// its value is read and written as; changing any of the three addresses a different
		/// property.
		/// </summary>
		public static readonly PropertyId FlagRequest = new PropertyId(34096, StandardPropertySet.Common, MapiPropertyType.String);
		public static readonly PropertyId HideAttachments = new PropertyId(34068, StandardPropertySet.Common, MapiPropertyType.Boolean);
		public static readonly PropertyId VotingOptions = new PropertyId(34080, StandardPropertySet.Common, MapiPropertyType.Binary);
		public static readonly PropertyId VotingResponse = new PropertyId(34084, StandardPropertySet.Common, MapiPropertyType.String);
		public static readonly PropertyTag DeferredDeliveryTime = MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME;
		public static readonly PropertyTag DeferredSendTime = MapiPropertyTag.PR_DEFERRED_SEND_TIME;
		public static readonly PropertyId StartDate = new PropertyId(33028, StandardPropertySet.Task, MapiPropertyType.SystemTime);
		public static readonly PropertyId DueDate = new PropertyId(33029, StandardPropertySet.Task, MapiPropertyType.SystemTime);
		public static readonly PropertyTag MessageFlags = MapiPropertyTag.PR_MESSAGE_FLAGS;
		public static readonly PropertyTag BodyRtf = MapiPropertyTag.PR_RTF_COMPRESSED;

		/// <summary>
		/// Backing list for AllPropertyPaths; written only by the static constructor and read only
		/// through copies.
		/// </summary>
		private static IList<PropertyPath> paths;

		/// <summary>
		/// Static field initializers run before this body, so every field added below is already
		/// set. Reading ItemPropertyPath.AllPropertyPaths first forces the base type's own static
		/// setup, so its entries come first in the list.
		/// </summary>
		static MessagePropertyPath()
		{
			paths = new List<PropertyPath>();

			for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
			{
				paths.Add(ItemPropertyPath.AllPropertyPaths[i]);
			}

			// These four are not declared in this class; they come from the base class and are
			// appended after the copied base entries.
			paths.Add(MimeContent);
			paths.Add(ReminderDueBy);
			paths.Add(ReminderIsSet);
			paths.Add(ReminderMinutesBeforeStart);
			// Every field declared above is appended once, so with N base entries the list ends
			// with N + 47 entries, in the order written here rather than the order declared.
			paths.Add(ReceivedTime);
			paths.Add(InReplyTo);
			paths.Add(IsSubmitted);
			paths.Add(IsDraft);
			paths.Add(IsFromMe);
			paths.Add(IsResend);
			paths.Add(IsUnmodified);
			paths.Add(InternetMessageHeaders);
			paths.Add(SentTime);
			paths.Add(ResponseItems);
			paths.Add(DisplayCc);
			paths.Add(DisplayTo);
			paths.Add(Sender);
			paths.Add(ToRecipients);
			paths.Add(CcRecipients);
			paths.Add(BccRecipients);
			paths.Add(IsReadReceiptRequested);
			paths.Add(IsDeliveryReceiptRequested);
			paths.Add(ConversationIndex);
			paths.Add(ConversationTopic);
			paths.Add(From);
			paths.Add(InternetMessageId);
			paths.Add(IsRead);
			paths.Add(IsResponseRequested);
			paths.Add(References);
			paths.Add(ReplyTo);
			paths.Add(LastVerbExecuted);
			paths.Add(InReplyToId);
			paths.Add(FlagStatus);
			paths.Add(FlagIcon);
			paths.Add(FlagCompleteTime);
			paths.Add(FlagRequest);
			paths.Add(HideAttachments);
			paths.Add(VotingOptions);
			paths.Add(VotingResponse);
			paths.Add(DeferredDeliveryTime);
			paths.Add(DeferredSendTime);
			paths.Add(StartDate);
			paths.Add(DueDate);
			paths.Add(MessageFlags);
			// Appended after MessageFlags, so they sit near the end of the list although they are
			// declared among the string paths.
			paths.Add(ReceivedBy);
			paths.Add(ReceivedRepresenting);
			paths.Add(BodyRtf);
		}
		internal MessagePropertyPath()
		{
		}

		/// <summary>
		/// Hides the base class's AllPropertyPaths; calling it through MessagePropertyPath gives
		/// the message catalogue, through ItemPropertyPath the shorter item one.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths
		{
			get
			{
				// Builds a new list each call, so callers may add or remove entries without
				// changing the shared static list.
				IList<PropertyPath> allPaths =  new List<PropertyPath>();

				for (int i = 0; i < paths.Count; i++)
				{
					allPaths.Add(paths[i]);
				}

				return allPaths;

			}
		}
	}

	/// <summary>
	/// Adds meeting-specific string paths on top of every message path.
	/// </summary>
	public class MeetingMessagePropertyPath : MessagePropertyPath
	{
		public static readonly UnindexedPropertyPath AppointmentId = new UnindexedPropertyPath("meeting:AssociatedCalendarItemId");
		public static readonly UnindexedPropertyPath IsDelegated =  new UnindexedPropertyPath("meeting:IsDelegated");
		public static readonly UnindexedPropertyPath IsOutOfDate = new UnindexedPropertyPath("meeting:IsOutOfDate");
		public static readonly UnindexedPropertyPath HasBeenProcessed = new UnindexedPropertyPath("meeting:HasBeenProcessed");
		public static readonly UnindexedPropertyPath ResponseType = new UnindexedPropertyPath("meeting:ResponseType");
		public static readonly UnindexedPropertyPath Uid = new UnindexedPropertyPath("meeting:UID");
		public static readonly UnindexedPropertyPath RecurrenceId = new UnindexedPropertyPath("meeting:RecurrenceId");
		public static readonly UnindexedPropertyPath DateTimeStamp = new UnindexedPropertyPath("meeting:DateTimeStamp");

		private static IList<PropertyPath> paths;

		static MeetingMessagePropertyPath()
		{
			paths = new List<PropertyPath>();

			// Each read of MessagePropertyPath.AllPropertyPaths builds a new copy, so the loop
			// condition and the indexer each get their own; since the shared list no longer
			// changes by then, the copied sequence is the same.
			for (int i = 0; i < MessagePropertyPath.AllPropertyPaths.Count; i++)
			{
				paths.Add(MessagePropertyPath.AllPropertyPaths[i]);
			}

			// Eight meeting paths follow the message entries; with N item entries the list holds N
			// + 55.
			paths.Add(AppointmentId);
			paths.Add(IsDelegated);
			paths.Add(IsOutOfDate);
			paths.Add(HasBeenProcessed);
			paths.Add(ResponseType);
			paths.Add(Uid);
			paths.Add(RecurrenceId);
			paths.Add(DateTimeStamp);
		}
		internal MeetingMessagePropertyPath()
		{
		}

		/// <summary>
		/// Same copy-on-read pattern as MessagePropertyPath, hiding its parent's property.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths
		{
			get
			{
				IList<PropertyPath> allPaths =  new List<PropertyPath>();

				for (int i = 0; i < paths.Count; i++)
				{
					allPaths.Add(paths[i]);
				}

				return allPaths;
			}
		}
	}

	/// <summary>
	/// Declares no paths of its own; it exists so cancellations get a catalogue under their own
	/// type name.
	/// </summary>
	public class MeetingCancellationPropertyPath : MeetingMessagePropertyPath
	{
		private static IList<PropertyPath> paths;

		/// <summary>
		/// Copies the meeting-message list unchanged, so its count and order match
		/// MeetingMessagePropertyPath.AllPropertyPaths.
		/// </summary>
		static MeetingCancellationPropertyPath()
		{
			paths = new List<PropertyPath>();

			for (int i = 0; i < MeetingMessagePropertyPath.AllPropertyPaths.Count; i++)
			{
				paths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);
			}
		}
		internal MeetingCancellationPropertyPath()
		{
		}

		/// <summary>
		/// Returns a fresh copy of the cancellation list on each call; changing that copy leaves
		/// later calls unaffected.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths
		{
			get
			{
				IList<PropertyPath> allPaths =  new List<PropertyPath>();

				for (int i = 0; i < paths.Count; i++)
				{
					allPaths.Add(paths[i]);
				}

				return allPaths;
			}
		}
	}

}
