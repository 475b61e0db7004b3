/*
 * Converts a rule field name string into the matching RuleFieldUri enum member by testing it
 * against a fixed list of exact literals in sequence. The first literal that equals the input ends
 * the search, and its member is returned. Input that matches none of the literals falls through to
 * a final default of RuleFieldUri.Exceptions. The method reads and writes no state, so its result
 * for a given string does not depend on when or how often it is called.
 */
namespace Independentsoft.Exchange
{
    public partial class EnumUtil
    {
        /// <summary>
        /// Takes the text form of a rule field and returns its enum value. Matching uses the C#
        /// string equality operator, which compares ordinally and is case sensitive, so "ruleid" or
        /// " RuleId" with a leading space do not match "RuleId". A null value compares unequal to
        /// every literal without throwing. Null and the empty string therefore pass through all
        /// branches and come back as RuleFieldUri.Exceptions. Callers cannot tell an unknown name
        /// from a genuine "Exceptions" input by the result alone.
        /// </summary>
        internal static RuleFieldUri GetRuleFieldUri(string value)
        {
            // Each branch is an independent exact comparison, and no two literals are equal.
            // Reordering branches therefore changes no result, only how many comparisons run
            // before a match. The checks start with the names that carry no Condition, Exception
            // or Action prefix.
            if (value == "RuleId")
            {
                return RuleFieldUri.RuleId;
            }
            if (value == "DisplayName")
            {
                return RuleFieldUri.DisplayName;
            }
            if (value == "Priority")
            {
                return RuleFieldUri.Priority;
            }
            if (value == "IsNotSupported")
            {
                return RuleFieldUri.IsNotSupported;
            }
            // "Actions" is compared as a whole string, so it does not capture the longer names
            // that begin with "Action" further down. For example, "ActionDelete" fails this test
            // and is matched later at its own branch.
            if (value == "Actions")
            {
                return RuleFieldUri.Actions;
            }
            // Names prefixed with "Condition" begin here and run as one block. A prefix alone
            // matches nothing: "Condition" with no suffix fails every test in this block and in
            // the rest of the method, ending at the default result.
            if (value == "ConditionCategories")
            {
                return RuleFieldUri.ConditionCategories;
            }
            if (value == "ConditionContainsBodyStrings")
            {
                return RuleFieldUri.ConditionContainsBodyStrings;
            }
            if (value == "ConditionContainsHeaderStrings")
            {
                return RuleFieldUri.ConditionContainsHeaderStrings;
            }
            if (value == "ConditionContainsRecipientStrings")
            {
                return RuleFieldUri.ConditionContainsRecipientStrings;
            }
            if (value == "ConditionContainsSenderStrings")
            {
                return RuleFieldUri.ConditionContainsSenderStrings;
            }
            if (value == "ConditionContainsSubjectOrBodyStrings")
            {
                return RuleFieldUri.ConditionContainsSubjectOrBodyStrings;
            }
            if (value == "ConditionContainsSubjectStrings")
            {
                return RuleFieldUri.ConditionContainsSubjectStrings;
            }
            if (value == "ConditionFlaggedForAction")
            {
                return RuleFieldUri.ConditionFlaggedForAction;
            }
            if (value == "ConditionFromAddresses")
            {
                return RuleFieldUri.ConditionFromAddresses;
            }
            if (value == "ConditionFromConnectedAccounts")
            {
                return RuleFieldUri.ConditionFromConnectedAccounts;
            }
            if (value == "ConditionHasAttachments")
            {
                return RuleFieldUri.ConditionHasAttachments;
            }
            if (value == "ConditionImportance")
            {
                return RuleFieldUri.ConditionImportance;
            }
            if (value == "ConditionIsApprovalRequest")
            {
                return RuleFieldUri.ConditionIsApprovalRequest;
            }
            if (value == "ConditionIsAutomaticForward")
            {
                return RuleFieldUri.ConditionIsAutomaticForward;
            }
            if (value == "ConditionIsAutomaticReply")
            {
                return RuleFieldUri.ConditionIsAutomaticReply;
            }
            if (value == "ConditionIsEncrypted")
            {
                return RuleFieldUri.ConditionIsEncrypted;
            }
            if (value == "ConditionIsMeetingRequest")
            {
                return RuleFieldUri.ConditionIsMeetingRequest;
            }
            if (value == "ConditionIsMeetingResponse")
            {
                return RuleFieldUri.ConditionIsMeetingResponse;
            }
            // Worked example: "ConditionIsNDR" is the 24th literal tested, so 23 comparisons fail
            // before this one succeeds and RuleFieldUri.ConditionIsNDR is returned.
            // "ConditionIsNdr" differs in case and instead runs on to the default.
            if (value == "ConditionIsNDR")
            {
                return RuleFieldUri.ConditionIsNDR;
            }
            if (value == "ConditionIsPermissionControlled")
            {
                return RuleFieldUri.ConditionIsPermissionControlled;
            }
            if (value == "ConditionIsReadReceipt")
            {
                return RuleFieldUri.ConditionIsReadReceipt;
            }
            if (value == "ConditionIsSigned")
            {
                return RuleFieldUri.ConditionIsSigned;
            }
            if (value == "ConditionIsVoiceMail")
            {
                return RuleFieldUri.ConditionIsVoiceMail;
            }
            if (value == "ConditionItemClasses")
            {
                return RuleFieldUri.ConditionItemClasses;
            }
            if (value == "ConditionMessageClassifications")
            {
                return RuleFieldUri.ConditionMessageClassifications;
            }
            if (value == "ConditionNotSentToMe")
            {
                return RuleFieldUri.ConditionNotSentToMe;
            }
            if (value == "ConditionSentCcMe")
            {
                return RuleFieldUri.ConditionSentCcMe;
            }
            if (value == "ConditionSentOnlyToMe")
            {
                return RuleFieldUri.ConditionSentOnlyToMe;
            }
            if (value == "ConditionSentToAddresses")
            {
                return RuleFieldUri.ConditionSentToAddresses;
            }
            if (value == "ConditionSentToMe")
            {
                return RuleFieldUri.ConditionSentToMe;
            }
            if (value == "ConditionSentToOrCcMe")
            {
                return RuleFieldUri.ConditionSentToOrCcMe;
            }
            if (value == "ConditionSensitivity")
            {
                return RuleFieldUri.ConditionSensitivity;
            }
            if (value == "ConditionWithinDateRange")
            {
                return RuleFieldUri.ConditionWithinDateRange;
            }
            if (value == "ConditionWithinSizeRange")
            {
                return RuleFieldUri.ConditionWithinSizeRange;
            }
            // The "Exception" block mirrors the "Condition" block name for name, in the same
            // order, with each literal mapped to the member of the same name. Adding a name to one
            // block does not add it to the other; each needs its own branch.
            if (value == "ExceptionCategories")
            {
                return RuleFieldUri.ExceptionCategories;
            }
            if (value == "ExceptionContainsBodyStrings")
            {
                return RuleFieldUri.ExceptionContainsBodyStrings;
            }
            if (value == "ExceptionContainsHeaderStrings")
            {
                return RuleFieldUri.ExceptionContainsHeaderStrings;
            }
            if (value == "ExceptionContainsRecipientStrings")
            {
                return RuleFieldUri.ExceptionContainsRecipientStrings;
            }
            if (value == "ExceptionContainsSenderStrings")
            {
                return RuleFieldUri.ExceptionContainsSenderStrings;
            }
            if (value == "ExceptionContainsSubjectOrBodyStrings")
            {
                return RuleFieldUri.ExceptionContainsSubjectOrBodyStrings;
            }
            if (value == "ExceptionContainsSubjectStrings")
            {
                return RuleFieldUri.ExceptionContainsSubjectStrings;
            }
            if (value == "ExceptionFlaggedForAction")
            {
                return RuleFieldUri.ExceptionFlaggedForAction;
            }
            if (value == "ExceptionFromAddresses")
            {
                return RuleFieldUri.ExceptionFromAddresses;
            }
            if (value == "ExceptionFromConnectedAccounts")
            {
                return RuleFieldUri.ExceptionFromConnectedAccounts;
            }
            if (value == "ExceptionHasAttachments")
            {
                return RuleFieldUri.ExceptionHasAttachments;
            }
            if (value == "ExceptionImportance")
            {
                return RuleFieldUri.ExceptionImportance;
            }
            if (value == "ExceptionIsApprovalRequest")
            {
                return RuleFieldUri.ExceptionIsApprovalRequest;
            }
            if (value == "ExceptionIsAutomaticForward")
            {
                return RuleFieldUri.ExceptionIsAutomaticForward;
            }
            if (value == "ExceptionIsAutomaticReply")
            {
                return RuleFieldUri.ExceptionIsAutomaticReply;
            }
            if (value == "ExceptionIsEncrypted")
            {
                return RuleFieldUri.ExceptionIsEncrypted;
            }
            if (value == "ExceptionIsMeetingRequest")
            {
                return RuleFieldUri.ExceptionIsMeetingRequest;
            }
            if (value == "ExceptionIsMeetingResponse")
            {
                return RuleFieldUri.ExceptionIsMeetingResponse;
            }
            if (value == "ExceptionIsNDR")
            {
                return RuleFieldUri.ExceptionIsNDR;
            }
            if (value == "ExceptionIsPermissionControlled")
            {
                return RuleFieldUri.ExceptionIsPermissionControlled;
            }
            if (value == "ExceptionIsReadReceipt")
            {
                return RuleFieldUri.ExceptionIsReadReceipt;
            }
            if (value == "ExceptionIsSigned")
            {
                return RuleFieldUri.ExceptionIsSigned;
            }
            if (value == "ExceptionIsVoiceMail")
            {
                return RuleFieldUri.ExceptionIsVoiceMail;
            }
            if (value == "ExceptionItemClasses")
            {
                return RuleFieldUri.ExceptionItemClasses;
            }
            if (value == "ExceptionMessageClassifications")
            {
                return RuleFieldUri.ExceptionMessageClassifications;
            }
            if (value == "ExceptionNotSentToMe")
            {
                return RuleFieldUri.ExceptionNotSentToMe;
            }
            if (value == "ExceptionSentCcMe")
            {
                return RuleFieldUri.ExceptionSentCcMe;
            }
            if (value == "ExceptionSentOnlyToMe")
            {
                return RuleFieldUri.ExceptionSentOnlyToMe;
            }
            if (value == "ExceptionSentToAddresses")
            {
                return RuleFieldUri.ExceptionSentToAddresses;
            }
            if (value == "ExceptionSentToMe")
            {
                return RuleFieldUri.ExceptionSentToMe;
            }
            if (value == "ExceptionSentToOrCcMe")
            {
                return RuleFieldUri.ExceptionSentToOrCcMe;
            }
            if (value == "ExceptionSensitivity")
            {
                return RuleFieldUri.ExceptionSensitivity;
            }
            if (value == "ExceptionWithinDateRange")
            {
                return RuleFieldUri.ExceptionWithinDateRange;
            }
            if (value == "ExceptionWithinSizeRange")
            {
                return RuleFieldUri.ExceptionWithinSizeRange;
            }
            // Names prefixed with "Action" follow. Each literal maps to the enum member whose
            // identifier is spelled the same. A new member added to RuleFieldUri is only reachable
            // from text once a branch with its exact spelling is inserted ahead of the final
            // return; otherwise its name resolves to Exceptions.
            if (value == "ActionAssignCategories")
            {
                return RuleFieldUri.ActionAssignCategories;
            }
            if (value == "ActionCopyToFolder")
            {
                return RuleFieldUri.ActionCopyToFolder;
            }
            if (value == "ActionDelete")
            {
                return RuleFieldUri.ActionDelete;
            }
            if (value == "ActionForwardAsAttachmentToRecipients")
            {
                return RuleFieldUri.ActionForwardAsAttachmentToRecipients;
            }
            if (value == "ActionForwardToRecipients")
            {
                return RuleFieldUri.ActionForwardToRecipients;
            }
            if (value == "ActionMarkImportance")
            {
                return RuleFieldUri.ActionMarkImportance;
            }
            if (value == "ActionMarkAsRead")
            {
                return RuleFieldUri.ActionMarkAsRead;
            }
            if (value == "ActionMoveToFolder")
            {
                return RuleFieldUri.ActionMoveToFolder;
            }
            if (value == "ActionPermanentDelete")
            {
                return RuleFieldUri.ActionPermanentDelete;
            }
            if (value == "ActionRedirectToRecipients")
            {
                return RuleFieldUri.ActionRedirectToRecipients;
            }
            if (value == "ActionSendSMSAlertToRecipients")
            {
                return RuleFieldUri.ActionSendSMSAlertToRecipients;
            }
            if (value == "ActionServerReplyWithMessage")
            {
                return RuleFieldUri.ActionServerReplyWithMessage;
            }
            if (value == "ActionStopProcessingRules")
            {
                return RuleFieldUri.ActionStopProcessingRules;
            }
            // Two more names without a prefix are tested after all the prefixed blocks. Their
            // position only affects how many comparisons run before they are reached.
            if (value == "IsEnabled")
            {
                return RuleFieldUri.IsEnabled;
            }
            if (value == "IsInError")
            {
                return RuleFieldUri.IsInError;
            }
            // "Conditions" is the last literal tested. Like "Actions", the match is exact, so
            // names such as "ConditionSentToMe" were already resolved above and never reach this
            // point.
            if (value == "Conditions")
            {
                return RuleFieldUri.Conditions;
            }
            // Default for every input that matched none of the 89 literals above, including null,
            // empty, mis-cased or padded strings, and "Exceptions" itself, which has no branch of
            // its own. Worked example: "Exceptions" fails all 89 comparisons and arrives here,
            // giving RuleFieldUri.Exceptions. "Exception" without the s takes the same path to the
            // same result.
            return RuleFieldUri.Exceptions;
        }
    }
}
