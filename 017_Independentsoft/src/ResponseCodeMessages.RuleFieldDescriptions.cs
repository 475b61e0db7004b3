internal partial class ResponseCodeMessages {
    /// <summary>
    /// Returns a text for one rule field by passing a fixed integer key to StringLookup.hgy and
    /// handing back whatever that call gives, with no caching or other work. The method is static
    /// and keeps no state, so its result depends only on the field passed in and on that lookup.
    /// Because RuleFieldUri is an enum, a value type, the argument can never be null, so no null
    /// check is needed.
    /// </summary>
    internal static string GetRuleFieldDescription(Independentsoft.Exchange.RuleFieldUri field) {
        // Every case returns at once, so no case falls into the next and no break statements are
        // needed. C# rejects two case labels with the same constant value, so each enum member can
        // be listed only once here. The keys are written by hand and follow no numeric order; for
        // example, 49271, 20874 and 49278 appear back to back. A new member's key therefore cannot
        // be worked out from its neighbours and must be added as its own case.
        switch (field) {
        // The first five cases cover rule-level fields: the id, display name, priority, the
        // not-supported flag and the whole Actions collection. The Conditions collection and the
        // IsEnabled and IsInError flags sit at the end of the switch instead. Case order does not
        // change the result, because the switch jumps straight to the matching label.
        case Independentsoft.Exchange.RuleFieldUri.RuleId:
            return StringLookup.hgy(49271);
        case Independentsoft.Exchange.RuleFieldUri.DisplayName:
            return StringLookup.hgy(20874);
        case Independentsoft.Exchange.RuleFieldUri.Priority:
            return StringLookup.hgy(49278);
        case Independentsoft.Exchange.RuleFieldUri.IsNotSupported:
            return StringLookup.hgy(49255);
        // Actions stands for the whole actions collection and has its own key, separate from the
        // thirteen Action* cases further down. Those cases each map one particular action.
        case Independentsoft.Exchange.RuleFieldUri.Actions:
            return StringLookup.hgy(49238);
        // The Condition* block has thirty-four cases. The Exception* block below has the same
        // thirty-four suffixes in the same order, from Categories through WithinSizeRange, but
        // every key differs from its counterpart. Adding a condition field usually means adding
        // its matching exception case as well.
        case Independentsoft.Exchange.RuleFieldUri.ConditionCategories:
            return StringLookup.hgy(49246);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsBodyStrings:
            return StringLookup.hgy(49227);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsHeaderStrings:
            return StringLookup.hgy(49193);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsRecipientStrings:
            return StringLookup.hgy(49161);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSenderStrings:
            return StringLookup.hgy(49620);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectOrBodyStrings:
            return StringLookup.hgy(49588);
        case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectStrings:
            return StringLookup.hgy(49555);
        case Independentsoft.Exchange.RuleFieldUri.ConditionFlaggedForAction:
            return StringLookup.hgy(49532);
        case Independentsoft.Exchange.RuleFieldUri.ConditionFromAddresses:
            return StringLookup.hgy(49495);
        case Independentsoft.Exchange.RuleFieldUri.ConditionFromConnectedAccounts:
            return StringLookup.hgy(49487);
        case Independentsoft.Exchange.RuleFieldUri.ConditionHasAttachments:
            return StringLookup.hgy(49455);
        case Independentsoft.Exchange.RuleFieldUri.ConditionImportance:
            return StringLookup.hgy(49408);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsApprovalRequest:
            return StringLookup.hgy(49917);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticForward:
            return StringLookup.hgy(49873);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticReply:
            return StringLookup.hgy(49846);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsEncrypted:
            return StringLookup.hgy(49833);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingRequest:
            return StringLookup.hgy(49799);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingResponse:
            return StringLookup.hgy(49786);
        // ConditionIsNDR keeps its odd capitals as the enum declares them. The case label must
        // match the member name exactly, or the code will not compile.
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsNDR:
            return StringLookup.hgy(49758);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsPermissionControlled:
            return StringLookup.hgy(49742);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsReadReceipt:
            return StringLookup.hgy(49711);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsSigned:
            return StringLookup.hgy(49671);
        case Independentsoft.Exchange.RuleFieldUri.ConditionIsVoiceMail:
            return StringLookup.hgy(50162);
        case Independentsoft.Exchange.RuleFieldUri.ConditionItemClasses:
            return StringLookup.hgy(50152);
        case Independentsoft.Exchange.RuleFieldUri.ConditionMessageClassifications:
            return StringLookup.hgy(50118);
        case Independentsoft.Exchange.RuleFieldUri.ConditionNotSentToMe:
            return StringLookup.hgy(50087);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSentCcMe:
            return StringLookup.hgy(50077);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSentOnlyToMe:
            return StringLookup.hgy(50056);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSentToAddresses:
            return StringLookup.hgy(50023);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSentToMe:
            return StringLookup.hgy(50009);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSentToOrCcMe:
            return StringLookup.hgy(49972);
        case Independentsoft.Exchange.RuleFieldUri.ConditionSensitivity:
            return StringLookup.hgy(49955);
        case Independentsoft.Exchange.RuleFieldUri.ConditionWithinDateRange:
            return StringLookup.hgy(49945);
        case Independentsoft.Exchange.RuleFieldUri.ConditionWithinSizeRange:
            return StringLookup.hgy(50419);
        // The Exception* block lines up one to one with the Condition* block above. For example,
        // ConditionCategories maps to key 49246 while ExceptionCategories maps to 50389. Keys
        // cannot be copied across the two blocks, and the gap between paired keys is not constant.
        case Independentsoft.Exchange.RuleFieldUri.ExceptionCategories:
            return StringLookup.hgy(50389);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsBodyStrings:
            return StringLookup.hgy(50370);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsHeaderStrings:
            return StringLookup.hgy(50336);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsRecipientStrings:
            return StringLookup.hgy(50304);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSenderStrings:
            return StringLookup.hgy(50275);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectOrBodyStrings:
            return StringLookup.hgy(50243);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectStrings:
            return StringLookup.hgy(50218);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionFlaggedForAction:
            return StringLookup.hgy(50187);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionFromAddresses:
            return StringLookup.hgy(50670);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionFromConnectedAccounts:
            return StringLookup.hgy(50630);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionHasAttachments:
            return StringLookup.hgy(50598);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionImportance:
            return StringLookup.hgy(50591);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsApprovalRequest:
            return StringLookup.hgy(50548);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticForward:
            return StringLookup.hgy(50536);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticReply:
            return StringLookup.hgy(50509);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsEncrypted:
            return StringLookup.hgy(50464);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingRequest:
            return StringLookup.hgy(50462);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingResponse:
            return StringLookup.hgy(50929);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsNDR:
            return StringLookup.hgy(50901);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsPermissionControlled:
            return StringLookup.hgy(50885);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsReadReceipt:
            return StringLookup.hgy(50854);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsSigned:
            return StringLookup.hgy(50846);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionIsVoiceMail:
            return StringLookup.hgy(50825);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionItemClasses:
            return StringLookup.hgy(50791);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionMessageClassifications:
            return StringLookup.hgy(50781);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionNotSentToMe:
            return StringLookup.hgy(50750);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSentCcMe:
            return StringLookup.hgy(50708);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSentOnlyToMe:
            return StringLookup.hgy(50695);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToAddresses:
            return StringLookup.hgy(51198);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToMe:
            return StringLookup.hgy(51152);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToOrCcMe:
            return StringLookup.hgy(51139);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionSensitivity:
            return StringLookup.hgy(51130);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionWithinDateRange:
            return StringLookup.hgy(51088);
        case Independentsoft.Exchange.RuleFieldUri.ExceptionWithinSizeRange:
            return StringLookup.hgy(51082);
        // The Action* block has thirteen cases, from ActionAssignCategories to
        // ActionStopProcessingRules. Their keys jump from the 50900s to the 55000s partway through
        // the block, after ActionForwardToRecipients at 50957. This is one more sign that keys are
        // assigned case by case and not by position.
        case Independentsoft.Exchange.RuleFieldUri.ActionAssignCategories:
            return StringLookup.hgy(51052);
        case Independentsoft.Exchange.RuleFieldUri.ActionCopyToFolder:
            return StringLookup.hgy(51012);
        case Independentsoft.Exchange.RuleFieldUri.ActionDelete:
            return StringLookup.hgy(50992);
        case Independentsoft.Exchange.RuleFieldUri.ActionForwardAsAttachmentToRecipients:
            return StringLookup.hgy(50982);
        case Independentsoft.Exchange.RuleFieldUri.ActionForwardToRecipients:
            return StringLookup.hgy(50957);
        case Independentsoft.Exchange.RuleFieldUri.ActionMarkImportance:
            return StringLookup.hgy(55520);
        case Independentsoft.Exchange.RuleFieldUri.ActionMarkAsRead:
            return StringLookup.hgy(55518);
        case Independentsoft.Exchange.RuleFieldUri.ActionMoveToFolder:
            return StringLookup.hgy(55496);
        case Independentsoft.Exchange.RuleFieldUri.ActionPermanentDelete:
            return StringLookup.hgy(55460);
        case Independentsoft.Exchange.RuleFieldUri.ActionRedirectToRecipients:
            return StringLookup.hgy(55443);
        case Independentsoft.Exchange.RuleFieldUri.ActionSendSMSAlertToRecipients:
            return StringLookup.hgy(55415);
        case Independentsoft.Exchange.RuleFieldUri.ActionServerReplyWithMessage:
            return StringLookup.hgy(55383);
        case Independentsoft.Exchange.RuleFieldUri.ActionStopProcessingRules:
            return StringLookup.hgy(55349);
        // IsEnabled, IsInError and Conditions come after the action cases even though they are
        // rule-level fields like those at the top. Moving them would not change any result.
        case Independentsoft.Exchange.RuleFieldUri.IsEnabled:
            return StringLookup.hgy(55336);
        case Independentsoft.Exchange.RuleFieldUri.IsInError:
            return StringLookup.hgy(55314);
        // Conditions is the whole conditions collection, the counterpart of Actions near the top
        // of the switch. It is separate from the thirty-four Condition* cases.
        case Independentsoft.Exchange.RuleFieldUri.Conditions:
            return StringLookup.hgy(55300);
        // Any value without a case gets the text for key 55311. This covers an integer cast to
        // RuleFieldUri that matches no named member, and any member added to the enum later but
        // not listed here. Such a member compiles without a warning and silently gets this shared
        // text, so each new RuleFieldUri member needs its own case to get a distinct result.
        default:
            return StringLookup.hgy(55311);
        }
    }
}
