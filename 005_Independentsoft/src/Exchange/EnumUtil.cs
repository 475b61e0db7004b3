/*
 * Converts between several enumerations and their text names in both directions. Each enum has a
 * GetString overload that picks the name with a switch, and most also have a Get-prefixed parser
 * that matches text through a chain of exact string comparisons. Every name written equals the
 * member's own identifier, and parsing that name returns the same member, so each shown pair
 * round-trips. Neither direction throws. A value with no switch case gets the default name, and
 * text that matches nothing (null, empty or wrong-case) gets a fixed fallback member. The methods
 * keep no state and can be called in any order.
 */
using System;

namespace Independentsoft.Exchange
{
	public partial class EnumUtil
	{
		/// <summary>
		/// Returns the identifier of each listed member. SystemTimeArray has no case of its own and
		/// is written by the default branch. Any other value, such as an integer cast to
		/// MapiPropertyType that names no member, is therefore also written as "SystemTimeArray".
		/// </summary>
		internal static string GetString(MapiPropertyType value)
		{
			// The compiler chooses this overload from the static type of the argument. A
			// MapiPropertyType held in an object or int variable will not reach this method.
			switch (value)
			{
				case MapiPropertyType.ApplicationTime:
					return "ApplicationTime";
				case MapiPropertyType.ApplicationTimeArray:
					return "ApplicationTimeArray";
				case MapiPropertyType.Binary:
					return "Binary";
				case MapiPropertyType.BinaryArray:
					return "BinaryArray";
				case MapiPropertyType.Boolean:
					return "Boolean";
				case MapiPropertyType.Clsid:
					return "Clsid";
				case MapiPropertyType.ClsidArray:
					return "ClsidArray";
				case MapiPropertyType.Currency:
					return "Currency";
				case MapiPropertyType.CurrencyArray:
					return "CurrencyArray";
				case MapiPropertyType.Double:
					return "Double";
				case MapiPropertyType.DoubleArray:
					return "DoubleArray";
				case MapiPropertyType.Error:
					return "Error";
				case MapiPropertyType.Float:
					return "Float";
				case MapiPropertyType.FloatArray:
					return "FloatArray";
				case MapiPropertyType.Integer:
					return "Integer";
				case MapiPropertyType.IntegerArray:
					return "IntegerArray";
				case MapiPropertyType.Long:
					return "Long";
				case MapiPropertyType.LongArray:
					return "LongArray";
				case MapiPropertyType.Null:
					return "Null";
				case MapiPropertyType.Object:
					return "Object";
				case MapiPropertyType.ObjectArray:
					return "ObjectArray";
				case MapiPropertyType.Short:
					return "Short";
				case MapiPropertyType.ShortArray:
					return "ShortArray";
				case MapiPropertyType.String:
					return "String";
				case MapiPropertyType.StringArray:
					return "StringArray";
				case MapiPropertyType.SystemTime:
					return "SystemTime";
				// This default is also the only path for SystemTimeArray. A member added to
				// MapiPropertyType without its own case here would be written as "SystemTimeArray"
				// with no error.
				default:
					return "SystemTimeArray";
			}
		}

		/// <summary>
		/// Takes the text produced by GetString(MapiPropertyType) and returns the matching member.
		/// The return type cannot overload, so each parser carries the enum name instead of sharing
		/// the name GetString.
		/// </summary>
		internal static MapiPropertyType GetMapiPropertyType(string value)
		{
			// String == compares ordinally and is case-sensitive, so "binary" or "Binary " match
			// nothing here. The tests run top to bottom and stop at the first hit. All literals
			// differ, so their order affects only how many comparisons run, never the result.
			if (value == "ApplicationTime")
			{
				return MapiPropertyType.ApplicationTime;
			}
			else if (value == "ApplicationTimeArray")
			{
				return MapiPropertyType.ApplicationTimeArray;
			}
			else if (value == "Binary")
			{
				return MapiPropertyType.Binary;
			}
			else if (value == "BinaryArray")
			{
				return MapiPropertyType.BinaryArray;
			}
			else if (value == "Boolean")
			{
				return MapiPropertyType.Boolean;
			}
			else if (value == "Clsid")
			{
				return MapiPropertyType.Clsid;
			}
			else if (value == "ClsidArray")
			{
				return MapiPropertyType.ClsidArray;
			}
			else if (value == "Currency")
			{
				return MapiPropertyType.Currency;
			}
			else if (value == "CurrencyArray")
			{
				return MapiPropertyType.CurrencyArray;
			}
			else if (value == "Double")
			{
				return MapiPropertyType.Double;
			}
			else if (value == "DoubleArray")
			{
				return MapiPropertyType.DoubleArray;
			}
			else if (value == "Error")
			{
				return MapiPropertyType.Error;
			}
			else if (value == "Float")
			{
				return MapiPropertyType.Float;
			}
			else if (value == "FloatArray")
			{
				return MapiPropertyType.FloatArray;
			}
			else if (value == "Integer")
			{
				return MapiPropertyType.Integer;
			}
			else if (value == "IntegerArray")
			{
				return MapiPropertyType.IntegerArray;
			}
			else if (value == "Long")
			{
				return MapiPropertyType.Long;
			}
			else if (value == "LongArray")
			{
				return MapiPropertyType.LongArray;
			}
			else if (value == "Null")
			{
				return MapiPropertyType.Null;
			}
			else if (value == "Object")
			{
				return MapiPropertyType.Object;
			}
			else if (value == "ObjectArray")
			{
				return MapiPropertyType.ObjectArray;
			}
			else if (value == "Short")
			{
				return MapiPropertyType.Short;
			}
			else if (value == "ShortArray")
			{
				return MapiPropertyType.ShortArray;
			}
			else if (value == "String")
			{
				return MapiPropertyType.String;
			}
			else if (value == "StringArray")
			{
				return MapiPropertyType.StringArray;
			}
			else if (value == "SystemTime")
			{
				return MapiPropertyType.SystemTime;
			}
			else
			{
                // This is the fallback for every unmatched input, including null and "". For
                // example, "binary" fails all 26 earlier tests and returns SystemTimeArray, which
                // cannot be told apart from a genuine "SystemTimeArray".
                return MapiPropertyType.SystemTimeArray;
			}
		}

		/// <summary>
		/// Writes the property-set name. UnifiedMessaging has no case and comes from the default,
		/// so it must stay the last member handled if new sets are added.
		/// </summary>
		internal static string GetString(StandardPropertySet value)
		{
			switch (value)
			{
				case StandardPropertySet.Address:
					return "Address";
				case StandardPropertySet.Appointment:
					return "Appointment";
				case StandardPropertySet.CalendarAssistant:
					return "CalendarAssistant";
				case StandardPropertySet.Common:
					return "Common";
				case StandardPropertySet.InternetHeaders:
					return "InternetHeaders";
				case StandardPropertySet.Meeting:
					return "Meeting";
				case StandardPropertySet.PublicStrings:
					return "PublicStrings";
				case StandardPropertySet.Task:
					return "Task";
				case StandardPropertySet.Sharing:
					return "Sharing";
				default:
					// This catches UnifiedMessaging and any value without a case, such as a cast
					// integer outside the defined members.
					return "UnifiedMessaging";
			}
		}

		/// <summary>
		/// This is the inverse of GetString(StandardPropertySet): an exact, case-sensitive match on
		/// each of the nine explicit names.
		/// </summary>
		internal static StandardPropertySet GetStandardPropertySet(string value)
		{
			if (value == "Address")
			{
				return StandardPropertySet.Address;
			}
			else if (value == "Appointment")
			{
				return StandardPropertySet.Appointment;
			}
			else if (value == "CalendarAssistant")
			{
				return StandardPropertySet.CalendarAssistant;
			}
			else if (value == "Common")
			{
				return StandardPropertySet.Common;
			}
			else if (value == "InternetHeaders")
			{
				return StandardPropertySet.InternetHeaders;
			}
			else if (value == "Meeting")
			{
				return StandardPropertySet.Meeting;
			}
			else if (value == "PublicStrings")
			{
				return StandardPropertySet.PublicStrings;
			}
			else if (value == "Task")
			{
				return StandardPropertySet.Task;
			}
			else if (value == "Sharing")
			{
				return StandardPropertySet.Sharing;
			}
			else
			{
				// Unknown, null or differently-cased text such as "common" returns
				// UnifiedMessaging here, mirroring the default in the writer.
				return StandardPropertySet.UnifiedMessaging;
			}
		}

		/// <summary>
		/// Street is the implicit default in this writer, and the parser below uses it as its
		/// fallback too, so the two stay symmetric.
		/// </summary>
		internal static string GetString(IndexedPropertyPathUri value)
		{
			switch (value)
			{
				case IndexedPropertyPathUri.City:
					return "City";
				case IndexedPropertyPathUri.Country:
					return "Country";
				case IndexedPropertyPathUri.EmailAddress:
					return "EmailAddress";
				case IndexedPropertyPathUri.InstantMessengerAddress:
					return "InstantMessengerAddress";
				case IndexedPropertyPathUri.InternetMessageHeader:
					return "InternetMessageHeader";
				case IndexedPropertyPathUri.PhoneNumber:
					return "PhoneNumber";
				case IndexedPropertyPathUri.PostalCode:
					return "PostalCode";
				case IndexedPropertyPathUri.State:
					return "State";
				default:
					// Street and every unlisted value both produce "Street".
					return "Street";
			}
		}

		/// <summary>
		/// Matches the nine indexed-property names exactly. Input such as "city" falls through all
		/// eight tests and is read as Street.
		/// </summary>
		internal static IndexedPropertyPathUri GetIndexedPropertyPathUri(string value)
		{
			if (value == "City")
			{
				return IndexedPropertyPathUri.City;
			}
			else if (value == "Country")
			{
				return IndexedPropertyPathUri.Country;
			}
			else if (value == "EmailAddress")
			{
				return IndexedPropertyPathUri.EmailAddress;
			}
			else if (value == "InstantMessengerAddress")
			{
				return IndexedPropertyPathUri.InstantMessengerAddress;
			}
			else if (value == "InternetMessageHeader")
			{
				return IndexedPropertyPathUri.InternetMessageHeader;
			}
			else if (value == "PhoneNumber")
			{
				return IndexedPropertyPathUri.PhoneNumber;
			}
			else if (value == "PostalCode")
			{
				return IndexedPropertyPathUri.PostalCode;
			}
			else if (value == "State")
			{
				return IndexedPropertyPathUri.State;
			}
			else
			{
				// Fallback for unmatched text, including null.
				return IndexedPropertyPathUri.Street;
			}
		}

		/// <summary>
		/// Writes the four named sort orders. None is not a case of its own; it and any unlisted
		/// value come from the default.
		/// </summary>
		internal static string GetString(ConversationNodeSortOrder value)
		{
			switch (value)
			{
				case ConversationNodeSortOrder.DateOrderAscending:
					return "DateOrderAscending";
				case ConversationNodeSortOrder.DateOrderDescending:
					return "DateOrderDescending";
				case ConversationNodeSortOrder.TreeOrderAscending:
					return "TreeOrderAscending";
				case ConversationNodeSortOrder.TreeOrderDescending:
					return "TreeOrderDescending";
				default:
					// None comes back as "None", and GetConversationNodeSortOrder("None") reaches
					// the fallback and returns None, so it still round-trips.
					return "None";
			}
		}

		/// <summary>
		/// There is no explicit "None" test. That text, like any unknown text, is caught by the
		/// final else.
		/// </summary>
		internal static ConversationNodeSortOrder GetConversationNodeSortOrder(string value)
		{
			if (value == "DateOrderAscending")
			{
				return ConversationNodeSortOrder.DateOrderAscending;
			}
			else if (value == "DateOrderDescending")
			{
				return ConversationNodeSortOrder.DateOrderDescending;
			}
			else if (value == "TreeOrderAscending")
			{
				return ConversationNodeSortOrder.TreeOrderAscending;
			}
			else if (value == "TreeOrderDescending")
			{
				return ConversationNodeSortOrder.TreeOrderDescending;
			}
			else
			{
				// Unmatched, null or wrong-case input lands here as None.
				return ConversationNodeSortOrder.None;
			}
		}

		/// <summary>
		/// Three search locations are named. Everything else, None included, is written as "None".
		/// </summary>
		internal static string GetString(MailboxSearchLocation value)
		{
			switch (value)
			{
				case MailboxSearchLocation.PrimaryOnly:
					return "PrimaryOnly";
				case MailboxSearchLocation.ArchiveOnly:
					return "ArchiveOnly";
				case MailboxSearchLocation.All:
					return "All";
				default:
					return "None";
			}
		}

		/// <summary>
		/// This is the inverse of the writer above. "all" in lowercase fails the "All" test and
		/// yields None rather than All.
		/// </summary>
		internal static MailboxSearchLocation GetMailboxSearchLocation(string value)
		{
			if (value == "PrimaryOnly")
			{
				return MailboxSearchLocation.PrimaryOnly;
			}
			else if (value == "ArchiveOnly")
			{
				return MailboxSearchLocation.ArchiveOnly;
			}
			else if (value == "All")
			{
				return MailboxSearchLocation.All;
			}
			else
			{
				// The None fallback covers any text that matches none of the three names.
				return MailboxSearchLocation.None;
			}
		}

		/// <summary>
		/// The literals "FollowUp" and "Read" also appear in the FlaggedForAction methods. The text
		/// alone does not tell the enums apart; the caller's choice of parser does.
		/// </summary>
		internal static string GetString(PredictedMessageAction value)
		{
			switch (value)
			{
				case PredictedMessageAction.Response:
					return "Response";
				case PredictedMessageAction.FollowUp:
					return "FollowUp";
				case PredictedMessageAction.MoveToFolder:
					return "MoveToFolder";
				case PredictedMessageAction.Delete:
					return "Delete";
				case PredictedMessageAction.Read:
					return "Read";
				case PredictedMessageAction.Ignore:
					return "Ignore";
				default:
					// None and any unlisted value are written as "None".
					return "None";
			}
		}

		/// <summary>
		/// Each test compares the whole string. For example, "Response " with a trailing space
		/// matches nothing and returns None.
		/// </summary>
		internal static PredictedMessageAction GetPredictedMessageAction(string value)
		{
			if (value == "Response")
			{
				return PredictedMessageAction.Response;
			}
			else if (value == "FollowUp")
			{
				return PredictedMessageAction.FollowUp;
			}
			else if (value == "MoveToFolder")
			{
				return PredictedMessageAction.MoveToFolder;
			}
			else if (value == "Delete")
			{
				return PredictedMessageAction.Delete;
			}
			else if (value == "Read")
			{
				return PredictedMessageAction.Read;
			}
			else if (value == "Ignore")
			{
				return PredictedMessageAction.Ignore;
			}
			else
			{
				// Unmatched input returns None, the same member the writer uses for its default.
				return PredictedMessageAction.None;
			}
		}

		/// <summary>
		/// Writes each listed icon by its identifier. None is the default here, so an undefined
		/// IconIndex value is written as "None" rather than failing.
		/// </summary>
		internal static string GetString(IconIndex value)
		{
			switch (value)
			{
				case IconIndex.AppointmentItem:
					return "AppointmentItem";
				case IconIndex.AppointmentMeet:
					return "AppointmentMeet";
				case IconIndex.AppointmentMeetCancel:
					return "AppointmentMeetCancel";
				case IconIndex.AppointmentMeetInfo:
					return "AppointmentMeetInfo";
				case IconIndex.AppointmentMeetMaybe:
					return "AppointmentMeetMaybe";
				case IconIndex.AppointmentMeetNo:
					return "AppointmentMeetNo";
				case IconIndex.AppointmentMeetNY:
					return "AppointmentMeetNY";
				case IconIndex.AppointmentMeetRecur:
					return "AppointmentMeetRecur";
				case IconIndex.AppointmentMeetYes:
					return "AppointmentMeetYes";
				case IconIndex.AppointmentRecur:
					return "AppointmentRecur";
				case IconIndex.Default:
					return "Default";
				case IconIndex.MailEncrypted:
					return "MailEncrypted";
				case IconIndex.MailEncryptedForwarded:
					return "MailEncryptedForwarded";
				case IconIndex.MailEncryptedRead:
					return "MailEncryptedRead";
				case IconIndex.MailEncryptedReplied:
					return "MailEncryptedReplied";
				case IconIndex.MailForwarded:
					return "MailForwarded";
				case IconIndex.MailIrm:
					return "MailIrm";
				case IconIndex.MailIrmForwarded:
					return "MailIrmForwarded";
				case IconIndex.MailIrmReplied:
					return "MailIrmReplied";
				case IconIndex.MailRead:
					return "MailRead";
				case IconIndex.MailReplied:
					return "MailReplied";
				case IconIndex.MailSmimeSigned:
					return "MailSmimeSigned";
				case IconIndex.MailSmimeSignedForwarded:
					return "MailSmimeSignedForwarded";
				case IconIndex.MailSmimeSignedRead:
					return "MailSmimeSignedRead";
				case IconIndex.MailSmimeSignedReplied:
					return "MailSmimeSignedReplied";
				case IconIndex.MailUnread:
					return "MailUnread";
				case IconIndex.OutlookDefaultForContacts:
					return "OutlookDefaultForContacts";
				case IconIndex.PostItem:
					return "PostItem";
				case IconIndex.SmsDelivered:
					return "SmsDelivered";
				case IconIndex.SmsRoutedToDeliveryPoint:
					return "SmsRoutedToDeliveryPoint";
				case IconIndex.SmsRoutedToExternalMessagingSystem:
					return "SmsRoutedToExternalMessagingSystem";
				case IconIndex.SmsSubmitted:
					return "SmsSubmitted";
				case IconIndex.TaskDelegated:
					return "TaskDelegated";
				case IconIndex.TaskItem:
					return "TaskItem";
				case IconIndex.TaskOwned:
					return "TaskOwned";
				case IconIndex.TaskRecur:
					return "TaskRecur";
				default:
					// Default for None and for any IconIndex value without a case.
					return "None";
			}
		}

		/// <summary>
		/// Up to 35 comparisons run in order, so a late name such as "TaskRecur" is checked against
		/// every earlier literal first. The result is the same whatever the position.
		/// </summary>
		internal static IconIndex GetIconIndex(string value)
		{
			if (value == "AppointmentItem")
			{
				return IconIndex.AppointmentItem;
			}
			else if (value == "AppointmentMeet")
			{
				return IconIndex.AppointmentMeet;
			}
			else if (value == "AppointmentMeetCancel")
			{
				return IconIndex.AppointmentMeetCancel;
			}
			else if (value == "AppointmentMeetInfo")
			{
				return IconIndex.AppointmentMeetInfo;
			}
			else if (value == "AppointmentMeetMaybe")
			{
				return IconIndex.AppointmentMeetMaybe;
			}
			else if (value == "AppointmentMeetNo")
			{
				return IconIndex.AppointmentMeetNo;
			}
			else if (value == "AppointmentMeetNY")
			{
				return IconIndex.AppointmentMeetNY;
			}
			else if (value == "AppointmentMeetRecur")
			{
				return IconIndex.AppointmentMeetRecur;
			}
			else if (value == "AppointmentMeetYes")
			{
				return IconIndex.AppointmentMeetYes;
			}
			else if (value == "AppointmentRecur")
			{
				return IconIndex.AppointmentRecur;
			}
			else if (value == "Default")
			{
				return IconIndex.Default;
			}
			else if (value == "MailEncrypted")
			{
				return IconIndex.MailEncrypted;
			}
			else if (value == "MailEncryptedForwarded")
			{
				return IconIndex.MailEncryptedForwarded;
			}
			else if (value == "MailEncryptedRead")
			{
				return IconIndex.MailEncryptedRead;
			}
			else if (value == "MailEncryptedReplied")
			{
				return IconIndex.MailEncryptedReplied;
			}
			else if (value == "MailForwarded")
			{
				return IconIndex.MailForwarded;
			}
			else if (value == "MailIrm")
			{
				return IconIndex.MailIrm;
			}
			else if (value == "MailIrmForwarded")
			{
				return IconIndex.MailIrmForwarded;
			}
			else if (value == "MailIrmReplied")
			{
				return IconIndex.MailIrmReplied;
			}
			else if (value == "MailRead")
			{
				return IconIndex.MailRead;
			}
			else if (value == "MailReplied")
			{
				return IconIndex.MailReplied;
			}
			else if (value == "MailSmimeSigned")
			{
				return IconIndex.MailSmimeSigned;
			}
			else if (value == "MailSmimeSignedForwarded")
			{
				return IconIndex.MailSmimeSignedForwarded;
			}
			else if (value == "MailSmimeSignedRead")
			{
				return IconIndex.MailSmimeSignedRead;
			}
			else if (value == "MailSmimeSignedReplied")
			{
				return IconIndex.MailSmimeSignedReplied;
			}
			else if (value == "MailUnread")
			{
				return IconIndex.MailUnread;
			}
			else if (value == "OutlookDefaultForContacts")
			{
				return IconIndex.OutlookDefaultForContacts;
			}
			else if (value == "PostItem")
			{
				return IconIndex.PostItem;
			}
			else if (value == "SmsDelivered")
			{
				return IconIndex.SmsDelivered;
			}
			else if (value == "SmsRoutedToDeliveryPoint")
			{
				return IconIndex.SmsRoutedToDeliveryPoint;
			}
			else if (value == "SmsRoutedToExternalMessagingSystem")
			{
				return IconIndex.SmsRoutedToExternalMessagingSystem;
			}
			else if (value == "SmsSubmitted")
			{
				return IconIndex.SmsSubmitted;
			}
			else if (value == "TaskDelegated")
			{
				return IconIndex.TaskDelegated;
			}
			else if (value == "TaskItem")
			{
				return IconIndex.TaskItem;
			}
			else if (value == "TaskOwned")
			{
				return IconIndex.TaskOwned;
			}
			else if (value == "TaskRecur")
			{
				return IconIndex.TaskRecur;
			}
			else
			{
				// "None", null and any unmatched text all return None.
				return IconIndex.None;
			}
		}

		/// <summary>
		/// Writes each listed folder by its identifier. A folder member added without a case here
		/// would be written as "None".
		/// </summary>
		internal static string GetString(StandardFolder value)
		{
			switch (value)
			{
				case StandardFolder.Calendar:
					return "Calendar";
				case StandardFolder.Contacts:
					return "Contacts";
				case StandardFolder.DeletedItems:
					return "DeletedItems";
				case StandardFolder.Drafts:
					return "Drafts";
				case StandardFolder.Inbox:
					return "Inbox";
				case StandardFolder.Journal:
					return "Journal";
				case StandardFolder.JunkEmail:
					return "JunkEmail";
				case StandardFolder.MailboxRoot:
					return "MailboxRoot";
				case StandardFolder.Notes:
					return "Notes";
				case StandardFolder.Outbox:
					return "Outbox";
				case StandardFolder.PublicFoldersRoot:
					return "PublicFoldersRoot";
				case StandardFolder.Root:
					return "Root";
				case StandardFolder.SearchFolders:
					return "SearchFolders";
				case StandardFolder.SentItems:
					return "SentItems";
				case StandardFolder.Tasks:
					return "Tasks";
				case StandardFolder.VoiceMail:
					return "VoiceMail";
				case StandardFolder.ArchiveDeletedItems:
					return "ArchiveDeletedItems";
				case StandardFolder.ArchiveMessageFolderRoot:
					return "ArchiveMessageFolderRoot";
				case StandardFolder.ArchiveRecoverableItemsDeletions:
					return "ArchiveRecoverableItemsDeletions";
				case StandardFolder.ArchiveRecoverableItemsPurges:
					return "ArchiveRecoverableItemsPurges";
				case StandardFolder.ArchiveRecoverableItemsRoot:
					return "ArchiveRecoverableItemsRoot";
				case StandardFolder.ArchiveRecoverableItemsVersions:
					return "ArchiveRecoverableItemsVersions";
				case StandardFolder.ArchiveRoot:
					return "ArchiveRoot";
				case StandardFolder.RecoverableItemsDeletions:
					return "RecoverableItemsDeletions";
				case StandardFolder.RecoverableItemsPurges:
					return "RecoverableItemsPurges";
				case StandardFolder.RecoverableItemsRoot:
					return "RecoverableItemsRoot";
				case StandardFolder.RecoverableItemsVersions:
					return "RecoverableItemsVersions";
				case StandardFolder.SyncIssues:
					return "SyncIssues";
				case StandardFolder.Conflicts:
					return "Conflicts";
				case StandardFolder.LocalFailures:
					return "LocalFailures";
				case StandardFolder.ServerFailures:
					return "ServerFailures";
				case StandardFolder.RecipientCache:
					return "RecipientCache";
				case StandardFolder.QuickContacts:
					return "QuickContacts";
				case StandardFolder.ConversationHistory:
					return "ConversationHistory";
				case StandardFolder.AdminAuditLogs:
					return "AdminAuditLogs";
				case StandardFolder.ToDoSearch:
					return "ToDoSearch";
				case StandardFolder.MyContacts:
					return "MyContacts";
				case StandardFolder.Directory:
					return "Directory";
				case StandardFolder.IMContactList:
					return "IMContactList";
				case StandardFolder.PeopleConnect:
					return "PeopleConnect";
				default:
					// Default for None and any unlisted value. It pairs with the None fallback in
					// GetStandardFolder, so such values come back as None after a round trip.
					return "None";
			}
		}

		/// <summary>
		/// This is the inverse of GetString(StandardFolder), using exact case-sensitive equality.
		/// For example, "inbox" fails the "Inbox" test and every later one, and so returns None.
		/// </summary>
		internal static StandardFolder GetStandardFolder(string value)
		{
			if (value == "Calendar")
			{
				return StandardFolder.Calendar;
			}
			else if (value == "Contacts")
			{
				return StandardFolder.Contacts;
			}
			else if (value == "DeletedItems")
			{
				return StandardFolder.DeletedItems;
			}
			else if (value == "Drafts")
			{
				return StandardFolder.Drafts;
			}
			else if (value == "Inbox")
			{
				return StandardFolder.Inbox;
			}
			else if (value == "Journal")
			{
				return StandardFolder.Journal;
			}
			else if (value == "JunkEmail")
			{
				return StandardFolder.JunkEmail;
			}
			else if (value == "MailboxRoot")
			{
				return StandardFolder.MailboxRoot;
			}
			else if (value == "Notes")
			{
				return StandardFolder.Notes;
			}
			else if (value == "Outbox")
			{
				return StandardFolder.Outbox;
			}
			else if (value == "PublicFoldersRoot")
			{
				return StandardFolder.PublicFoldersRoot;
			}
			else if (value == "Root")
			{
				return StandardFolder.Root;
			}
			else if (value == "SearchFolders")
			{
				return StandardFolder.SearchFolders;
			}
			else if (value == "SentItems")
			{
				return StandardFolder.SentItems;
			}
			else if (value == "Tasks")
			{
				return StandardFolder.Tasks;
			}
			else if (value == "VoiceMail")
			{
				return StandardFolder.VoiceMail;
			}
			else if (value == "ArchiveDeletedItems")
			{
				return StandardFolder.ArchiveDeletedItems;
			}
			else if (value == "ArchiveMessageFolderRoot")
			{
				return StandardFolder.ArchiveMessageFolderRoot;
			}
			else if (value == "ArchiveRecoverableItemsDeletions")
			{
				return StandardFolder.ArchiveRecoverableItemsDeletions;
			}
			else if (value == "ArchiveRecoverableItemsPurges")
			{
				return StandardFolder.ArchiveRecoverableItemsPurges;
			}
			else if (value == "ArchiveRecoverableItemsRoot")
			{
				return StandardFolder.ArchiveRecoverableItemsRoot;
			}
			else if (value == "ArchiveRecoverableItemsVersions")
			{
				return StandardFolder.ArchiveRecoverableItemsVersions;
			}
			else if (value == "ArchiveRoot")
			{
				return StandardFolder.ArchiveRoot;
			}
			else if (value == "RecoverableItemsDeletions")
			{
				return StandardFolder.RecoverableItemsDeletions;
			}
			else if (value == "RecoverableItemsPurges")
			{
				return StandardFolder.RecoverableItemsPurges;
			}
			else if (value == "RecoverableItemsRoot")
			{
				return StandardFolder.RecoverableItemsRoot;
			}
			else if (value == "RecoverableItemsVersions")
			{
				return StandardFolder.RecoverableItemsVersions;
			}
			else if (value == "SyncIssues")
			{
				return StandardFolder.SyncIssues;
			}
			else if (value == "Conflicts")
			{
				return StandardFolder.Conflicts;
			}
			else if (value == "LocalFailures")
			{
				return StandardFolder.LocalFailures;
			}
			else if (value == "ServerFailures")
			{
				return StandardFolder.ServerFailures;
			}
			else if (value == "RecipientCache")
			{
				return StandardFolder.RecipientCache;
			}
			else if (value == "QuickContacts")
			{
				return StandardFolder.QuickContacts;
			}
			else if (value == "ConversationHistory")
			{
				return StandardFolder.ConversationHistory;
			}
			else if (value == "AdminAuditLogs")
			{
				return StandardFolder.AdminAuditLogs;
			}
			else if (value == "ToDoSearch")
			{
				return StandardFolder.ToDoSearch;
			}
			else if (value == "MyContacts")
			{
				return StandardFolder.MyContacts;
			}
			else if (value == "Directory")
			{
				return StandardFolder.Directory;
			}
			else if (value == "IMContactList")
			{
				return StandardFolder.IMContactList;
			}
			else if (value == "PeopleConnect")
			{
				return StandardFolder.PeopleConnect;
			}
			else
			{
				// Fallback for unknown, null or wrong-case folder names.
				return StandardFolder.None;
			}
		}

		/// <summary>
		/// This parser comes before its writer but follows the same pattern. SetReadState has no
		/// explicit test and is the fallback result.
		/// </summary>
		internal static ConversationActionType GetConversationActionType(string value)
		{
			if (value == "AlwaysCategorize")
			{
				return ConversationActionType.AlwaysCategorize;
			}
			else if (value == "AlwaysDelete")
			{
				return ConversationActionType.AlwaysDelete;
			}
			else if (value == "AlwaysMove")
			{
				return ConversationActionType.AlwaysMove;
			}
			else if (value == "Delete")
			{
				return ConversationActionType.Delete;
			}
			else if (value == "Move")
			{
				return ConversationActionType.Move;
			}
			else if (value == "Copy")
			{
				return ConversationActionType.Copy;
			}
			else
			{
				// Returns SetReadState for "SetReadState" and for every unmatched input, including
				// null. A garbled value therefore reads as SetReadState, not as an error.
				return ConversationActionType.SetReadState;
			}
		}

		/// <summary>
		/// SetReadState and any value without a case are written as "SetReadState", matching the
		/// parser's fallback.
		/// </summary>
		internal static string GetString(ConversationActionType value)
		{
			switch (value)
			{
				case ConversationActionType.AlwaysCategorize:
					return "AlwaysCategorize";
				case ConversationActionType.AlwaysDelete:
					return "AlwaysDelete";
				case ConversationActionType.AlwaysMove:
					return "AlwaysMove";
				case ConversationActionType.Delete:
					return "Delete";
				case ConversationActionType.Move:
					return "Move";
				case ConversationActionType.Copy:
					return "Copy";
				default:
					// Catches SetReadState and any unlisted value.
					return "SetReadState";
			}
		}

		/// <summary>
		/// Matches eleven flag names exactly. "FYI" is all capitals, so "Fyi" does not match and
		/// yields None.
		/// </summary>
		internal static FlaggedForAction GetFlaggedForAction(string value)
		{
			if (value == "Any")
			{
				return FlaggedForAction.Any;
			}
			else if (value == "Call")
			{
				return FlaggedForAction.Call;
			}
			else if (value == "DoNotForward")
			{
				return FlaggedForAction.DoNotForward;
			}
			else if (value == "FollowUp")
			{
				return FlaggedForAction.FollowUp;
			}
			else if (value == "FYI")
			{
				return FlaggedForAction.FYI;
			}
			else if (value == "Forward")
			{
				return FlaggedForAction.Forward;
			}
			else if (value == "NoResponseNecessary")
			{
				return FlaggedForAction.NoResponseNecessary;
			}
			else if (value == "Read")
			{
				return FlaggedForAction.Read;
			}
			else if (value == "Reply")
			{
				return FlaggedForAction.Reply;
			}
			else if (value == "ReplyToAll")
			{
				return FlaggedForAction.ReplyToAll;
			}
			else if (value == "Review")
			{
				return FlaggedForAction.Review;
			}
			else
			{
				// Fallback for text matching none of the eleven names.
				return FlaggedForAction.None;
			}
		}

		/// <summary>
		/// This is the inverse of GetFlaggedForAction. Its names are shared in part with
		/// PredictedMessageAction, so the enum type, not the text, decides the meaning.
		/// </summary>
		internal static string GetString(FlaggedForAction value)
		{
			switch (value)
			{
				case FlaggedForAction.Any:
					return "Any";
				case FlaggedForAction.Call:
					return "Call";
				case FlaggedForAction.DoNotForward:
					return "DoNotForward";
				case FlaggedForAction.FollowUp:
					return "FollowUp";
				case FlaggedForAction.FYI:
					return "FYI";
				case FlaggedForAction.Forward:
					return "Forward";
				case FlaggedForAction.NoResponseNecessary:
					return "NoResponseNecessary";
				case FlaggedForAction.Read:
					return "Read";
				case FlaggedForAction.Reply:
					return "Reply";
				case FlaggedForAction.ReplyToAll:
					return "ReplyToAll";
				case FlaggedForAction.Review:
					return "Review";
				default:
					// None and any unlisted value are written as "None".
					return "None";
			}
		}

		/// <summary>
		/// "Everyone" and "Internal" are also written by GetString(OnlineMeetingAccessLevel). The
		/// overload is chosen by the argument's type.
		/// </summary>
		internal static string GetString(Presenters value)
		{
			switch (value)
			{
				case Presenters.Disabled:
					return "Disabled";
				case Presenters.Internal:
					return "Internal";
				case Presenters.Everyone:
					return "Everyone";
				default:
					// Default for None and any value without a case.
					return "None";
			}
		}

		/// <summary>
		/// Exact match on the three names. Anything else, including null, returns None.
		/// </summary>
		internal static Presenters GetPresenters(string value)
		{
			if (value == "Disabled")
			{
				return Presenters.Disabled;
			}
			else if (value == "Internal")
			{
				return Presenters.Internal;
			}
			else if (value == "Everyone")
			{
				return Presenters.Everyone;
			}
			else
			{
				// Fallback for unmatched text.
				return Presenters.None;
			}
		}

		/// <summary>
		/// Writes four access levels by name. None and unlisted values come from the default.
		/// </summary>
		internal static string GetString(OnlineMeetingAccessLevel value)
		{
			switch (value)
			{
				case OnlineMeetingAccessLevel.Everyone:
					return "Everyone";
				case OnlineMeetingAccessLevel.Internal:
					return "Internal";
				case OnlineMeetingAccessLevel.Invited:
					return "Invited";
				case OnlineMeetingAccessLevel.Locked:
					return "Locked";
				default:
					// Default for None and any undefined value.
					return "None";
			}
		}

		/// <summary>
		/// Case-sensitive equality, so "everyone" returns None rather than Everyone.
		/// </summary>
		internal static OnlineMeetingAccessLevel GetOnlineMeetingAccessLevel(string value)
		{
			if (value == "Everyone")
			{
				return OnlineMeetingAccessLevel.Everyone;
			}
			else if (value == "Internal")
			{
				return OnlineMeetingAccessLevel.Internal;
			}
			else if (value == "Invited")
			{
				return OnlineMeetingAccessLevel.Invited;
			}
			else if (value == "Locked")
			{
				return OnlineMeetingAccessLevel.Locked;
			}
			else
			{
				// Fallback for unmatched text, including null.
				return OnlineMeetingAccessLevel.None;
			}
		}

		/// <summary>
		/// Only two members have cases. Everything else, None included, is written as "None".
		/// </summary>
		internal static string GetString(LobbyBypass value)
		{
			switch (value)
			{
				case LobbyBypass.Disabled:
					return "Disabled";
				case LobbyBypass.EnabledForGatewayParticipants:
					return "EnabledForGatewayParticipants";
				default:
					// Default for None and any unlisted value.
					return "None";
			}
		}

		/// <summary>
		/// Exact match on the two names. Unmatched input returns None.
		/// </summary>
		internal static LobbyBypass GetLobbyBypass(string value)
		{
			if (value == "Disabled")
			{
				return LobbyBypass.Disabled;
			}
			else if (value == "EnabledForGatewayParticipants")
			{
				return LobbyBypass.EnabledForGatewayParticipants;
			}
			else
			{
				// Fallback for text matching neither name.
				return LobbyBypass.None;
			}
		}

		/// <summary>
		/// Writes the five location sources. A source without a case would be written as "None".
		/// </summary>
		internal static string GetString(LocationSource value)
		{
			switch (value)
			{
				case LocationSource.Contact:
					return "Contact";
				case LocationSource.Device:
					return "Device";
				case LocationSource.LocationServices:
					return "LocationServices";
				case LocationSource.PhonebookServices:
					return "PhonebookServices";
				case LocationSource.Resource:
					return "Resource";
				default:
					// Default for None and any unlisted value.
					return "None";
			}
		}

		/// <summary>
		/// This is the inverse of GetString(LocationSource). For example, "Device" returns Device
		/// after failing only the first test.
		/// </summary>
		internal static LocationSource GetLocationSource(string value)
		{
			if (value == "Contact")
			{
				return LocationSource.Contact;
			}
			else if (value == "Device")
			{
				return LocationSource.Device;
			}
			else if (value == "LocationServices")
			{
				return LocationSource.LocationServices;
			}
			else if (value == "PhonebookServices")
			{
				return LocationSource.PhonebookServices;
			}
			else if (value == "Resource")
			{
				return LocationSource.Resource;
			}
			else
			{
				// Fallback for null, empty or unmatched text.
				return LocationSource.None;
			}
		}

		/// <summary>
		/// Seconds and Milliseconds are named. None and any other value are written as "None".
		/// </summary>
		internal static string GetString(DateTimePrecision value)
		{
			switch (value)
			{
				case DateTimePrecision.Seconds:
					return "Seconds";
				case DateTimePrecision.Milliseconds:
					return "Milliseconds";
				default:
					// Default for None and any value without a case.
					return "None";
			}
		}
		
		/// <summary>
		/// UpdateOrCreate has no explicit test. It, and every unmatched string, is the fallback.
		/// </summary>
		internal static CreateAction GetCreateAction(string value)
		{
			if (value == "CreateNew")
			{
				return CreateAction.CreateNew;
			}
			else if (value == "Update")
			{
				return CreateAction.Update;
			}
			else
			{
				// Returns UpdateOrCreate for "UpdateOrCreate" and also for null or unknown text
				// such as "createnew".
				return CreateAction.UpdateOrCreate;
			}
		}

		/// <summary>
		/// This is the inverse of GetCreateAction. UpdateOrCreate comes from the default, as it
		/// does in the parser's fallback.
		/// </summary>
		internal static string GetString(CreateAction value)
		{
			switch (value)
			{
				case CreateAction.CreateNew:
					return "CreateNew";
				case CreateAction.Update:
					return "Update";
				default:
					// Catches UpdateOrCreate and any CreateAction value without a case.
					return "UpdateOrCreate";
			}
		}
	}
}
