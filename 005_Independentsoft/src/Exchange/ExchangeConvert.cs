/*
 * Translates between the library's enum members and the literal text tokens that stand for them,
 * in both directions, using chains of ordinal, case-sensitive equality tests. Each parser walks
 * its chain from top to bottom and returns the first match. Anything unmatched, including null or
 * the empty string, drops through to a fixed fallback member at the end. The ToString overloads
 * share one name and are picked by the compile-time enum type of the argument, each ending with
 * its own fallback text. Where a pair of methods covers the same enum, the text written for a
 * listed member is read back as that same member.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Stateless helper: every member is static and reads nothing but its argument, so calls can be
	/// made in any order.
	/// </summary>
	internal class ExchangeConvert
	{
        /// <summary>
        /// Produces the event-name text for an event type. The text is not always the member name:
        /// Modified, Moved and NewMail gain an Event suffix, so Moved gives "MovedEvent".
        /// </summary>
        internal static string ToString(EventType eventType)
        {
            if (eventType == EventType.CopiedEvent)
            {
                return "CopiedEvent";
            }
            else if (eventType == EventType.CreatedEvent)
            {
                return "CreatedEvent";
            }
            else if (eventType == EventType.DeletedEvent)
            {
                return "DeletedEvent";
            }
            else if (eventType == EventType.Modified)
            {
                return "ModifiedEvent";
            }
            else if (eventType == EventType.Moved)
            {
                return "MovedEvent";
            }
            else if (eventType == EventType.NewMail)
            {
                return "NewMailEvent";
            }

            // Any member not tested above lands here and is written as "FreeBusyChangedEvent". A
            // new event type therefore needs its own branch before this line, or it will be
            // reported under this name.
            return "FreeBusyChangedEvent";
        }

        /// <summary>
        /// Parses meeting request type text by exact match. "fullupdate", or " FullUpdate" with a
        /// leading space, does not match, because == on strings is ordinal and case-sensitive.
        /// </summary>
        internal static MeetingRequestType ToMeetingRequestType(string type)
        {
            if( type == "FullUpdate")
            {
                return MeetingRequestType.FullUpdate;
            }
            else if ( type == "InformationalUpdate")
            {
                return MeetingRequestType.InformationalUpdate;
            }
            else if (type == "NewMeetingRequest")
            {
                return MeetingRequestType.NewMeetingRequest;
            }
            else if (type == "Outdated")
            {
                return MeetingRequestType.Outdated;
            }
            else if (type == "PrincipalWantsCopy")
            {
                return MeetingRequestType.PrincipalWantsCopy;
            }
            else if (type == "SilentUpdate")
            {
                return MeetingRequestType.SilentUpdate;
            }

            // Unrecognized, empty or null text yields None rather than throwing, so a caller
            // cannot tell missing text from unknown text by the result.
            return MeetingRequestType.None;
        }

        /// <summary>
        /// Inverse of ToMeetingRequestType for the six listed members, whose text equals their
        /// member names.
        /// </summary>
        internal static string ToString(MeetingRequestType type)
        {
            if (type == MeetingRequestType.FullUpdate)
            {
                return "FullUpdate";
            }
            else if (type == MeetingRequestType.InformationalUpdate)
            {
                return "InformationalUpdate";
            }
            else if (type == MeetingRequestType.NewMeetingRequest)
            {
                return "NewMeetingRequest";
            }
            else if (type == MeetingRequestType.Outdated)
            {
                return "Outdated";
            }
            else if (type == MeetingRequestType.PrincipalWantsCopy)
            {
                return "PrincipalWantsCopy";
            }
            else if (type == MeetingRequestType.SilentUpdate)
            {
                return "SilentUpdate";
            }

            // None, or any other unlisted value, becomes the empty string. Fed back to
            // ToMeetingRequestType, "" matches no branch and returns None, so None survives a
            // write followed by a read.
            return "";
        }

        /// <summary>
        /// Parses response type text with the same exact-match rules. "Unknown" is a real member
        /// here, distinct from the None fallback used for unmatched text.
        /// </summary>
        internal static ResponseType ToResponseType(string responseType)
        {
            if (responseType == "Accept")
            {
                return ResponseType.Accept;
            }
            else if (responseType == "Decline")
            {
                return ResponseType.Decline;
            }
            else if (responseType == "NoResponseReceived")
            {
                return ResponseType.NoResponseReceived;
            }
            else if (responseType == "Organizer")
            {
                return ResponseType.Organizer;
            }
            else if (responseType == "Tentative")
            {
                return ResponseType.Tentative;
            }
            else if (responseType == "Unknown")
            {
                return ResponseType.Unknown;
            }

            // Reached for null, empty or unmatched text; for example, "Accepted" gives None, not
            // Accept.
            return ResponseType.None;
        }

        /// <summary>
        /// Writes the six response-type members, using text identical to their member names.
        /// </summary>
        internal static string ToString(ResponseType responseType)
        {
            if (responseType == ResponseType.Accept)
            {
                return "Accept";
            }
            else if (responseType == ResponseType.Decline)
            {
                return "Decline";
            }
            else if (responseType == ResponseType.NoResponseReceived)
            {
                return "NoResponseReceived";
            }
            else if (responseType == ResponseType.Organizer)
            {
                return "Organizer";
            }
            else if (responseType == ResponseType.Tentative)
            {
                return "Tentative";
            }
            else if (responseType == ResponseType.Unknown)
            {
                return "Unknown";
            }

            // Empty string for None or anything unlisted, which ToResponseType maps back to None.
            return "";
        }

        /// <summary>
        /// Two-way choice in which only the exact text "Summary" selects Summary.
        /// </summary>
        internal static MessageTrackingReportTemplate ToMessageTrackingReportTemplate(string value)
        {
            if (value == "Summary")
            {
                return MessageTrackingReportTemplate.Summary;
            }

            // Every other input, including "RecipientPath", null and typos, yields RecipientPath,
            // so bad input cannot be told apart from a real RecipientPath.
            return MessageTrackingReportTemplate.RecipientPath;
        }

        internal static string ToString(MessageTrackingReportTemplate value)
        {
            if (value == MessageTrackingReportTemplate.Summary)
            {
                return "Summary";
            }

            return "RecipientPath";
        }

        /// <summary>
        /// Parses message tracking event text which, unlike most tokens here, contains spaces and
        /// hyphens, as in "Failed - General" and "Rules-CC". Spacing and case must match exactly.
        /// </summary>
        internal static MessageTrackingEventDescription ToMessageTrackingEventDescription(string value)
        {
            if (value == "DelayedAfterTransferToPartnerOrg")
            {
                return MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg;
            }
            else if (value == "Delivered")
            {
                return MessageTrackingEventDescription.Delivered;
            }
            else if (value == "Expanded")
            {
                return MessageTrackingEventDescription.Expanded;
            }
            else if (value == "Failed - General")
            {
                return MessageTrackingEventDescription.FailedGeneral;
            }
            else if (value == "Failed Moderation")
            {
                return MessageTrackingEventDescription.FailedModeration;
            }
            else if (value == "Failed Transport Rules")
            {
                return MessageTrackingEventDescription.FailedTransportRules;
            }
            else if (value == "Forwarded")
            {
                return MessageTrackingEventDescription.Forwarded;
            }
            else if (value == "Message Defer")
            {
                return MessageTrackingEventDescription.MessageDefer;
            }
            else if (value == "Moved to Folder by Inbox Rule")
            {
                return MessageTrackingEventDescription.MovedToFolderByInboxRule;
            }
            else if (value == "Not Read")
            {
                return MessageTrackingEventDescription.NotRead;
            }
            else if (value == "Pending")
            {
                return MessageTrackingEventDescription.Pending;
            }
            else if (value == "Pending Moderation")
            {
                return MessageTrackingEventDescription.PendingModeration;
            }
            else if (value == "Queue Retry")
            {
                return MessageTrackingEventDescription.QueueRetry;
            }
            else if (value == "Queue Retry No Retry Time")
            {
                return MessageTrackingEventDescription.QueueRetryNoRetryTime;
            }
            else if (value == "Read")
            {
                return MessageTrackingEventDescription.Read;
            }
            else if (value == "Resolved")
            {
                return MessageTrackingEventDescription.Resolved;
            }
            else if (value == "Rules-CC")
            {
                return MessageTrackingEventDescription.RulesCc;
            }
            else if (value == "SMTP Receive")
            {
                return MessageTrackingEventDescription.SmtpReceive;
            }
            else if (value == "SMTP Send")
            {
                return MessageTrackingEventDescription.SmtpSend;
            }
            else if (value == "SMTP Send Cross Forest")
            {
                return MessageTrackingEventDescription.SmtpSendCrossForest;
            }
            else if (value == "SMTP Send Cross Site")
            {
                return MessageTrackingEventDescription.SmtpSendCrossSite;
            }
            else if (value == "Submitted")
            {
                return MessageTrackingEventDescription.Submitted;
            }
            else if (value == "Transferred to Foreign Org")
            {
                return MessageTrackingEventDescription.TransferredToForeignOrg;
            }
            else if (value == "Transferred to Legacy Exchange Server")
            {
                return MessageTrackingEventDescription.TransferredToLegacyExchangeServer;
            }
            
            // No branch tests for "Transferred to Partner Org". That text, like any unmatched,
            // empty or null input, falls through to this member, so an unknown event cannot be
            // told apart from a transfer to a partner org.
            return MessageTrackingEventDescription.TransferredToPartnerOrg;
        }

        /// <summary>
        /// Each branch writes exactly the text the parser tests for, including
        /// "DelayedAfterTransferToPartnerOrg", which has no spaces unlike most of its neighbours.
        /// </summary>
        internal static string ToString(MessageTrackingEventDescription value)
        {
            if (value == MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg)
            {
                return "DelayedAfterTransferToPartnerOrg";
            }
            else if (value == MessageTrackingEventDescription.Delivered)
            {
                return "Delivered";
            }
            else if (value == MessageTrackingEventDescription.Expanded)
            {
                return "Expanded";
            }
            else if (value == MessageTrackingEventDescription.FailedGeneral)
            {
                return "Failed - General";
            }
            else if (value == MessageTrackingEventDescription.FailedModeration)
            {
                return "Failed Moderation";
            }
            else if (value == MessageTrackingEventDescription.FailedTransportRules)
            {
                return "Failed Transport Rules";
            }
            else if (value == MessageTrackingEventDescription.Forwarded)
            {
                return "Forwarded";
            }
            else if (value == MessageTrackingEventDescription.MessageDefer)
            {
                return "Message Defer";
            }
            else if (value == MessageTrackingEventDescription.MovedToFolderByInboxRule)
            {
                return "Moved to Folder by Inbox Rule";
            }
            else if (value == MessageTrackingEventDescription.NotRead)
            {
                return "Not Read";
            }
            else if (value == MessageTrackingEventDescription.Pending)
            {
                return "Pending";
            }
            else if (value == MessageTrackingEventDescription.PendingModeration)
            {
                return "Pending Moderation";
            }
            else if (value == MessageTrackingEventDescription.QueueRetry)
            {
                return "Queue Retry";
            }
            else if (value == MessageTrackingEventDescription.QueueRetryNoRetryTime)
            {
                return "Queue Retry No Retry Time";
            }
            else if (value == MessageTrackingEventDescription.Read)
            {
                return "Read";
            }
            else if (value == MessageTrackingEventDescription.Resolved)
            {
                return "Resolved";
            }
            else if (value == MessageTrackingEventDescription.RulesCc)
            {
                return "Rules-CC";
            }
            else if (value == MessageTrackingEventDescription.SmtpReceive)
            {
                return "SMTP Receive";
            }
            else if (value == MessageTrackingEventDescription.SmtpSend)
            {
                return "SMTP Send";
            }
            else if (value == MessageTrackingEventDescription.SmtpSendCrossForest)
            {
                return "SMTP Send Cross Forest";
            }
            else if (value == MessageTrackingEventDescription.SmtpSendCrossSite)
            {
                return "SMTP Send Cross Site";
            }
            else if (value == MessageTrackingEventDescription.Submitted)
            {
                return "Submitted";
            }
            else if (value == MessageTrackingEventDescription.TransferredToForeignOrg)
            {
                return "Transferred to Foreign Org";
            }
            else if (value == MessageTrackingEventDescription.TransferredToLegacyExchangeServer)
            {
                return "Transferred to Legacy Exchange Server";
            }

            // This fallback is also the text for TransferredToPartnerOrg. Parsing it back reaches
            // the parser's final return and gives that same member.
            return "Transferred to Partner Org";
        }

        /// <summary>
        /// Parses member status text; unlisted, empty or null input yields None.
        /// </summary>
        internal static DistributionListMemberStatus ToDistributionListMemberStatus(string value)
        {
            if (value == "Demoted")
            {
                return DistributionListMemberStatus.Demoted;
            }
            else if (value == "Normal")
            {
                return DistributionListMemberStatus.Normal;
            }
            else if (value == "Unrecognized")
            {
                return DistributionListMemberStatus.Unrecognized;
            }

            return DistributionListMemberStatus.None;
        }

        /// <summary>
        /// Returns "" for None or any unlisted member, which ToDistributionListMemberStatus turns
        /// back into None.
        /// </summary>
        internal static string ToString(DistributionListMemberStatus value)
        {
            if (value == DistributionListMemberStatus.Demoted)
            {
                return "Demoted";
            }
            else if (value == DistributionListMemberStatus.Normal)
            {
                return "Normal";
            }
            else if (value == DistributionListMemberStatus.Unrecognized)
            {
                return "Unrecognized";
            }

            return "";
        }

        /// <summary>
        /// Writes reminder group text; None or any other unlisted member gives the empty string.
        /// </summary>
        internal static string ToString(ReminderGroup value)
        {
            if (value == ReminderGroup.Calendar)
            {
                return "Calendar";
            }
            else if (value == ReminderGroup.Task)
            {
                return "Task";
            }

            return "";
        }

        /// <summary>
        /// Counterpart of the writer above: "" or unknown text gives None, and only the exact
        /// tokens "Calendar" and "Task" select a group.
        /// </summary>
        internal static ReminderGroup ToReminderGroup(string value)
        {
            if (value == "Calendar")
            {
                return ReminderGroup.Calendar;
            }
            else if (value == "Task")
            {
                return ReminderGroup.Task;
            }

            return ReminderGroup.None;
        }

        /// <summary>
        /// Writes All, Current or Old. Any other member becomes "", which ToReminderType reads back
        /// as Old rather than as that member.
        /// </summary>
        internal static string ToString(ReminderType value)
        {
            if (value == ReminderType.All)
            {
                return "All";
            }
            else if (value == ReminderType.Current)
            {
                return "Current";
            }
            else if (value == ReminderType.Old)
            {
                return "Old";
            }

            return "";
        }

        /// <summary>
        /// Only "All" and "Current" have explicit branches.
        /// </summary>
        internal static ReminderType ToReminderType(string value)
        {
            if (value == "All")
            {
                return ReminderType.All;
            }
            else if (value == "Current")
            {
                return ReminderType.Current;
            }

            // "Old" itself has no branch and is reached through this fallback, as is any
            // unmatched, empty or null text; for example, "old" in lower case also gives Old.
            return ReminderType.Old;
        }

        /// <summary>
        /// Only Dismiss is tested. Every other member, Snooze included, is written as "Snooze".
        /// </summary>
        internal static string ToString(ReminderActionType value)
        {
            if (value == ReminderActionType.Dismiss)
            {
                return "Dismiss";
            }

            return "Snooze";
        }

        /// <summary>
        /// Only the exact text "Dismiss" gives Dismiss; null, empty or misspelt text is treated as
        /// Snooze.
        /// </summary>
        internal static ReminderActionType ToReminderActionType(string value)
        {
            if (value == "Dismiss")
            {
                return ReminderActionType.Dismiss;
            }

            return ReminderActionType.Snooze;
        }

        /// <summary>
        /// Parses delivery status text. "Read" has no branch and, like any unmatched text, reaches
        /// the final return.
        /// </summary>
        internal static MessageTrackingDeliveryStatus ToMessageTrackingDeliveryStatus(string value)
        {
            if (value == "Unsuccessful")
            {
                return MessageTrackingDeliveryStatus.Unsuccessful;
            }
            else if (value == "Pending")
            {
                return MessageTrackingDeliveryStatus.Pending;
            }
            else if (value == "Delivered")
            {
                return MessageTrackingDeliveryStatus.Delivered;
            }
            else if (value == "Transferred")
            {
                return MessageTrackingDeliveryStatus.Transferred;
            }

            // For example, "read" in lower case and "Read" both end here and give Read, and so
            // does null.
            return MessageTrackingDeliveryStatus.Read;
        }

        /// <summary>
        /// Mirror of the parser: the final return covers Read and any unlisted member.
        /// </summary>
        internal static string ToString(MessageTrackingDeliveryStatus value)
        {
            if (value == MessageTrackingDeliveryStatus.Unsuccessful)
            {
                return "Unsuccessful";
            }
            else if (value == MessageTrackingDeliveryStatus.Pending)
            {
                return "Pending";
            }
            else if (value == MessageTrackingDeliveryStatus.Delivered)
            {
                return "Delivered";
            }
            else if (value == MessageTrackingDeliveryStatus.Transferred)
            {
                return "Transferred";
            }

            return "Read";
        }

        /// <summary>
        /// Parses property-set text. Four tokens are tested, and all other input, including the
        /// literal "All", resolves to All.
        /// </summary>
        internal static UserConfigurationProperty ToUserConfigurationProperty(string value)
        {
            if( value == "Id")
            {
                return UserConfigurationProperty.Id;
            }
            else if (value == "Dictionary")
            {
                return UserConfigurationProperty.Dictionary;
            }
            else if (value == "XmlData")
            {
                return UserConfigurationProperty.XmlData;
            }
            else if (value == "BinaryData")
            {
                return UserConfigurationProperty.BinaryData;
            }

            return UserConfigurationProperty.All;
        }

        /// <summary>
        /// Writes the four listed members by name and everything else, All included, as "All",
        /// which the parser reads back as All.
        /// </summary>
        internal static string ToString(UserConfigurationProperty value)
        {
            if (value == UserConfigurationProperty.Id)
            {
                return "Id";
            }
            else if (value == UserConfigurationProperty.Dictionary)
            {
                return "Dictionary";
            }
            else if (value == UserConfigurationProperty.XmlData)
            {
                return "XmlData";
            }
            else if (value == UserConfigurationProperty.BinaryData)
            {
                return "BinaryData";
            }

            return "All";
        }

        /// <summary>
        /// Parses tracking scope text. "Site" is reached only through the fallback, which also
        /// catches null, empty and unmatched input.
        /// </summary>
        internal static MessageTrackingScope ToMessageTrackingScope(string value)
        {
            if (value == "Organization")
            {
                return MessageTrackingScope.Organization;
            }
            else if (value == "Forest")
            {
                return MessageTrackingScope.Forest;
            }

            // For example, "organization" in lower case fails the ordinal comparison and returns
            // Site.
            return MessageTrackingScope.Site;
        }
    }
}
