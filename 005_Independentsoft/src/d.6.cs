/// <summary>
/// Turns a RuleFieldUri enum value into a string by choosing one fixed integer for each enum member
/// and returning whatever aa.ecv gives for that integer. The single static method aww is a plain
/// lookup: it keeps no state and reads nothing but its argument and the result of that one call.
/// Rule-level members, the matching condition and exception families, the action family and a few
/// status members each have their own case, and anything unmatched takes a shared default. Callers
/// get the string directly, so the text for a member can change only through the integer passed
/// here or through aa.ecv itself.
/// </summary>
internal class d {
    /// <summary>
    /// Each branch returns at once, so exactly one call to aa.ecv is made per invocation. For
    /// example, aww(RuleFieldUri.Priority) matches the third case, evaluates aa.ecv(56100) and
    /// returns that string without testing later labels. Because the switch has a default, the
    /// method itself has no branch that throws or ends without a value, whatever enum value it
    /// receives.
    /// </summary>
    internal static string aww(Independentsoft.Exchange.RuleFieldUri value) {
        switch (value) {
          // The first five members describe the rule as a whole rather than a single condition,
          // exception or action. Actions here is a separate member from the individual Action
          // entries further down, and it gets its own argument.
          case Independentsoft.Exchange.RuleFieldUri.RuleId:
            return aa.ecv(56109);
          case Independentsoft.Exchange.RuleFieldUri.DisplayName:
            return aa.ecv(19409);
          case Independentsoft.Exchange.RuleFieldUri.Priority:
            return aa.ecv(56100);
          case Independentsoft.Exchange.RuleFieldUri.IsNotSupported:
            return aa.ecv(56125);
          case Independentsoft.Exchange.RuleFieldUri.Actions:
            return aa.ecv(56076);
          // From here to ConditionWithinSizeRange, the condition members run in the same order as
          // the exception members that follow. Every member still has its own integer:
          // ConditionCategories passes 56068 while ExceptionCategories passes 56971, so editing
          // one family's entry leaves its twin untouched.
          case Independentsoft.Exchange.RuleFieldUri.ConditionCategories:
            return aa.ecv(56068);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsBodyStrings:
            return aa.ecv(56169);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsHeaderStrings:
            return aa.ecv(56183);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsRecipientStrings:
            return aa.ecv(56151);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSenderStrings:
            return aa.ecv(56202);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectOrBodyStrings:
            return aa.ecv(56298);
          case Independentsoft.Exchange.RuleFieldUri.ConditionContainsSubjectStrings:
            return aa.ecv(56257);
          case Independentsoft.Exchange.RuleFieldUri.ConditionFlaggedForAction:
            return aa.ecv(55330);
          case Independentsoft.Exchange.RuleFieldUri.ConditionFromAddresses:
            return aa.ecv(55309);
          case Independentsoft.Exchange.RuleFieldUri.ConditionFromConnectedAccounts:
            return aa.ecv(55317);
          case Independentsoft.Exchange.RuleFieldUri.ConditionHasAttachments:
            return aa.ecv(55413);
          case Independentsoft.Exchange.RuleFieldUri.ConditionImportance:
            return aa.ecv(55390);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsApprovalRequest:
            return aa.ecv(55459);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticForward:
            return aa.ecv(55439);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsAutomaticReply:
            return aa.ecv(55532);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsEncrypted:
            return aa.ecv(55543);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingRequest:
            return aa.ecv(55517);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsMeetingResponse:
            return aa.ecv(55608);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsNDR:
            return aa.ecv(55556);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsPermissionControlled:
            return aa.ecv(55572);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsReadReceipt:
            return aa.ecv(55669);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsSigned:
            return aa.ecv(55645);
          case Independentsoft.Exchange.RuleFieldUri.ConditionIsVoiceMail:
            return aa.ecv(55712);
          case Independentsoft.Exchange.RuleFieldUri.ConditionItemClasses:
            return aa.ecv(55734);
          case Independentsoft.Exchange.RuleFieldUri.ConditionMessageClassifications:
            return aa.ecv(55708);
          case Independentsoft.Exchange.RuleFieldUri.ConditionNotSentToMe:
            return aa.ecv(55805);
          case Independentsoft.Exchange.RuleFieldUri.ConditionSentCcMe:
            return aa.ecv(55747);
          case Independentsoft.Exchange.RuleFieldUri.ConditionSentOnlyToMe:
            return aa.ecv(55766);
          // The integers do not rise with the case order; ConditionSentOnlyToMe uses 55766 and the
          // next case jumps to 56893. An argument therefore cannot be worked out from a member's
          // position and has to be read from its own case.
          case Independentsoft.Exchange.RuleFieldUri.ConditionSentToAddresses:
            return aa.ecv(56893);
          case Independentsoft.Exchange.RuleFieldUri.ConditionSentToMe:
            return aa.ecv(56839);
          case Independentsoft.Exchange.RuleFieldUri.ConditionSentToOrCcMe:
            return aa.ecv(56938);
          case Independentsoft.Exchange.RuleFieldUri.ConditionSensitivity:
            return aa.ecv(56945);
          case Independentsoft.Exchange.RuleFieldUri.ConditionWithinDateRange:
            return aa.ecv(56903);
          case Independentsoft.Exchange.RuleFieldUri.ConditionWithinSizeRange:
            return aa.ecv(56993);
          // Exception members mirror the condition list one for one, with 34 entries in each
          // family. A RuleFieldUri member with no case here is not rejected; it falls through to
          // the default instead.
          case Independentsoft.Exchange.RuleFieldUri.ExceptionCategories:
            return aa.ecv(56971);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsBodyStrings:
            return aa.ecv(56976);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsHeaderStrings:
            return aa.ecv(57086);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsRecipientStrings:
            return aa.ecv(57054);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSenderStrings:
            return aa.ecv(57137);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectOrBodyStrings:
            return aa.ecv(57105);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionContainsSubjectStrings:
            return aa.ecv(57160);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionFlaggedForAction:
            return aa.ecv(57257);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionFromAddresses:
            return aa.ecv(57268);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionFromConnectedAccounts:
            return aa.ecv(57244);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionHasAttachments:
            return aa.ecv(57340);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionImportance:
            return aa.ecv(57285);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsApprovalRequest:
            return aa.ecv(56362);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticForward:
            return aa.ecv(56374);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsAutomaticReply:
            return aa.ecv(56339);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsEncrypted:
            return aa.ecv(56446);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingRequest:
            return aa.ecv(56388);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsMeetingResponse:
            return aa.ecv(56495);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsNDR:
            return aa.ecv(56459);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsPermissionControlled:
            return aa.ecv(56475);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsReadReceipt:
            return aa.ecv(56572);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsSigned:
            return aa.ecv(56516);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionIsVoiceMail:
            return aa.ecv(56535);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionItemClasses:
            return aa.ecv(56637);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionMessageClassifications:
            return aa.ecv(56579);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionNotSentToMe:
            return aa.ecv(56676);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSentCcMe:
            return aa.ecv(56650);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSentOnlyToMe:
            return aa.ecv(56669);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToAddresses:
            return aa.ecv(56740);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToMe:
            return aa.ecv(56718);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSentToOrCcMe:
            return aa.ecv(56721);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionSensitivity:
            return aa.ecv(56824);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionWithinDateRange:
            return aa.ecv(56782);
          case Independentsoft.Exchange.RuleFieldUri.ExceptionWithinSizeRange:
            return aa.ecv(53800);
          // The action members each map to their own integer, separate from the one used by the
          // Actions member near the top. Changing the string returned for that member therefore
          // does not affect any single action's string.
          case Independentsoft.Exchange.RuleFieldUri.ActionAssignCategories:
            return aa.ecv(53810);
          case Independentsoft.Exchange.RuleFieldUri.ActionCopyToFolder:
            return aa.ecv(53786);
          case Independentsoft.Exchange.RuleFieldUri.ActionDelete:
            return aa.ecv(53870);
          case Independentsoft.Exchange.RuleFieldUri.ActionForwardAsAttachmentToRecipients:
            return aa.ecv(53884);
          case Independentsoft.Exchange.RuleFieldUri.ActionForwardToRecipients:
            return aa.ecv(53843);
          case Independentsoft.Exchange.RuleFieldUri.ActionMarkImportance:
            return aa.ecv(53950);
          case Independentsoft.Exchange.RuleFieldUri.ActionMarkAsRead:
            return aa.ecv(53892);
          case Independentsoft.Exchange.RuleFieldUri.ActionMoveToFolder:
            return aa.ecv(53910);
          case Independentsoft.Exchange.RuleFieldUri.ActionPermanentDelete:
            return aa.ecv(54010);
          case Independentsoft.Exchange.RuleFieldUri.ActionRedirectToRecipients:
            return aa.ecv(53953);
          case Independentsoft.Exchange.RuleFieldUri.ActionSendSMSAlertToRecipients:
            return aa.ecv(54061);
          case Independentsoft.Exchange.RuleFieldUri.ActionServerReplyWithMessage:
            return aa.ecv(54029);
          case Independentsoft.Exchange.RuleFieldUri.ActionStopProcessingRules:
            return aa.ecv(54123);
          // IsEnabled, IsInError and Conditions are listed after the actions. Case order does not
          // affect which label matches, so their position has no effect. Conditions is also
          // independent of the individual Condition entries above.
          case Independentsoft.Exchange.RuleFieldUri.IsEnabled:
            return aa.ecv(54134);
          case Independentsoft.Exchange.RuleFieldUri.IsInError:
            return aa.ecv(54080);
          case Independentsoft.Exchange.RuleFieldUri.Conditions:
            return aa.ecv(54106);
          // Any value without a case lands here. That includes a RuleFieldUri member that has no
          // label in this switch, or an integer cast to the enum that matches no member, such as
          // (RuleFieldUri)(-1) when no member has that value. All of these share the string from
          // aa.ecv(54101), so the result alone does not show which input produced it.
          default:
            return aa.ecv(54101);
        }
    }
}
