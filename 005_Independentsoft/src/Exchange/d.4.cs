/*
 * Maps a text token onto a RuleFieldUri value by testing it against a fixed series of strings,
 * each produced on demand by aa.ecv from an integer key. This part of d holds only the static
 * method awx, which keeps no state of its own and needs no particular call order. The tests run
 * from top to bottom, and the first equal string decides the result. A string that equals none of
 * them falls through to RuleFieldUri.Exceptions.
 */
namespace Independentsoft.Exchange
{
	using System;

	internal partial class d
	{
		/// <summary>
		/// Returns the RuleFieldUri that corresponds to value. The comparison uses the string ==
		/// operator, which is ordinal and case-sensitive, so a token that differs only in letter
		/// case or in surrounding whitespace matches nothing here. Each test calls aa.ecv again and
		/// nothing is cached in this method, so the token for Conditions costs 89 lookups and
		/// comparisons before it returns.
		/// </summary>
		internal static Independentsoft.Exchange.RuleFieldUri awx(System.String value)
		{
			// The first five tests cover fields of the rule as a whole rather than single
			// predicates: its id, display name, priority, not-supported flag and whole action set.
			// Matching stops at the first equal string. If two keys ever yielded the same text,
			// only the earlier branch could be reached, so placement matters when entries are
			// added.
			if (value == Independentsoft.Exchange.aa.ecv(56109))
			{
				return Independentsoft.Exchange.RuleFieldUri.RuleId;
			}
			if (value == Independentsoft.Exchange.aa.ecv(19409))
			{
				return Independentsoft.Exchange.RuleFieldUri.DisplayName;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56100))
			{
				return Independentsoft.Exchange.RuleFieldUri.Priority;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56125))
			{
				return Independentsoft.Exchange.RuleFieldUri.IsNotSupported;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56076))
			{
				return Independentsoft.Exchange.RuleFieldUri.Actions;
			}
			// From here to the ConditionWithinSizeRange branch, the tests cover the 34 individual
			// condition predicates, one result per branch. The exception block further down
			// repeats this list in the same order, with an Exception prefix on each name.
			if (value == Independentsoft.Exchange.aa.ecv(56068))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionCategories;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56169))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsBodyStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56183))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsHeaderStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56151))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsRecipientStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56202))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsSenderStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56298))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectOrBodyStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56257))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectStrings;
			}
			// As a worked case, a value equal to the string for key 55330 fails the 12 tests above
			// it and returns ConditionFlaggedForAction at the 13th test.
			if (value == Independentsoft.Exchange.aa.ecv(55330))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionFlaggedForAction;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55309))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionFromAddresses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55317))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionFromConnectedAccounts;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55413))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionHasAttachments;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55390))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionImportance;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55459))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsApprovalRequest;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55439))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticForward;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55532))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticReply;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55543))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsEncrypted;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55517))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingRequest;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55608))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingResponse;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55556))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsNDR;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55572))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsPermissionControlled;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55669))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsReadReceipt;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55645))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsSigned;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55712))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionIsVoiceMail;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55734))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionItemClasses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55708))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionMessageClassifications;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55805))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionNotSentToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55747))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSentCcMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(55766))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSentOnlyToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56893))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSentToAddresses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56839))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSentToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56938))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSentToOrCcMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56945))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionSensitivity;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56903))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionWithinDateRange;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56993))
			{
				return Independentsoft.Exchange.RuleFieldUri.ConditionWithinSizeRange;
			}
			// The exception block starts here and follows the condition order entry for entry, 34
			// tests each. A condition and its matching exception therefore sit exactly 34 tests
			// apart: ConditionCategories is the 6th test and ExceptionCategories the 40th.
			if (value == Independentsoft.Exchange.aa.ecv(56971))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionCategories;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56976))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsBodyStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57086))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsHeaderStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57054))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsRecipientStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57137))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSenderStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57105))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectOrBodyStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57160))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectStrings;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57257))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionFlaggedForAction;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57268))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionFromAddresses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57244))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionFromConnectedAccounts;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57340))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionHasAttachments;
			}
			if (value == Independentsoft.Exchange.aa.ecv(57285))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionImportance;
			}
			// The integer keys are not ascending and jump between ranges. Each key only selects a
			// string from aa.ecv, so the branch order, not the key values, decides which match
			// wins.
			if (value == Independentsoft.Exchange.aa.ecv(56362))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsApprovalRequest;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56374))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticForward;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56339))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticReply;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56446))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsEncrypted;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56388))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingRequest;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56495))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingResponse;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56459))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsNDR;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56475))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsPermissionControlled;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56572))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsReadReceipt;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56516))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsSigned;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56535))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionIsVoiceMail;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56637))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionItemClasses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56579))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionMessageClassifications;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56676))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionNotSentToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56650))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSentCcMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56669))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSentOnlyToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56740))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSentToAddresses;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56718))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSentToMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56721))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSentToOrCcMe;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56824))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionSensitivity;
			}
			if (value == Independentsoft.Exchange.aa.ecv(56782))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionWithinDateRange;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53800))
			{
				return Independentsoft.Exchange.RuleFieldUri.ExceptionWithinSizeRange;
			}
			// The 13 action predicates follow, running from assigning categories through stopping
			// further rule processing. They are separate from the Actions result near the top,
			// which names the rule's whole action set rather than one action.
			if (value == Independentsoft.Exchange.aa.ecv(53810))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionAssignCategories;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53786))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionCopyToFolder;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53870))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionDelete;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53884))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionForwardAsAttachmentToRecipients;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53843))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionForwardToRecipients;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53950))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionMarkImportance;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53892))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionMarkAsRead;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53910))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionMoveToFolder;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54010))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionPermanentDelete;
			}
			if (value == Independentsoft.Exchange.aa.ecv(53953))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionRedirectToRecipients;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54061))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionSendSMSAlertToRecipients;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54029))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionServerReplyWithMessage;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54123))
			{
				return Independentsoft.Exchange.RuleFieldUri.ActionStopProcessingRules;
			}
			// The last three explicit tests cover the rule's enabled and in-error flags and its
			// whole condition set. That last one pairs with the Actions branch at the top.
			if (value == Independentsoft.Exchange.aa.ecv(54134))
			{
				return Independentsoft.Exchange.RuleFieldUri.IsEnabled;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54080))
			{
				return Independentsoft.Exchange.RuleFieldUri.IsInError;
			}
			if (value == Independentsoft.Exchange.aa.ecv(54106))
			{
				return Independentsoft.Exchange.RuleFieldUri.Conditions;
			}
			// Exceptions has no test of its own. It is returned for every value that equals none
			// of the 89 strings above, so an unknown, misspelled or differently cased token comes
			// back as Exceptions instead of raising an error. A caller that must tell a real
			// Exceptions token from an unmatched one has to check the token itself.
			return Independentsoft.Exchange.RuleFieldUri.Exceptions;
		}
	}
}
