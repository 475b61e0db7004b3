/*
 * Translates between the library's enum values and the string values reached through Enums, in
 * both directions for icon indexes and standard folders, and from text only for conversation
 * actions. Each Serialize overload is a switch from an enum member to its string and falls back to
 * Enums.Unknown. Each Parse method is an if/else chain that compares the text against the same
 * strings and falls back to a default member. The methods share no state and need no call order,
 * but each Serialize/Parse pair must be edited together, or a value will not round-trip. Many
 * member names differ from their string names, so one side cannot be derived from the other by
 * name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Security;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds no fields; every member is static and works only on its argument.
    /// </summary>
    internal class EnumSerializer
    {     
        /// <summary>
        /// Maps an IconIndex member to its string through a switch with one case per listed member,
        /// returning the matching Enums.IconIndex value. Example: IconIndex.MailUnread returns
        /// Enums.IconIndex.MailUnRead. ParseIconIndex is the inverse, so a case added here needs a
        /// matching branch there.
        /// </summary>
        internal static string Serialize(IconIndex value)
        {
            // Cases match on enum value. A value with no case, such as IconIndex.None or an
            // integer cast to IconIndex outside the listed members, leaves the switch without
            // throwing.
            switch(value)
            {
                // Member and string names do not follow one pattern (AppointmentItem maps to
                // ItemAppointment), so each pair must be read from this table rather than built
                // from the member name.
                case IconIndex.AppointmentItem:
                    return Enums.IconIndex.ItemAppointment;
                case IconIndex.AppointmentMeet:
                    return Enums.IconIndex.Meet;
                case IconIndex.AppointmentMeetCancel:
                    return Enums.IconIndex.MeetCancel;
                case IconIndex.AppointmentMeetInfo:
                    return Enums.IconIndex.MeetInfo;
                case IconIndex.AppointmentMeetMaybe:
                    return Enums.IconIndex.MeetMaybe;
                case IconIndex.AppointmentMeetNo:
                    return Enums.IconIndex.MeetNo;
                case IconIndex.AppointmentMeetNY:
                    return Enums.IconIndex.MeetNY;
                case IconIndex.AppointmentMeetRecur:
                    return Enums.IconIndex.MeetRecur;
                case IconIndex.AppointmentMeetYes:
                    return Enums.IconIndex.MeetYes;
                // AppointmentRecur maps to ApptRecur, while AppointmentMeetRecur maps to
                // MeetRecur; the two are separate members with separate strings.
                case IconIndex.AppointmentRecur:
                    return Enums.IconIndex.ApptRecur;
                case IconIndex.Default:
                    return Enums.IconIndex.Default;
                // Spelling varies across the mail pairs: MailEncrypted maps to MailEncrypt, yet
                // MailEncryptedForwarded keeps the same name on both sides. ParseIconIndex must
                // use the exact same string for each member, or the round trip fails.
                case IconIndex.MailEncrypted:
                    return Enums.IconIndex.MailEncrypt;
                case IconIndex.MailEncryptedForwarded:
                    return Enums.IconIndex.MailEncryptedForwarded;
                case IconIndex.MailEncryptedRead:
                    return Enums.IconIndex.MailEncryptedRead;
                case IconIndex.MailEncryptedReplied:
                    return Enums.IconIndex.MailEncryptedReply;
                case IconIndex.MailForwarded:
                    return Enums.IconIndex.MailForwarded;
                case IconIndex.MailIrm:
                    return Enums.IconIndex.MailIrm;
                case IconIndex.MailIrmForwarded:
                    return Enums.IconIndex.MailIrmForwarded;
                case IconIndex.MailIrmReplied:
                    return Enums.IconIndex.MailIrmReply;
                case IconIndex.MailRead:
                    return Enums.IconIndex.MailRead;
                case IconIndex.MailReplied:
                    return Enums.IconIndex.MailReply;
                case IconIndex.MailSmimeSigned:
                    return Enums.IconIndex.MailSmimeSigned;
                case IconIndex.MailSmimeSignedForwarded:
                    return Enums.IconIndex.MailSmimeSignedFwd;
                case IconIndex.MailSmimeSignedRead:
                    return Enums.IconIndex.MailSmimeSignedRead;
                case IconIndex.MailSmimeSignedReplied:
                    return Enums.IconIndex.MailSmimeSignedReply;
                case IconIndex.MailUnread:
                    return Enums.IconIndex.MailUnRead;
                // OutlookDefaultForContacts maps to CTsOLDefault and PostItem to Post; these names
                // share little, so this table is the only place the pairing is recorded.
                case IconIndex.OutlookDefaultForContacts:
                    return Enums.IconIndex.CTsOLDefault;
                case IconIndex.PostItem:
                    return Enums.IconIndex.Post;
                case IconIndex.SmsDelivered:
                    return Enums.IconIndex.SMSDelivered;
                // The SMS routing pairs are renamed: SmsRoutedToDeliveryPoint maps to
                // SMSRoutedSimulation and SmsRoutedToExternalMessagingSystem maps to
                // SMSRoutedExternal.
                case IconIndex.SmsRoutedToDeliveryPoint:
                    return Enums.IconIndex.SMSRoutedSimulation;
                case IconIndex.SmsRoutedToExternalMessagingSystem:
                    return Enums.IconIndex.SMSRoutedExternal;
                case IconIndex.SmsSubmitted:
                    return Enums.IconIndex.SMSSubmitted;
                // The task pairs drop or reorder words: TaskDelegated maps to Delegate, TaskItem
                // to ItemTask and TaskOwned to Owned, while TaskRecur keeps its name.
                case IconIndex.TaskDelegated:
                    return Enums.IconIndex.Delegate;
                case IconIndex.TaskItem:
                    return Enums.IconIndex.ItemTask;
                case IconIndex.TaskOwned:
                    return Enums.IconIndex.Owned;
                case IconIndex.TaskRecur:
                    return Enums.IconIndex.TaskRecur;
            }
            
            // Fallback for any value without a case: callers get Enums.Unknown instead of an
            // exception, so an unmapped member is written out as that text. Passing it back to
            // ParseIconIndex yields IconIndex.None unless Enums.Unknown equals one of the strings
            // compared there.
            return Enums.Unknown;
        }

        /// <summary>
        /// Inverse of Serialize(IconIndex). Tests text against each Enums.IconIndex value in turn
        /// and returns the member of the first match. String == compares ordinally and
        /// case-sensitively, so text that differs only in letter case, or has surrounding
        /// whitespace, matches nothing. Example: ParseIconIndex(Enums.IconIndex.Owned) skips the
        /// earlier branches and returns IconIndex.TaskOwned.
        /// </summary>
        internal static IconIndex ParseIconIndex(string text)
        {
            // Each branch returns at once, so the chain is first-match-wins. Order matters only if
            // two strings hold the same text; then the earlier branch wins and the later member
            // can never be returned.
            if(text == Enums.IconIndex.ItemAppointment)
            {
                return IconIndex.AppointmentItem;
            }
            else if(text == Enums.IconIndex.Meet)
            {
                return IconIndex.AppointmentMeet;
            }
            else if(text == Enums.IconIndex.MeetCancel)
            {
                return IconIndex.AppointmentMeetCancel;
            }
            else if(text == Enums.IconIndex.MeetInfo)
            {
                return IconIndex.AppointmentMeetInfo;
            }
            else if(text == Enums.IconIndex.MeetMaybe)
            {
                return IconIndex.AppointmentMeetMaybe;
            }
            else if(text == Enums.IconIndex.MeetNo)
            {
                return IconIndex.AppointmentMeetNo;
            }
            else if(text == Enums.IconIndex.MeetNY)
            {
                return IconIndex.AppointmentMeetNY;
            }
            else if(text == Enums.IconIndex.MeetRecur)
            {
                return IconIndex.AppointmentMeetRecur;
            }
            else if(text == Enums.IconIndex.MeetYes)
            {
                return IconIndex.AppointmentMeetYes;
            }
            else if(text == Enums.IconIndex.ApptRecur)
            {
                return IconIndex.AppointmentRecur;
            }
            else if(text == Enums.IconIndex.Default)
            {
                return IconIndex.Default;
            }
            else if(text == Enums.IconIndex.MailEncrypt)
            {
                return IconIndex.MailEncrypted;
            }
            else if(text == Enums.IconIndex.MailEncryptedForwarded)
            {
                return IconIndex.MailEncryptedForwarded;
            }
            else if(text == Enums.IconIndex.MailEncryptedRead)
            {
                return IconIndex.MailEncryptedRead;
            }
            else if(text == Enums.IconIndex.MailEncryptedReply)
            {
                return IconIndex.MailEncryptedReplied;
            }
            else if(text == Enums.IconIndex.MailForwarded)
            {
                return IconIndex.MailForwarded;
            }
            else if(text == Enums.IconIndex.MailIrm)
            {
                return IconIndex.MailIrm;
            }
            else if(text == Enums.IconIndex.MailIrmForwarded)
            {
                return IconIndex.MailIrmForwarded;
            }
            else if(text == Enums.IconIndex.MailIrmReply)
            {
                return IconIndex.MailIrmReplied;
            }
            else if(text == Enums.IconIndex.MailRead)
            {
                return IconIndex.MailRead;
            }
            else if(text == Enums.IconIndex.MailReply)
            {
                return IconIndex.MailReplied;
            }
            else if(text == Enums.IconIndex.MailSmimeSigned)
            {
                return IconIndex.MailSmimeSigned;
            }
            else if(text == Enums.IconIndex.MailSmimeSignedFwd)
            {
                return IconIndex.MailSmimeSignedForwarded;
            }
            else if(text == Enums.IconIndex.MailSmimeSignedRead)
            {
                return IconIndex.MailSmimeSignedRead;
            }
            else if(text == Enums.IconIndex.MailSmimeSignedReply)
            {
                return IconIndex.MailSmimeSignedReplied;
            }
            else if(text == Enums.IconIndex.MailUnRead)
            {
                return IconIndex.MailUnread;
            }
            else if(text == Enums.IconIndex.CTsOLDefault)
            {
                return IconIndex.OutlookDefaultForContacts;
            }
            else if(text == Enums.IconIndex.Post)
            {
                return IconIndex.PostItem;
            }
            else if(text == Enums.IconIndex.SMSDelivered)
            {
                return IconIndex.SmsDelivered;
            }
            else if(text == Enums.IconIndex.SMSRoutedSimulation)
            {
                return IconIndex.SmsRoutedToDeliveryPoint;
            }
            else if(text == Enums.IconIndex.SMSRoutedExternal)
            {
                return IconIndex.SmsRoutedToExternalMessagingSystem;
            }
            else if(text == Enums.IconIndex.SMSSubmitted)
            {
                return IconIndex.SmsSubmitted;
            }
            else if(text == Enums.IconIndex.Delegate)
            {
                return IconIndex.TaskDelegated;
            }
            else if(text == Enums.IconIndex.ItemTask)
            {
                return IconIndex.TaskItem;
            }
            else if(text == Enums.IconIndex.Owned)
            {
                return IconIndex.TaskOwned;
            }
            else if(text == Enums.IconIndex.TaskRecur)
            {
                return IconIndex.TaskRecur;
            }

            // Text that matched no branch gives IconIndex.None instead of an error. Callers must
            // check for None to tell an unrecognised value from a recognised one.
            return IconIndex.None;
        }

        /// <summary>
        /// Maps a StandardFolder member to its Enums.StandardFolder string with the same
        /// switch-and-fallback pattern as Serialize(IconIndex). Example: StandardFolder.JunkEmail
        /// returns Enums.StandardFolder.JunkEMail, whose name is capitalised differently from the
        /// member. ParseStandardFolder must list the same pairs for a round trip.
        /// </summary>
        internal static string Serialize(StandardFolder value)
        {
            // Cases match on enum value. A member or cast integer with no case here leaves the
            // switch and reaches the fallback below.
            switch(value)
            {
                case StandardFolder.Calendar:
                    return Enums.StandardFolder.Calendar;
                case StandardFolder.Contacts:
                    return Enums.StandardFolder.Contacts;
                case StandardFolder.DeletedItems:
                    return Enums.StandardFolder.DeletedItems;
                case StandardFolder.Drafts:
                    return Enums.StandardFolder.Drafts;
                case StandardFolder.Inbox:
                    return Enums.StandardFolder.Inbox;
                case StandardFolder.Journal:
                    return Enums.StandardFolder.Journal;
                case StandardFolder.JunkEmail:
                    return Enums.StandardFolder.JunkEMail;
                // MailboxRoot maps to MsgFolderRoot, while Root below maps to its own Root string.
                // These are distinct members and must not be swapped.
                case StandardFolder.MailboxRoot:
                    return Enums.StandardFolder.MsgFolderRoot;
                case StandardFolder.Notes:
                    return Enums.StandardFolder.Notes;
                case StandardFolder.Outbox:
                    return Enums.StandardFolder.Outbox;
                case StandardFolder.PublicFoldersRoot:
                    return Enums.StandardFolder.PublicFoldersRoot;
                case StandardFolder.Root:
                    return Enums.StandardFolder.Root;
                case StandardFolder.SearchFolders:
                    return Enums.StandardFolder.SearchFolders;
                case StandardFolder.SentItems:
                    return Enums.StandardFolder.SentItems;
                case StandardFolder.Tasks:
                    return Enums.StandardFolder.Tasks;
                case StandardFolder.VoiceMail:
                    return Enums.StandardFolder.VoiceMail;
                case StandardFolder.ArchiveDeletedItems:
                    return Enums.StandardFolder.ArchiveDeletedItems;
                // Among the archive folders, only ArchiveMessageFolderRoot is renamed, to
                // ArchiveMsgFolderRoot; the other archive and recoverable-items members keep
                // matching names.
                case StandardFolder.ArchiveMessageFolderRoot:
                    return Enums.StandardFolder.ArchiveMsgFolderRoot;
                case StandardFolder.ArchiveRecoverableItemsDeletions:
                    return Enums.StandardFolder.ArchiveRecoverableItemsDeletions;
                case StandardFolder.ArchiveRecoverableItemsPurges:
                    return Enums.StandardFolder.ArchiveRecoverableItemsPurges;
                case StandardFolder.ArchiveRecoverableItemsRoot:
                    return Enums.StandardFolder.ArchiveRecoverableItemsRoot;
                case StandardFolder.ArchiveRecoverableItemsVersions:
                    return Enums.StandardFolder.ArchiveRecoverableItemsVersions;
                case StandardFolder.ArchiveRoot:
                    return Enums.StandardFolder.ArchiveRoot;
                case StandardFolder.RecoverableItemsDeletions:
                    return Enums.StandardFolder.RecoverableItemsDeletions;
                case StandardFolder.RecoverableItemsPurges:
                    return Enums.StandardFolder.RecoverableItemsPurges;
                case StandardFolder.RecoverableItemsRoot:
                    return Enums.StandardFolder.RecoverableItemsRoot;
                case StandardFolder.RecoverableItemsVersions:
                    return Enums.StandardFolder.RecoverableItemsVersions;
                case StandardFolder.SyncIssues:
                    return Enums.StandardFolder.SyncIssues;
                case StandardFolder.Conflicts:
                    return Enums.StandardFolder.Conflicts;
                case StandardFolder.LocalFailures:
                    return Enums.StandardFolder.LocalFailures;
                case StandardFolder.ServerFailures:
                    return Enums.StandardFolder.ServerFailures;
                case StandardFolder.RecipientCache:
                    return Enums.StandardFolder.RecipientCache;
                case StandardFolder.QuickContacts:
                    return Enums.StandardFolder.QuickContacts;
                case StandardFolder.ConversationHistory:
                    return Enums.StandardFolder.ConversationHistory;
                case StandardFolder.AdminAuditLogs:
                    return Enums.StandardFolder.AdminAuditLogs;
                case StandardFolder.ToDoSearch:
                    return Enums.StandardFolder.ToDoSearch;
                case StandardFolder.MyContacts:
                    return Enums.StandardFolder.MyContacts;
                case StandardFolder.Directory:
                    return Enums.StandardFolder.Directory;
                case StandardFolder.IMContactList:
                    return Enums.StandardFolder.IMContactList;
                case StandardFolder.PeopleConnect:
                    return Enums.StandardFolder.PeopleConnect;
            }
        
            // Any value without a case, including StandardFolder.None, serialises to
            // Enums.Unknown. ParseStandardFolder turns that text back into StandardFolder.None
            // unless it equals one of the folder strings.
            return Enums.Unknown;
        }

        /// <summary>
        /// Inverse of Serialize(StandardFolder). Compares text ordinally and case-sensitively
        /// against each Enums.StandardFolder value in order and returns the first matching member.
        /// Example: the text held in Enums.StandardFolder.MsgFolderRoot returns
        /// StandardFolder.MailboxRoot, while the same word in another letter case falls through to
        /// None.
        /// </summary>
        internal static StandardFolder ParseStandardFolder(string text)
        {
            // Every branch returns at once, so the else keywords do not change the outcome. The
            // chain is still first-match-wins if two strings ever share text.
            if(text == Enums.StandardFolder.Calendar)
            {
                return StandardFolder.Calendar;
            }
            else if(text == Enums.StandardFolder.Contacts)
            {
                return StandardFolder.Contacts;
            }
            else if(text == Enums.StandardFolder.DeletedItems)
            {
                return StandardFolder.DeletedItems;
            }
            else if(text == Enums.StandardFolder.Drafts)
            {
                return StandardFolder.Drafts;
            }
            else if(text == Enums.StandardFolder.Inbox)
            {
                return StandardFolder.Inbox;
            }
            else if(text == Enums.StandardFolder.Journal)
            {
                return StandardFolder.Journal;
            }
            else if(text == Enums.StandardFolder.JunkEMail)
            {
                return StandardFolder.JunkEmail;
            }
            else if(text == Enums.StandardFolder.MsgFolderRoot)
            {
                return StandardFolder.MailboxRoot;
            }
            else if(text == Enums.StandardFolder.Notes)
            {
                return StandardFolder.Notes;
            }
            else if(text == Enums.StandardFolder.Outbox)
            {
                return StandardFolder.Outbox;
            }
            else if(text == Enums.StandardFolder.PublicFoldersRoot)
            {
                return StandardFolder.PublicFoldersRoot;
            }
			else if(text == Enums.StandardFolder.Root)
            {
                return StandardFolder.Root;
            }
            else if(text == Enums.StandardFolder.SearchFolders)
            {
                return StandardFolder.SearchFolders;
            }
            else if(text == Enums.StandardFolder.SentItems)
            {
                return StandardFolder.SentItems;
            }
			else if(text == Enums.StandardFolder.Tasks)
            {
                return StandardFolder.Tasks;
            }
            else if(text == Enums.StandardFolder.VoiceMail)
            {
                return StandardFolder.VoiceMail;
            }
            else if(text == Enums.StandardFolder.ArchiveDeletedItems)
            {
                return StandardFolder.ArchiveDeletedItems;
            }
            else if(text == Enums.StandardFolder.ArchiveMsgFolderRoot)
            {
                return StandardFolder.ArchiveMessageFolderRoot;
            }
            else if(text == Enums.StandardFolder.ArchiveRecoverableItemsDeletions)
            {
                return StandardFolder.ArchiveRecoverableItemsDeletions;
            }
			else if(text == Enums.StandardFolder.ArchiveRecoverableItemsPurges)
            {
                return StandardFolder.ArchiveRecoverableItemsPurges;
            }
            else if(text == Enums.StandardFolder.ArchiveRecoverableItemsRoot)
            {
                return StandardFolder.ArchiveRecoverableItemsRoot;
            }
            else if(text == Enums.StandardFolder.ArchiveRecoverableItemsVersions)
            {
                return StandardFolder.ArchiveRecoverableItemsVersions;
            }
			else if(text == Enums.StandardFolder.ArchiveRoot)
            {
                return StandardFolder.ArchiveRoot;
            }
            else if(text == Enums.StandardFolder.RecoverableItemsDeletions)
            {
                return StandardFolder.RecoverableItemsDeletions;
            }
            else if(text == Enums.StandardFolder.RecoverableItemsPurges)
            {
                return StandardFolder.RecoverableItemsPurges;
            }
			else if(text == Enums.StandardFolder.RecoverableItemsRoot)
            {
                return StandardFolder.RecoverableItemsRoot;
            }
            else if(text == Enums.StandardFolder.RecoverableItemsVersions)
            {
                return StandardFolder.RecoverableItemsVersions;
            }
			else if(text == Enums.StandardFolder.SyncIssues)
            {
                return StandardFolder.SyncIssues;
            }
            else if(text == Enums.StandardFolder.Conflicts)
            {
                return StandardFolder.Conflicts;
            }
            else if(text == Enums.StandardFolder.LocalFailures)
            {
                return StandardFolder.LocalFailures;
            }
			else if(text == Enums.StandardFolder.ServerFailures)
            {
                return StandardFolder.ServerFailures;
            }
            else if(text == Enums.StandardFolder.RecipientCache)
            {
                return StandardFolder.RecipientCache;
            }
            else if(text == Enums.StandardFolder.QuickContacts)
            {
                return StandardFolder.QuickContacts;
            }
			else if(text == Enums.StandardFolder.ConversationHistory)
            {
                return StandardFolder.ConversationHistory;
            }
            else if(text == Enums.StandardFolder.AdminAuditLogs)
            {
                return StandardFolder.AdminAuditLogs;
            }
            else if(text == Enums.StandardFolder.ToDoSearch)
            {
                return StandardFolder.ToDoSearch;
            }
			else if(text == Enums.StandardFolder.MyContacts)
            {
                return StandardFolder.MyContacts;
            }
            else if(text == Enums.StandardFolder.Directory)
            {
                return StandardFolder.Directory;
            }
            else if(text == Enums.StandardFolder.IMContactList)
            {
                return StandardFolder.IMContactList;
            }
			else if(text == Enums.StandardFolder.PeopleConnect)
            {
                return StandardFolder.PeopleConnect;
            }

            // No match yields StandardFolder.None rather than an exception. An unrecognised folder
            // name therefore looks the same to the caller as an explicit None.
            return StandardFolder.None;
        }

        /// <summary>
        /// Converts text to a ConversationActionType by comparing it ordinally with six
        /// Enums.ConversationActionType values in order. Unlike the other parsers, it has no None
        /// result: any other text becomes SetReadState. Example: the
        /// Enums.ConversationActionType.Copy text returns Copy, while a misspelt action name, or
        /// the right name in another letter case, returns SetReadState.
        /// </summary>
        internal static ConversationActionType ParseConversationAction(string text)
        {
            // The Always* actions are compared before Delete and Move. Each comparison is
            // whole-string equality, so this order affects the result only if two strings hold the
            // same text.
            if(text == Enums.ConversationActionType.AlwaysCategorize)
            {
                return ConversationActionType.AlwaysCategorize;
            }
            else if(text == Enums.ConversationActionType.AlwaysDelete)
            {
                return ConversationActionType.AlwaysDelete;
            }
            else if(text == Enums.ConversationActionType.AlwaysMove)
            {
                return ConversationActionType.AlwaysMove;
            }
            else if(text == Enums.ConversationActionType.Delete)
            {
                return ConversationActionType.Delete;
            }
            else if(text == Enums.ConversationActionType.Move)
            {
                return ConversationActionType.Move;
            }
            else if(text == Enums.ConversationActionType.Copy)
            {
                return ConversationActionType.Copy;
            }

            // SetReadState has no branch of its own: its text, and every text that matches none of
            // the branches above, ends here. A new action type needs its own branch above, or its
            // text will be read silently as SetReadState.
            return ConversationActionType.SetReadState;
        }
    }
}
