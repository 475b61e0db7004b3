internal partial class EnumStrings
{
	/// <summary>
	/// Maps each of six EventType members to the text from ch.hgy at its own index, testing them
	/// one at a time in order. Any other value, whichever member it is, reaches the last return. No
	/// parse method for EventType appears in this class, so none of these texts is turned back into
	/// an EventType here.
	/// </summary>
	internal static string EventTypeToString(Independentsoft.Exchange.EventType value)
	{
		if (value == Independentsoft.Exchange.EventType.Copied)
		{
			return ch.hgy(4801);
		}
		if (value == Independentsoft.Exchange.EventType.Created)
		{
			return ch.hgy(4757);
		}
		if (value == Independentsoft.Exchange.EventType.Deleted)
		{
			return ch.hgy(6019);
		}
		if (value == Independentsoft.Exchange.EventType.Modified)
		{
			return ch.hgy(13496);
		}
		if (value == Independentsoft.Exchange.EventType.Moved)
		{
			return ch.hgy(13486);
		}
		if (value == Independentsoft.Exchange.EventType.NewMail)
		{
			return ch.hgy(13457);
		}
		// This is the fallback for every value not matched above. No exception is thrown for
		// values outside the six checks.
		return ch.hgy(13446);
	}

	/// <summary>
	/// Turns text back into a MeetingRequestType by comparing it with the same ch.hgy indices that
	/// MeetingRequestTypeToString writes. A member written by that method and read here therefore
	/// comes back unchanged. String == is an ordinal, case-sensitive comparison, so text that
	/// differs only in case does not match.
	/// </summary>
	internal static Independentsoft.Exchange.MeetingRequestType ParseMeetingRequestType(string value)
	{
		if (value == ch.hgy(13427))
		{
			return Independentsoft.Exchange.MeetingRequestType.FullUpdate;
		}
		if (value == ch.hgy(13414))
		{
			return Independentsoft.Exchange.MeetingRequestType.InformationalUpdate;
		}
		if (value == ch.hgy(13394))
		{
			return Independentsoft.Exchange.MeetingRequestType.NewMeetingRequest;
		}
		if (value == ch.hgy(13388))
		{
			return Independentsoft.Exchange.MeetingRequestType.Outdated;
		}
		if (value == ch.hgy(13365))
		{
			return Independentsoft.Exchange.MeetingRequestType.PrincipalWantsCopy;
		}
		if (value == ch.hgy(13344))
		{
			return Independentsoft.Exchange.MeetingRequestType.SilentUpdate;
		}
		// Null, empty or unrecognised text all end up here. String == with null gives false rather
		// than throwing, so every test above simply fails.
		return Independentsoft.Exchange.MeetingRequestType.None;
	}

	/// <summary>
	/// Mirrors ParseMeetingRequestType. The six index pairs must stay identical in both methods, or
	/// a value will not survive being written and read back.
	/// </summary>
	internal static string MeetingRequestTypeToString(Independentsoft.Exchange.MeetingRequestType value)
	{
		if (value == Independentsoft.Exchange.MeetingRequestType.FullUpdate)
		{
			return ch.hgy(13427);
		}
		if (value == Independentsoft.Exchange.MeetingRequestType.InformationalUpdate)
		{
			return ch.hgy(13414);
		}
		if (value == Independentsoft.Exchange.MeetingRequestType.NewMeetingRequest)
		{
			return ch.hgy(13394);
		}
		if (value == Independentsoft.Exchange.MeetingRequestType.Outdated)
		{
			return ch.hgy(13388);
		}
		if (value == Independentsoft.Exchange.MeetingRequestType.PrincipalWantsCopy)
		{
			return ch.hgy(13365);
		}
		if (value == Independentsoft.Exchange.MeetingRequestType.SilentUpdate)
		{
			return ch.hgy(13344);
		}
		// Index 11999 is also the fallback text for ResponseTypeToString,
		// DistributionListMemberStatusToString, ReminderGroupToString and ReminderTypeToString.
		return ch.hgy(11999);
	}

	/// <summary>
	/// Follows the same pattern as ParseMeetingRequestType, with ResponseTypeToString as its
	/// mirror. For example, ch.hgy(13333) parses to Accept, and ResponseTypeToString(Accept) calls
	/// ch.hgy(13333) again.
	/// </summary>
	internal static Independentsoft.Exchange.ResponseType ParseResponseType(string value)
	{
		if (value == ch.hgy(13333))
		{
			return Independentsoft.Exchange.ResponseType.Accept;
		}
		if (value == ch.hgy(13340))
		{
			return Independentsoft.Exchange.ResponseType.Decline;
		}
		if (value == ch.hgy(13316))
		{
			return Independentsoft.Exchange.ResponseType.NoResponseReceived;
		}
		if (value == ch.hgy(25714))
		{
			return Independentsoft.Exchange.ResponseType.Organizer;
		}
		if (value == ch.hgy(9817))
		{
			return Independentsoft.Exchange.ResponseType.Tentative;
		}
		if (value == ch.hgy(13815))
		{
			return Independentsoft.Exchange.ResponseType.Unknown;
		}
		// Input that matches none of the six texts, null included, gives None.
		return Independentsoft.Exchange.ResponseType.None;
	}

	/// <summary>
	/// The index pairs here must match ParseResponseType one for one. A member added to only one of
	/// the two methods would fall to the fallback branch on the other side.
	/// </summary>
	internal static string ResponseTypeToString(Independentsoft.Exchange.ResponseType value)
	{
		if (value == Independentsoft.Exchange.ResponseType.Accept)
		{
			return ch.hgy(13333);
		}
		if (value == Independentsoft.Exchange.ResponseType.Decline)
		{
			return ch.hgy(13340);
		}
		if (value == Independentsoft.Exchange.ResponseType.NoResponseReceived)
		{
			return ch.hgy(13316);
		}
		if (value == Independentsoft.Exchange.ResponseType.Organizer)
		{
			return ch.hgy(25714);
		}
		if (value == Independentsoft.Exchange.ResponseType.Tentative)
		{
			return ch.hgy(9817);
		}
		if (value == Independentsoft.Exchange.ResponseType.Unknown)
		{
			return ch.hgy(13815);
		}
		return ch.hgy(11999);
	}

	/// <summary>
	/// Only one text is tested: ch.hgy(13823) gives Summary, and anything else, including null or a
	/// misspelled value, gives RecipientPath. This parse never reports input it did not recognise.
	/// </summary>
	internal static Independentsoft.Exchange.MessageTrackingReportTemplate ParseMessageTrackingReportTemplate(string value)
	{
		if (value == ch.hgy(13823))
		{
			return Independentsoft.Exchange.MessageTrackingReportTemplate.Summary;
		}
		return Independentsoft.Exchange.MessageTrackingReportTemplate.RecipientPath;
	}

	internal static string MessageTrackingReportTemplateToString(Independentsoft.Exchange.MessageTrackingReportTemplate value)
	{
		if (value == Independentsoft.Exchange.MessageTrackingReportTemplate.Summary)
		{
			return ch.hgy(13823);
		}
		// Every non-Summary value writes ch.hgy(13799). ParseMessageTrackingReportTemplate has no
		// test for that text, but its fallback still maps it to RecipientPath.
		return ch.hgy(13799);
	}

	/// <summary>
	/// Runs up to 24 ordinal comparisons in sequence, and the first match wins. Indices 9259, 13750
	/// and 10639 are the same ones ParseMessageTrackingDeliveryStatus uses for Pending, Delivered
	/// and Read, so those texts are recognised by both parsers.
	/// </summary>
	internal static Independentsoft.Exchange.MessageTrackingEventDescription ParseMessageTrackingEventDescription(string value)
	{
		if (value == ch.hgy(13781))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg;
		}
		if (value == ch.hgy(13750))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Delivered;
		}
		if (value == ch.hgy(13752))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Expanded;
		}
		if (value == ch.hgy(13729))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.FailedGeneral;
		}
		if (value == ch.hgy(13719))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.FailedModeration;
		}
		if (value == ch.hgy(13696))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.FailedTransportRules;
		}
		if (value == ch.hgy(13693))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Forwarded;
		}
		if (value == ch.hgy(13671))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.MessageDefer;
		}
		if (value == ch.hgy(13652))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.MovedToFolderByInboxRule;
		}
		if (value == ch.hgy(13645))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.NotRead;
		}
		if (value == ch.hgy(9259))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Pending;
		}
		if (value == ch.hgy(13621))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.PendingModeration;
		}
		if (value == ch.hgy(13607))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.QueueRetry;
		}
		if (value == ch.hgy(13610))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.QueueRetryNoRetryTime;
		}
		if (value == ch.hgy(10639))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Read;
		}
		if (value == ch.hgy(13568))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Resolved;
		}
		if (value == ch.hgy(13577))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.RulesCc;
		}
		if (value == ch.hgy(14065))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.SmtpReceive;
		}
		if (value == ch.hgy(14053))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSend;
		}
		if (value == ch.hgy(14062))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSendCrossForest;
		}
		if (value == ch.hgy(14042))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSendCrossSite;
		}
		if (value == ch.hgy(14004))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.Submitted;
		}
		if (value == ch.hgy(14014))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.TransferredToForeignOrg;
		}
		if (value == ch.hgy(13974))
		{
			return Independentsoft.Exchange.MessageTrackingEventDescription.TransferredToLegacyExchangeServer;
		}
		// TransferredToPartnerOrg has no test of its own and is reached by any unmatched text. Its
		// written form ch.hgy(13936), unknown input and null all come back as this member.
		return Independentsoft.Exchange.MessageTrackingEventDescription.TransferredToPartnerOrg;
	}

	/// <summary>
	/// Mirrors ParseMessageTrackingEventDescription, with the 24 index pairs in the same order. A
	/// new member needs a branch in both methods. Otherwise it would be written as ch.hgy(13936)
	/// and read back as TransferredToPartnerOrg.
	/// </summary>
	internal static string MessageTrackingEventDescriptionToString(Independentsoft.Exchange.MessageTrackingEventDescription value)
	{
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg)
		{
			return ch.hgy(13781);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Delivered)
		{
			return ch.hgy(13750);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Expanded)
		{
			return ch.hgy(13752);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.FailedGeneral)
		{
			return ch.hgy(13729);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.FailedModeration)
		{
			return ch.hgy(13719);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.FailedTransportRules)
		{
			return ch.hgy(13696);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Forwarded)
		{
			return ch.hgy(13693);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.MessageDefer)
		{
			return ch.hgy(13671);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.MovedToFolderByInboxRule)
		{
			return ch.hgy(13652);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.NotRead)
		{
			return ch.hgy(13645);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Pending)
		{
			return ch.hgy(9259);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.PendingModeration)
		{
			return ch.hgy(13621);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.QueueRetry)
		{
			return ch.hgy(13607);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.QueueRetryNoRetryTime)
		{
			return ch.hgy(13610);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Read)
		{
			return ch.hgy(10639);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Resolved)
		{
			return ch.hgy(13568);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.RulesCc)
		{
			return ch.hgy(13577);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.SmtpReceive)
		{
			return ch.hgy(14065);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSend)
		{
			return ch.hgy(14053);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSendCrossForest)
		{
			return ch.hgy(14062);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.SmtpSendCrossSite)
		{
			return ch.hgy(14042);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.Submitted)
		{
			return ch.hgy(14004);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.TransferredToForeignOrg)
		{
			return ch.hgy(14014);
		}
		if (value == Independentsoft.Exchange.MessageTrackingEventDescription.TransferredToLegacyExchangeServer)
		{
			return ch.hgy(13974);
		}
		return ch.hgy(13936);
	}

	/// <summary>
	/// Three texts map to Demoted, Normal and Unrecognized. Everything else, including null,
	/// becomes None, which DistributionListMemberStatusToString writes as the shared fallback
	/// ch.hgy(11999).
	/// </summary>
	internal static Independentsoft.Exchange.DistributionListMemberStatus ParseDistributionListMemberStatus(string value)
	{
		if (value == ch.hgy(13928))
		{
			return Independentsoft.Exchange.DistributionListMemberStatus.Demoted;
		}
		if (value == ch.hgy(14842))
		{
			return Independentsoft.Exchange.DistributionListMemberStatus.Normal;
		}
		if (value == ch.hgy(13904))
		{
			return Independentsoft.Exchange.DistributionListMemberStatus.Unrecognized;
		}
		return Independentsoft.Exchange.DistributionListMemberStatus.None;
	}

	/// <summary>
	/// Uses the same three indices as the parser above. Values other than Demoted, Normal and
	/// Unrecognized all write ch.hgy(11999).
	/// </summary>
	internal static string DistributionListMemberStatusToString(Independentsoft.Exchange.DistributionListMemberStatus value)
	{
		if (value == Independentsoft.Exchange.DistributionListMemberStatus.Demoted)
		{
			return ch.hgy(13928);
		}
		if (value == Independentsoft.Exchange.DistributionListMemberStatus.Normal)
		{
			return ch.hgy(14842);
		}
		if (value == Independentsoft.Exchange.DistributionListMemberStatus.Unrecognized)
		{
			return ch.hgy(13904);
		}
		return ch.hgy(11999);
	}

	/// <summary>
	/// The writer uses indices 14826 and 4130, the same ones ParseReminderGroup tests. In this pair
	/// the writer comes before its parser, the reverse of the other pairs, which does not change
	/// behaviour.
	/// </summary>
	internal static string ReminderGroupToString(Independentsoft.Exchange.ReminderGroup value)
	{
		if (value == Independentsoft.Exchange.ReminderGroup.Calendar)
		{
			return ch.hgy(14826);
		}
		if (value == Independentsoft.Exchange.ReminderGroup.Task)
		{
			return ch.hgy(4130);
		}
		return ch.hgy(11999);
	}

	internal static Independentsoft.Exchange.ReminderGroup ParseReminderGroup(string value)
	{
		if (value == ch.hgy(14826))
		{
			return Independentsoft.Exchange.ReminderGroup.Calendar;
		}
		if (value == ch.hgy(4130))
		{
			return Independentsoft.Exchange.ReminderGroup.Task;
		}
		// Unmatched or null text yields None rather than Calendar or Task.
		return Independentsoft.Exchange.ReminderGroup.None;
	}

	/// <summary>
	/// Old has its own branch with ch.hgy(13901). The final ch.hgy(11999) is reached only by
	/// members other than All, Current and Old.
	/// </summary>
	internal static string ReminderTypeToString(Independentsoft.Exchange.ReminderType value)
	{
		if (value == Independentsoft.Exchange.ReminderType.All)
		{
			return ch.hgy(11964);
		}
		if (value == Independentsoft.Exchange.ReminderType.Current)
		{
			return ch.hgy(13893);
		}
		if (value == Independentsoft.Exchange.ReminderType.Old)
		{
			return ch.hgy(13901);
		}
		return ch.hgy(11999);
	}

	internal static Independentsoft.Exchange.ReminderType ParseReminderType(string value)
	{
		if (value == ch.hgy(11964))
		{
			return Independentsoft.Exchange.ReminderType.All;
		}
		if (value == ch.hgy(13893))
		{
			return Independentsoft.Exchange.ReminderType.Current;
		}
		// Old is the fallback here. Its own text ch.hgy(13901) has no explicit test and reaches
		// Old by elimination, and so does any other text, including null or unknown input.
		return Independentsoft.Exchange.ReminderType.Old;
	}

	/// <summary>
	/// Dismiss is the only tested case. Every other value writes ch.hgy(13873), and
	/// ParseReminderActionType reads every text except ch.hgy(13897) as Snooze.
	/// </summary>
	internal static string ReminderActionTypeToString(Independentsoft.Exchange.ReminderActionType value)
	{
		if (value == Independentsoft.Exchange.ReminderActionType.Dismiss)
		{
			return ch.hgy(13897);
		}
		return ch.hgy(13873);
	}

	internal static Independentsoft.Exchange.ReminderActionType ParseReminderActionType(string value)
	{
		if (value == ch.hgy(13897))
		{
			return Independentsoft.Exchange.ReminderActionType.Dismiss;
		}
		return Independentsoft.Exchange.ReminderActionType.Snooze;
	}

	/// <summary>
	/// Four explicit tests run in order: Unsuccessful, Pending, Delivered, Transferred. Read has no
	/// test and is the fallback. Its written text ch.hgy(10639), unknown input and null all parse
	/// as Read.
	/// </summary>
	internal static Independentsoft.Exchange.MessageTrackingDeliveryStatus ParseMessageTrackingDeliveryStatus(string value)
	{
		if (value == ch.hgy(13880))
		{
			return Independentsoft.Exchange.MessageTrackingDeliveryStatus.Unsuccessful;
		}
		if (value == ch.hgy(9259))
		{
			return Independentsoft.Exchange.MessageTrackingDeliveryStatus.Pending;
		}
		if (value == ch.hgy(13750))
		{
			return Independentsoft.Exchange.MessageTrackingDeliveryStatus.Delivered;
		}
		if (value == ch.hgy(13869))
		{
			return Independentsoft.Exchange.MessageTrackingDeliveryStatus.Transferred;
		}
		return Independentsoft.Exchange.MessageTrackingDeliveryStatus.Read;
	}

	/// <summary>
	/// Mirrors ParseMessageTrackingDeliveryStatus. Any value other than the four tested ones, Read
	/// included, writes ch.hgy(10639).
	/// </summary>
	internal static string MessageTrackingDeliveryStatusToString(Independentsoft.Exchange.MessageTrackingDeliveryStatus value)
	{
		if (value == Independentsoft.Exchange.MessageTrackingDeliveryStatus.Unsuccessful)
		{
			return ch.hgy(13880);
		}
		if (value == Independentsoft.Exchange.MessageTrackingDeliveryStatus.Pending)
		{
			return ch.hgy(9259);
		}
		if (value == Independentsoft.Exchange.MessageTrackingDeliveryStatus.Delivered)
		{
			return ch.hgy(13750);
		}
		if (value == Independentsoft.Exchange.MessageTrackingDeliveryStatus.Transferred)
		{
			return ch.hgy(13869);
		}
		return ch.hgy(10639);
	}

	/// <summary>
	/// Id, Dictionary, XmlData and BinaryData are tested in that order. All is the fallback, so
	/// unmatched or null text selects All, and so does the text that
	/// UserConfigurationPropertyToString writes for All.
	/// </summary>
	internal static Independentsoft.Exchange.UserConfigurationProperty ParseUserConfigurationProperty(string value)
	{
		if (value == ch.hgy(20574))
		{
			return Independentsoft.Exchange.UserConfigurationProperty.Id;
		}
		if (value == ch.hgy(13841))
		{
			return Independentsoft.Exchange.UserConfigurationProperty.Dictionary;
		}
		if (value == ch.hgy(13828))
		{
			return Independentsoft.Exchange.UserConfigurationProperty.XmlData;
		}
		if (value == ch.hgy(13836))
		{
			return Independentsoft.Exchange.UserConfigurationProperty.BinaryData;
		}
		return Independentsoft.Exchange.UserConfigurationProperty.All;
	}

	internal static string UserConfigurationPropertyToString(Independentsoft.Exchange.UserConfigurationProperty value)
	{
		if (value == Independentsoft.Exchange.UserConfigurationProperty.Id)
		{
			return ch.hgy(20574);
		}
		if (value == Independentsoft.Exchange.UserConfigurationProperty.Dictionary)
		{
			return ch.hgy(13841);
		}
		if (value == Independentsoft.Exchange.UserConfigurationProperty.XmlData)
		{
			return ch.hgy(13828);
		}
		if (value == Independentsoft.Exchange.UserConfigurationProperty.BinaryData)
		{
			return ch.hgy(13836);
		}
		// ch.hgy(11964) is the same index that ReminderTypeToString writes for ReminderType.All
		// and that ParseReminderType tests first.
		return ch.hgy(11964);
	}

	/// <summary>
	/// Organization and Forest are tested. Site is the fallback, both for its own text
	/// ch.hgy(14307) and for any unknown or null input.
	/// </summary>
	internal static Independentsoft.Exchange.MessageTrackingScope ParseMessageTrackingScope(string value)
	{
		if (value == ch.hgy(14327))
		{
			return Independentsoft.Exchange.MessageTrackingScope.Organization;
		}
		if (value == ch.hgy(14308))
		{
			return Independentsoft.Exchange.MessageTrackingScope.Forest;
		}
		return Independentsoft.Exchange.MessageTrackingScope.Site;
	}

	internal static string MessageTrackingScopeToString(Independentsoft.Exchange.MessageTrackingScope value)
	{
		if (value == Independentsoft.Exchange.MessageTrackingScope.Organization)
		{
			return ch.hgy(14327);
		}
		if (value == Independentsoft.Exchange.MessageTrackingScope.Forest)
		{
			return ch.hgy(14308);
		}
		// Every value other than Organization and Forest writes ch.hgy(14307), which
		// ParseMessageTrackingScope reads back as Site.
		return ch.hgy(14307);
	}
}
