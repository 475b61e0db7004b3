/*
 * Converts between three enumerations and their string forms: IconIndex and StandardFolder both
 * ways, ConversationActionType only from string to value. Each method is a chain of equality tests
 * that returns on the first match and falls back to a fixed default when nothing matches, so no
 * input throws. Each string produced by a ToString method also appears in the matching Parse
 * method, so adding an enum member means editing both chains, or the new value leaves as "none"
 * and comes back as the default.
 */
namespace Independentsoft.Exchange
{
	internal partial class ExchangeEnumStrings
	{
		/// <summary>
		/// Tests the value against each listed member in turn and returns that member's fixed
		/// string. Any value not listed, such as IconIndex.None or an integer cast to the enum,
		/// gets the literal "none". Example: MailIrm gives "IPM.Note.00000015", and ParseIconIndex
		/// turns that string back into MailIrm.
		/// </summary>
		internal static string IconIndexToString(IconIndex value)
		{
			if (value==IconIndex.AppointmentItem)
			{
				return "IPM.Appointment";
			}
			else if (value==IconIndex.AppointmentMeet)
			{
				return "IPM.Appointment.00000043";
			}
			else if (value==IconIndex.AppointmentMeetCancel)
			{
				return "IPM.Appointment.00000120";
			}
			else if (value==IconIndex.AppointmentMeetInfo)
			{
				return "IPM.Appointment.00000118";
			}
			else if (value==IconIndex.AppointmentMeetMaybe)
			{
				return "IPM.Appointment.00000119";
			}
			else if (value==IconIndex.AppointmentMeetNo)
			{
				return "IPM.Appointment.00000122";
			}
			else if (value==IconIndex.AppointmentMeetNY)
			{
				return "IPM.Appointment.00000002";
			}
			else if (value==IconIndex.AppointmentMeetRecur)
			{
				return "IPM.Appointment.00000001";
			}
			else if (value==IconIndex.AppointmentMeetYes)
			{
				return "IPM.Appointment.00000128";
			}
			else if (value==IconIndex.AppointmentRecur)
			{
				return "IPM.Appointment.00000000";
			}
			else if (value==IconIndex.Default)
			{
				// Default maps to the bare prefix with no suffix, the shortest string in this
				// table.
				return "IPM";
			}
			else if (value==IconIndex.MailEncrypted)
			{
				return "IPM.Note.00000000";
			}
			else if (value==IconIndex.MailEncryptedForwarded)
			{
				return "IPM.Note.00000002";
			}
			else if (value==IconIndex.MailEncryptedRead)
			{
				return "IPM.Note.00000001";
			}
			else if (value==IconIndex.MailEncryptedReplied)
			{
				return "IPM.Note.00000003";
			}
			else if (value==IconIndex.MailForwarded)
			{
				return "IPM.Note.00000006";
			}
			else if (value==IconIndex.MailIrm)
			{
				return "IPM.Note.00000015";
			}
			else if (value==IconIndex.MailIrmForwarded)
			{
				return "IPM.Note.00000013";
			}
			else if (value==IconIndex.MailIrmReplied)
			{
				return "IPM.Note.00000010";
			}
			else if (value==IconIndex.MailRead)
			{
				return "IPM.Note.00000004";
			}
			else if (value==IconIndex.MailReplied)
			{
				return "IPM.Note.00000005";
			}
			else if (value==IconIndex.MailSmimeSigned)
			{
				return "IPM.Note.00000009";
			}
			else if (value==IconIndex.MailSmimeSignedForwarded)
			{
				return "IPM.Note.00000007";
			}
			else if (value==IconIndex.MailSmimeSignedRead)
			{
				return "IPM.Note.00000012";
			}
			else if (value==IconIndex.MailSmimeSignedReplied)
			{
				return "IPM.Note.00000011";
			}
			else if (value==IconIndex.MailUnread)
			{
				// MailUnread produces the same string as MailEncryptedReplied above, so once
				// converted the two values give identical output.
				return "IPM.Note.00000003";
			}
			else if (value==IconIndex.OutlookDefaultForContacts)
			{
				// Unlike every other entry here, this string does not start with "IPM", so the
				// parser must match it in full.
				return "Outlook.13.0.0004.00000000";
			}
			else if (value==IconIndex.PostItem)
			{
				return "IPM.Post";
			}
			else if (value==IconIndex.SmsDelivered)
			{
				// The SMS strings carry a short unpadded suffix, so the parser treats
				// "IPM.Note.22" and a zero-padded "IPM.Note.00000022" as different strings, and
				// only the first one matches.
				return "IPM.Note.22";
			}
			else if (value==IconIndex.SmsRoutedToDeliveryPoint)
			{
				return "IPM.Note.23";
			}
			else if (value==IconIndex.SmsRoutedToExternalMessagingSystem)
			{
				return "IPM.Note.20";
			}
			else if (value==IconIndex.SmsSubmitted)
			{
				return "IPM.Note.18";
			}
			else if (value==IconIndex.TaskDelegated)
			{
				return "IPM.Task.00000000";
			}
			else if (value==IconIndex.TaskItem)
			{
				return "IPM.Task";
			}
			else if (value==IconIndex.TaskOwned)
			{
				return "IPM.Task.00000001";
			}
			else if (value==IconIndex.TaskRecur)
			{
				return "IPM.Task.00000003";
			}


			// ParseIconIndex has no branch for "none", so this string falls through to
			// IconIndex.None there, and None survives a round trip.
			return "none";
		}


		/// <summary>
		/// Compares with string ==, which is exact and case-sensitive: "ipm.post" or "IPM.Post "
		/// with a trailing space gives IconIndex.None, not PostItem. A null or empty value matches
		/// no literal and also gives None.
		/// </summary>
		internal static IconIndex ParseIconIndex(string value)
		{
			if (value=="IPM.Appointment")
			{
				return IconIndex.AppointmentItem;
			}
			else if (value=="IPM.Appointment.00000043")
			{
				return IconIndex.AppointmentMeet;
			}
			else if (value=="IPM.Appointment.00000120")
			{
				return IconIndex.AppointmentMeetCancel;
			}
			else if (value=="IPM.Appointment.00000118")
			{
				return IconIndex.AppointmentMeetInfo;
			}
			else if (value=="IPM.Appointment.00000119")
			{
				return IconIndex.AppointmentMeetMaybe;
			}
			else if (value=="IPM.Appointment.00000122")
			{
				return IconIndex.AppointmentMeetNo;
			}
			else if (value=="IPM.Appointment.00000002")
			{
				return IconIndex.AppointmentMeetNY;
			}
			else if (value=="IPM.Appointment.00000001")
			{
				return IconIndex.AppointmentMeetRecur;
			}
			else if (value=="IPM.Appointment.00000128")
			{
				return IconIndex.AppointmentMeetYes;
			}
			else if (value=="IPM.Appointment.00000000")
			{
				return IconIndex.AppointmentRecur;
			}
			else if (value=="IPM")
			{
				return IconIndex.Default;
			}
			else if (value=="IPM.Note.00000000")
			{
				return IconIndex.MailEncrypted;
			}
			else if (value=="IPM.Note.00000002")
			{
				return IconIndex.MailEncryptedForwarded;
			}
			else if (value=="IPM.Note.00000001")
			{
				return IconIndex.MailEncryptedRead;
			}
			else if (value=="IPM.Note.00000003")
			{
				// The same literal is tested again for MailUnread further down, but the first
				// matching branch returns, so "IPM.Note.00000003" yields MailEncryptedReplied.
				// Moving branches changes which value a repeated string parses to.
				return IconIndex.MailEncryptedReplied;
			}
			else if (value=="IPM.Note.00000006")
			{

                return IconIndex.MailForwarded;
			}
			else if (value=="IPM.Note.00000015")
			{

                return IconIndex.MailIrm;
			}
			else if (value=="IPM.Note.00000013")
			{

                return IconIndex.MailIrmForwarded;
			}
			else if (value=="IPM.Note.00000010")
			{

                return IconIndex.MailIrmReplied;
			}
			else if (value=="IPM.Note.00000004")
			{

                return IconIndex.MailRead;
			}
			else if (value=="IPM.Note.00000005")
			{

                return IconIndex.MailReplied;
			}
			else if (value=="IPM.Note.00000009")
			{

                return IconIndex.MailSmimeSigned;
			}
			else if (value=="IPM.Note.00000007")
			{

                return IconIndex.MailSmimeSignedForwarded;
			}
			else if (value=="IPM.Note.00000012")
			{

                return IconIndex.MailSmimeSignedRead;
			}
			else if (value=="IPM.Note.00000011")
			{

                return IconIndex.MailSmimeSignedReplied;
			}
			else if (value=="IPM.Note.00000003")
			{
				return IconIndex.MailUnread;
			}
			else if (value=="Outlook.13.0.0004.00000000")
			{
				return IconIndex.OutlookDefaultForContacts;
			}
			else if (value=="IPM.Post")
			{
				return IconIndex.PostItem;
			}
			else if (value=="IPM.Note.22")
			{
				// These four literals must match the exact SMS strings written by
				// IconIndexToString, or SMS values fail the round trip and come back as None.
				return IconIndex.SmsDelivered;
			}
			else if (value=="IPM.Note.23")
			{
				return IconIndex.SmsRoutedToDeliveryPoint;
			}
			else if (value=="IPM.Note.20")
			{
				return IconIndex.SmsRoutedToExternalMessagingSystem;
			}
			else if (value=="IPM.Note.18")
			{
				return IconIndex.SmsSubmitted;
			}
			else if (value=="IPM.Task.00000000")
			{
				return IconIndex.TaskDelegated;
			}
			else if (value=="IPM.Task")
			{
				return IconIndex.TaskItem;
			}
			else if (value=="IPM.Task.00000001")
			{
				return IconIndex.TaskOwned;
			}
			else if (value=="IPM.Task.00000003")
			{
				return IconIndex.TaskRecur;
			}
			

			// Reached for null, empty, unknown or differently cased input, and for "none" from
			// IconIndexToString.
			return IconIndex.None;
		}


		/// <summary>
		/// Returns the lowercase folder name for each listed member, and "none" for any other
		/// value, including StandardFolder.None. Most strings are the member name in lowercase, but
		/// some are not: MailboxRoot gives "msgfolderroot" and ArchiveMessageFolderRoot gives
		/// "archivemsgfolderroot".
		/// </summary>
		internal static string StandardFolderToString(StandardFolder value)
		{
			if (value==StandardFolder.Calendar)
			{
				return "calendar";
			}
			else if (value==StandardFolder.Contacts)
			{
				return "contacts";
			}
			else if (value==StandardFolder.DeletedItems)
			{
				return "deleteditems";
			}
			else if (value==StandardFolder.Drafts)
			{
				return "drafts";
			}
			else if (value==StandardFolder.Inbox)
			{
				return "inbox";
			}
			else if (value==StandardFolder.Journal)
			{
				return "journal";
			}
			else if (value==StandardFolder.JunkEmail)
			{
				return "junkemail";
			}
			else if (value==StandardFolder.MailboxRoot)
			{
				// The string differs from the member name, so generating it from the member name
				// would give "mailboxroot" and break the round trip with ParseStandardFolder.
				return "msgfolderroot";
			}
			else if (value==StandardFolder.Notes)
			{
				return "notes";
			}
			else if (value==StandardFolder.Outbox)
			{
				return "outbox";
			}
			else if (value==StandardFolder.PublicFoldersRoot)
			{
				return "publicfoldersroot";
			}
			else if (value==StandardFolder.Root)
			{
				return "root";
			}
			else if (value==StandardFolder.SearchFolders)
			{
				return "searchfolders";
			}
			else if (value==StandardFolder.SentItems)
			{
				return "sentitems";
			}
			else if (value==StandardFolder.Tasks)
			{
				return "tasks";
			}
			else if (value==StandardFolder.VoiceMail)
			{
				return "voicemail";
			}
			else if (value==StandardFolder.ArchiveDeletedItems)
			{
				return "archivedeleteditems";
			}
			else if (value==StandardFolder.ArchiveMessageFolderRoot)
			{
				// Uses the same "msgfolderroot" form as MailboxRoot, with an "archive" prefix.
				return "archivemsgfolderroot";
			}
			else if (value==StandardFolder.ArchiveRecoverableItemsDeletions)
			{
				return "archiverecoverableitemsdeletions";
			}
			else if (value==StandardFolder.ArchiveRecoverableItemsPurges)
			{
				return "archiverecoverableitemspurges";
			}
			else if (value==StandardFolder.ArchiveRecoverableItemsRoot)
			{
				return "archiverecoverableitemsroot";
			}
			else if (value==StandardFolder.ArchiveRecoverableItemsVersions)
			{
				return "archiverecoverableitemsversions";
			}
			else if (value==StandardFolder.ArchiveRoot)
			{
				return "archiveroot";
			}
			else if (value==StandardFolder.RecoverableItemsDeletions)
			{
				return "recoverableitemsdeletions";
			}
			else if (value==StandardFolder.RecoverableItemsPurges)
			{
				return "recoverableitemspurges";
			}
			else if (value==StandardFolder.RecoverableItemsRoot)
			{
				return "recoverableitemsroot";
			}
			else if (value==StandardFolder.RecoverableItemsVersions)
			{
				return "recoverableitemsversions";
			}
			else if (value==StandardFolder.SyncIssues)
			{
				return "syncissues";
			}
			else if (value==StandardFolder.Conflicts)
			{
				return "conflicts";
			}
			else if (value==StandardFolder.LocalFailures)
			{
				return "localfailures";
			}
			else if (value==StandardFolder.ServerFailures)
			{
				return "serverfailures";
			}
			else if (value==StandardFolder.RecipientCache)
			{
				return "recipientcache";
			}
			else if (value==StandardFolder.QuickContacts)
			{
				return "quickcontacts";
			}
			else if (value==StandardFolder.ConversationHistory)
			{
				return "conversationhistory";
			}
			else if (value==StandardFolder.AdminAuditLogs)
			{
				return "adminauditlogs";
			}
			else if (value==StandardFolder.ToDoSearch)
			{
				return "todosearch";
			}
			else if (value==StandardFolder.MyContacts)
			{
				return "mycontacts";
			}
			else if (value==StandardFolder.Directory)
			{
				return "directory";
			}
			else if (value==StandardFolder.IMContactList)
			{
				return "imcontactlist";
			}
			else if (value==StandardFolder.PeopleConnect)
			{
				return "peopleconnect";
			}
			

			// ParseStandardFolder has no "none" branch, so this fallback string comes back as
			// StandardFolder.None.
			return "none";
		}


		/// <summary>
		/// Accepts only the exact lowercase strings produced by StandardFolderToString. The match
		/// is case-sensitive, so "Inbox" or "INBOX" gives StandardFolder.None, and so do null and
		/// empty input.
		/// </summary>
		internal static StandardFolder ParseStandardFolder(string value)
		{
			if (value=="calendar")
			{
				return StandardFolder.Calendar;
			}
			else if (value=="contacts")
			{
				return StandardFolder.Contacts;
			}
			else if (value=="deleteditems")
			{
				return StandardFolder.DeletedItems;
			}
			else if (value=="drafts")
			{
				return StandardFolder.Drafts;
			}
			else if (value=="inbox")
			{
				return StandardFolder.Inbox;
			}
			else if (value=="journal")
			{
				return StandardFolder.Journal;
			}
			else if (value=="junkemail")
			{
				return StandardFolder.JunkEmail;
			}
			else if (value=="msgfolderroot")
			{
				// Matches the renamed form only, so "mailboxroot" is not accepted and gives None.
				return StandardFolder.MailboxRoot;
			}
			else if (value=="notes")
			{
				return StandardFolder.Notes;
			}
			else if (value=="outbox")
			{
				return StandardFolder.Outbox;
			}
			else if (value=="publicfoldersroot")
			{
				return StandardFolder.PublicFoldersRoot;
			}
			else if (value=="root")
			{
				return StandardFolder.Root;
			}
			else if (value=="searchfolders")
			{
				return StandardFolder.SearchFolders;
			}
			else if (value=="sentitems")
			{
				return StandardFolder.SentItems;
			}
			else if (value=="tasks")
			{
				return StandardFolder.Tasks;
			}
			else if (value=="voicemail")
			{
				return StandardFolder.VoiceMail;
			}
			else if (value=="archivedeleteditems")
			{
				return StandardFolder.ArchiveDeletedItems;
			}
			else if (value=="archivemsgfolderroot")
			{
				return StandardFolder.ArchiveMessageFolderRoot;
			}
			else if (value=="archiverecoverableitemsdeletions")
			{
				return StandardFolder.ArchiveRecoverableItemsDeletions;
			}
			else if (value=="archiverecoverableitemspurges")
			{
				return StandardFolder.ArchiveRecoverableItemsPurges;
			}
			else if (value=="archiverecoverableitemsroot")
			{
				return StandardFolder.ArchiveRecoverableItemsRoot;
			}
			else if (value=="archiverecoverableitemsversions")
			{
				return StandardFolder.ArchiveRecoverableItemsVersions;
			}
			else if (value=="archiveroot")
			{
				return StandardFolder.ArchiveRoot;
			}
			else if (value=="recoverableitemsdeletions")
			{
				return StandardFolder.RecoverableItemsDeletions;
			}
			else if (value=="recoverableitemspurges")
			{
				return StandardFolder.RecoverableItemsPurges;
			}
			else if (value=="recoverableitemsroot")
			{
				return StandardFolder.RecoverableItemsRoot;
			}
			else if (value=="recoverableitemsversions")
			{
				return StandardFolder.RecoverableItemsVersions;
			}
			else if (value=="syncissues")
			{
				return StandardFolder.SyncIssues;
			}
			else if (value=="conflicts")
			{
				return StandardFolder.Conflicts;
			}
			else if (value=="localfailures")
			{
				return StandardFolder.LocalFailures;
			}
			else if (value=="serverfailures")
			{
				return StandardFolder.ServerFailures;
			}
			else if (value=="recipientcache")
			{
				return StandardFolder.RecipientCache;
			}
			else if (value=="quickcontacts")
			{
				return StandardFolder.QuickContacts;
			}
			else if (value=="conversationhistory")
			{
				return StandardFolder.ConversationHistory;
			}
			else if (value=="adminauditlogs")
			{
				return StandardFolder.AdminAuditLogs;
			}
			else if (value=="todosearch")
			{
				return StandardFolder.ToDoSearch;
			}
			else if (value=="mycontacts")
			{
				return StandardFolder.MyContacts;
			}
			else if (value=="directory")
			{
				return StandardFolder.Directory;
			}
			else if (value=="imcontactlist")
			{
				return StandardFolder.IMContactList;
			}
			else if (value=="peopleconnect")
			{
				return StandardFolder.PeopleConnect;
			}
			

			// The only result for any string not listed above, including the "none" written by
			// StandardFolderToString for unlisted values.
			return StandardFolder.None;
		}


		/// <summary>
		/// Matches six strings written exactly like their member names; the test is case-sensitive,
		/// so "move" does not match Move. There is no None-style result: every other input,
		/// including null, empty, misspellings and the literal "SetReadState", gives SetReadState.
		/// A caller therefore cannot tell an unknown string from a real SetReadState by the return
		/// value alone.
		/// </summary>
		internal static  ConversationActionType ParseConversationActionType(string value)
		{
			if (value=="AlwaysCategorize")
			{
				return ConversationActionType.AlwaysCategorize;
			}
			else if (value=="AlwaysDelete")
			{
				return ConversationActionType.AlwaysDelete;
			}
			else if (value=="AlwaysMove")
			{
				return ConversationActionType.AlwaysMove;
			}
			else if (value=="Delete")
			{
				return ConversationActionType.Delete;
			}
			else if (value=="Move")
			{
				return ConversationActionType.Move;
			}
			else if (value=="Copy")
			{
				return ConversationActionType.Copy;
			}
			

			// SetReadState has no branch of its own and is reached only through this fallback, so
			// a new action type added above must be tested before this line, or it too parses as
			// SetReadState.
			return ConversationActionType.SetReadState;
		}
	}
}
