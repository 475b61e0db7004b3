/*
 * Maps a field name string, written with an "m:" prefix, to the matching RuleFieldUri enum member
 * through a single chain of exact comparisons. ParseRuleFieldUri tests the input against 90
 * distinct literals in a fixed order and returns on the first match. Because the literals are all
 * different, the order only affects how many comparisons run, not which member comes back. Any
 * input that matches none of them falls through to a default member rather than throwing, so the
 * method never fails.
 */
using System.Security.Cryptography.X509Certificates;
using Independentsoft.Exchange;

internal partial class ResponseCodeMessages
{
	/// <summary>
	/// Returns the enum member whose literal equals value exactly. The string == operator compares
	/// ordinally and is case-sensitive, so "M:IsEnabled" or "IsEnabled" without the prefix matches
	/// nothing. A null value is compared without throwing and also matches nothing. Cost grows with
	/// position in the chain: "m:IsEnabled" returns after one test, while
	/// "m:ActionStopProcessingRules" and every unmatched string need all 90 tests before returning.
	/// </summary>
	internal static RuleFieldUri ParseRuleFieldUri(string value)
	{
		// These first nine literals name the rule's own fields and its three containers (actions,
		// conditions, exceptions), not single predicates inside a container.
		if(value == "m:IsEnabled")
		{
			return RuleFieldUri.IsEnabled;
		}
		else if(value == "m:IsInError")
		{
			return RuleFieldUri.IsInError;
		}
		else if(value == "m:IsNotSupported")
		{
			return RuleFieldUri.IsNotSupported;
		}
		else if(value == "m:Priority")
		{
			return RuleFieldUri.Priority;
		}
		else if(value == "m:RuleId")
		{
			return RuleFieldUri.RuleId;
		}
		else if(value == "m:DisplayName")
		{
			return RuleFieldUri.DisplayName;
		}
		else if(value == "m:Actions")
		{
			return RuleFieldUri.Actions;
		}
		else if(value == "m:Conditions")
		{
			return RuleFieldUri.Conditions;
		}
		else if(value == "m:Exceptions")
		{
			return RuleFieldUri.Exceptions;
		}
		else if(value == "m:ConditionCategories")
		{
			return RuleFieldUri.ConditionCategories;
		}
		else if(value == "m:ConditionContainsBodyStrings")
		{
			return RuleFieldUri.ConditionContainsBodyStrings;
		}
		else if(value == "m:ConditionContainsHeaderStrings")
		{
			return RuleFieldUri.ConditionContainsHeaderStrings;
		}
		else if(value == "m:ConditionContainsRecipientStrings")
		{
			return RuleFieldUri.ConditionContainsRecipientStrings;
		}
		else if(value == "m:ConditionContainsSenderStrings")
		{
			return RuleFieldUri.ConditionContainsSenderStrings;
		}
		else if(value == "m:ConditionContainsSubjectOrBodyStrings")
		{
			return RuleFieldUri.ConditionContainsSubjectOrBodyStrings;
		}
		else if(value == "m:ConditionContainsSubjectStrings")
		{
			return RuleFieldUri.ConditionContainsSubjectStrings;
		}
		else if(value == "m:ConditionFlaggedForAction")
		{
			return RuleFieldUri.ConditionFlaggedForAction;
		}
		else if(value == "m:ConditionFromAddresses")
		{
			return RuleFieldUri.ConditionFromAddresses;
		}
		else if(value == "m:ConditionFromConnectedAccounts")
		{
			return RuleFieldUri.ConditionFromConnectedAccounts;
		}
		else if(value == "m:ConditionHasAttachments")
		{
			return RuleFieldUri.ConditionHasAttachments;
		}
		else if(value == "m:ConditionImportance")
		{
			return RuleFieldUri.ConditionImportance;
		}
		else if(value == "m:ConditionIsApprovalRequest")
		{
			return RuleFieldUri.ConditionIsApprovalRequest;
		}
		else if(value == "m:ConditionIsAutomaticForward")
		{
			return RuleFieldUri.ConditionIsAutomaticForward;
		}
		else if(value == "m:ConditionIsAutomaticReply")
		{
			return RuleFieldUri.ConditionIsAutomaticReply;
		}
		else if(value == "m:ConditionIsEncrypted")
		{
			return RuleFieldUri.ConditionIsEncrypted;
		}
		else if(value == "m:ConditionIsMeetingRequest")
		{
			return RuleFieldUri.ConditionIsMeetingRequest;
		}
		else if(value == "m:ConditionIsMeetingResponse")
		{
			return RuleFieldUri.ConditionIsMeetingResponse;
		}
		else if(value == "m:ConditionIsNDR")
		{
			return RuleFieldUri.ConditionIsNDR;
		}
		else if(value == "m:ConditionIsPermissionControlled")
		{
			return RuleFieldUri.ConditionIsPermissionControlled;
		}
		else if(value == "m:ConditionIsReadReceipt")
		{
			return RuleFieldUri.ConditionIsReadReceipt;
		}
		else if(value == "m:ConditionIsSigned")
		{
			return RuleFieldUri.ConditionIsSigned;
		}
		else if(value == "m:ConditionIsVoiceMail")
		{
			return RuleFieldUri.ConditionIsVoiceMail;
		}
		else if(value == "m:ConditionItemClasses")
		{
			return RuleFieldUri.ConditionItemClasses;
		}
		else if(value == "m:ConditionMessageClassifications")
		{
			return RuleFieldUri.ConditionMessageClassifications;
		}
		else if(value == "m:ConditionNotSentToMe")
		{
			return RuleFieldUri.ConditionNotSentToMe;
		}
		else if(value == "m:ConditionSentCcMe")
		{
			return RuleFieldUri.ConditionSentCcMe;
		}
		else if(value == "m:ConditionSentOnlyToMe")
		{
			return RuleFieldUri.ConditionSentOnlyToMe;
		}
		else if(value == "m:ConditionSentToAddresses")
		{
			return RuleFieldUri.ConditionSentToAddresses;
		}
		else if(value == "m:ConditionSentToMe")
		{
			return RuleFieldUri.ConditionSentToMe;
		}
		else if(value == "m:ConditionSentToOrCcMe")
		{
			return RuleFieldUri.ConditionSentToOrCcMe;
		}
		else if(value == "m:ConditionSensitivity")
		{
			return RuleFieldUri.ConditionSensitivity;
		}
		else if(value == "m:ConditionWithinDateRange")
		{
			return RuleFieldUri.ConditionWithinDateRange;
		}
		else if(value == "m:ConditionWithinSizeRange")
		{
			return RuleFieldUri.ConditionWithinSizeRange;
		}
		else if(value == "m:ExceptionCategories")
		{
			return RuleFieldUri.ExceptionCategories;
		}
		else if(value == "m:ExceptionContainsBodyStrings")
		{
			return RuleFieldUri.ExceptionContainsBodyStrings;
		}
		else if(value == "m:ExceptionContainsHeaderStrings")
		{
			return RuleFieldUri.ExceptionContainsHeaderStrings;
		}
		else if(value == "m:ExceptionContainsRecipientStrings")
		{
			return RuleFieldUri.ExceptionContainsRecipientStrings;
		}
		else if(value == "m:ExceptionContainsSenderStrings")
		{
			return RuleFieldUri.ExceptionContainsSenderStrings;
		}
		else if(value == "m:ExceptionContainsSubjectOrBodyStrings")
		{
			return RuleFieldUri.ExceptionContainsSubjectOrBodyStrings;
		}
		else if(value == "m:ExceptionContainsSubjectStrings")
		{
			return RuleFieldUri.ExceptionContainsSubjectStrings;
		}
		else if(value == "m:ExceptionFlaggedForAction")
		{
			return RuleFieldUri.ExceptionFlaggedForAction;
		}
		else if(value == "m:ExceptionFromAddresses")
		{
			return RuleFieldUri.ExceptionFromAddresses;
		}
		else if(value == "m:ExceptionFromConnectedAccounts")
		{
			return RuleFieldUri.ExceptionFromConnectedAccounts;
		}
		else if(value == "m:ExceptionHasAttachments")
		{
			return RuleFieldUri.ExceptionHasAttachments;
		}
		else if(value == "m:ExceptionImportance")
		{
			return RuleFieldUri.ExceptionImportance;
		}
		else if(value == "m:ExceptionIsApprovalRequest")
		{
			return RuleFieldUri.ExceptionIsApprovalRequest;
		}
		else if(value == "m:ExceptionIsAutomaticForward")
		{
			return RuleFieldUri.ExceptionIsAutomaticForward;
		}
		else if(value == "m:ExceptionIsAutomaticReply")
		{
			return RuleFieldUri.ExceptionIsAutomaticReply;
		}
		else if(value == "m:ExceptionIsEncrypted")
		{
			return RuleFieldUri.ExceptionIsEncrypted;
		}
		else if(value == "m:ExceptionIsMeetingRequest")
		{
			return RuleFieldUri.ExceptionIsMeetingRequest;
		}
		else if(value == "m:ExceptionIsMeetingResponse")
		{
			return RuleFieldUri.ExceptionIsMeetingResponse;
		}
		else if(value == "m:ExceptionIsNDR")
		{
			return RuleFieldUri.ExceptionIsNDR;
		}
		else if(value == "m:ExceptionIsPermissionControlled")
		{
			return RuleFieldUri.ExceptionIsPermissionControlled;
		}
		else if(value == "m:ExceptionIsReadReceipt")
		{
			return RuleFieldUri.ExceptionIsReadReceipt;
		}
		else if(value == "m:ExceptionIsSigned")
		{
			return RuleFieldUri.ExceptionIsSigned;
		}
		else if(value == "m:ExceptionIsVoiceMail")
		{
			return RuleFieldUri.ExceptionIsVoiceMail;
		}
		else if(value == "m:ExceptionItemClasses")
		{
			return RuleFieldUri.ExceptionItemClasses;
		}
		else if(value == "m:ExceptionMessageClassifications")
		{
			return RuleFieldUri.ExceptionMessageClassifications;
		}
		else if(value == "m:ExceptionNotSentToMe")
		{
			return RuleFieldUri.ExceptionNotSentToMe;
		}
		else if(value == "m:ExceptionSentCcMe")
		{
			return RuleFieldUri.ExceptionSentCcMe;
		}
		else if(value == "m:ExceptionSentOnlyToMe")
		{
			return RuleFieldUri.ExceptionSentOnlyToMe;
		}
		else if(value == "m:ExceptionSentToAddresses")
		{
			return RuleFieldUri.ExceptionSentToAddresses;
		}
		else if(value == "m:ExceptionSentToMe")
		{
			return RuleFieldUri.ExceptionSentToMe;
		}
		else if(value == "m:ExceptionSentToOrCcMe")
		{
			return RuleFieldUri.ExceptionSentToOrCcMe;
		}
		else if(value == "m:ExceptionSensitivity")
		{
			return RuleFieldUri.ExceptionSensitivity;
		}
		else if(value == "m:ExceptionWithinDateRange")
		{
			return RuleFieldUri.ExceptionWithinDateRange;
		}
		else if(value == "m:ExceptionWithinSizeRange")
		{
			return RuleFieldUri.ExceptionWithinSizeRange;
		}
		else if(value == "m:ActionAssignCategories")
		{
			return RuleFieldUri.ActionAssignCategories;
		}
		else if(value == "m:ActionCopyToFolder")
		{
			return RuleFieldUri.ActionCopyToFolder;
		}
		else if(value == "m:ActionDelete")
		{
			return RuleFieldUri.ActionDelete; 
		}
		else if(value == "m:ActionForwardAsAttachmentToRecipients")
		{
			return RuleFieldUri.ActionForwardAsAttachmentToRecipients;
		}
		else if(value == "m:ActionForwardToRecipients")
		{
			return RuleFieldUri.ActionForwardToRecipients;
		}
		else if(value == "m:ActionMarkImportance")
		{
			return RuleFieldUri.ActionMarkImportance;
		}
		else if(value == "m:ActionMarkAsRead")
		{
			return RuleFieldUri.ActionMarkAsRead;
		}
		else if(value == "m:ActionMoveToFolder")
		{
			return RuleFieldUri.ActionMoveToFolder;
		}
		else if(value == "m:ActionPermanentDelete")
		{
			return RuleFieldUri.ActionPermanentDelete;
		}
		else if(value == "m:ActionRedirectToRecipients")
		{
			return RuleFieldUri.ActionRedirectToRecipients;
		}
		else if(value == "m:ActionSendSMSAlertToRecipients")
		{
			return RuleFieldUri.ActionSendSMSAlertToRecipients; 
		}
		else if(value == "m:ActionServerReplyWithMessage")
		{
			return RuleFieldUri.ActionServerReplyWithMessage; 
		}
		else if(value == "m:ActionStopProcessingRules")
		{
			return RuleFieldUri.ActionStopProcessingRules; 
		}

		// This is the default for every unmatched input, including null, the empty string, a
		// different case or a missing prefix. For example, "m:actiondelete" fails all 90 tests and
		// returns Exceptions. A caller that needs to tell a real "m:Exceptions" apart from an
		// unrecognised name has to check the input string itself.
		return RuleFieldUri.Exceptions;
	}
}
