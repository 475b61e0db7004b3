/*
 * Maps a ResponseCode value to a string by comparing it with one enum member after another and
 * returning what StringDecoder.Decode yields for the integer literal paired with the first member
 * that matches. The method keeps no state and reads nothing but its argument, so the mapping
 * depends only on which member each branch tests and which literal that branch passes; the text
 * itself comes from StringDecoder.Decode alone. The tests run in a fixed order, so a value's cost
 * is its position in the chain. A value equal to none of the tested members reaches the closing
 * else, which returns a default string instead of throwing.
 */
namespace Independentsoft.Exchange
{
    public partial class EnumUtil
    {
        /// <summary>
        /// Static and internal, so callers in the same assembly use it through the class name with
        /// no EnumUtil instance. ResponseCode is an enum and so a value type, which means there is
        /// no null input to handle. The only unusual input is a value that equals none of the
        /// tested members, and the closing else covers it. Every branch ends in a return, so each
        /// call makes exactly one Decode call, and no test below the matching one is evaluated.
        /// </summary>
        internal static string ResponseCodeToString(ResponseCode value)
        {
            // The tests run strictly from top to bottom and the first one that holds wins, so
            // NoError costs one comparison and ErrorAccessDenied two. The == operator compares the
            // enum's underlying values. If two member names ever shared a value, only the earlier
            // branch could be reached and the later branch's literal would never be returned.
            // Check for such aliases before adding a member whose value repeats another's.
            if (value == ResponseCode.NoError)
            {
                // A NoError value never reaches any of the error tests below. This is the only
                // branch in the chain whose member name lacks the Error prefix, and it costs a
                // single comparison.
                return StringDecoder.Decode(469520197);
            }
            else if (value == ResponseCode.ErrorAccessDenied)
            {
                // Traced for ErrorAccessDenied: the NoError test above fails, this test holds, and
                // the method returns here after two comparisons without looking at anything
                // further down the chain.
                return StringDecoder.Decode(469527697);
            }
            else if (value == ResponseCode.ErrorAccessModeSpecified)
            {
                // ErrorAccessModeSpecified is a different member from
                // ErrorMoreThanOneAccessModeSpecified, which is tested much further down. Equality
                // is exact, so names sharing a fragment never let one member land in the other's
                // branch.
                return StringDecoder.Decode(469527721);
            }
            else if (value == ResponseCode.ErrorAccountDisabled)
            {
                // Each branch pairs exactly one member with exactly one literal. When editing a
                // branch, change the member and its literal together, or one member ends up
                // returning another member's string.
                return StringDecoder.Decode(469527886);
            }
            else if (value == ResponseCode.ErrorAddDelegatesFailed)
            {
                // ErrorAddDelegatesFailed has relatives in ErrorRemoveDelegatesFailed and
                // ErrorUpdateDelegatesFailed much later in the chain. Each has its own branch and
                // literal, so editing one leaves the others unchanged.
                return StringDecoder.Decode(469527907);
            }
            else if (value == ResponseCode.ErrorAddressSpaceNotFound)
            {
                // Within this first stretch the branches roughly follow the alphabetical order of
                // the member names. That order helps a reader find a member but plays no part in
                // choosing the result.
                return StringDecoder.Decode(469527809);
            }
            else if (value == ResponseCode.ErrorADOperation)
            {
                // The AD members come after ErrorAddressSpaceNotFound because the chain follows
                // the names, not the underlying values. Moving a branch changes only how many
                // failed tests come before it, unless two members share a value.
                return StringDecoder.Decode(469527841);
            }
            else if (value == ResponseCode.ErrorADSessionFilter)
            {
                // ErrorADSessionFilter sits between ErrorADOperation and ErrorADUnavailable. A
                // value of any of the three fails the other two tests, so the three branches are
                // independent.
                return StringDecoder.Decode(469527870);
            }
            else if (value == ResponseCode.ErrorADUnavailable)
            {
                // Worked count: ErrorADUnavailable is the ninth member tested, so a call with it
                // performs eight failing comparisons before this return.
                return StringDecoder.Decode(469528019);
            }
            else if (value == ResponseCode.ErrorAffectedTaskOccurrencesRequired)
            {
                // Worked count: ErrorAffectedTaskOccurrencesRequired is the tenth member tested. A
                // call with it makes nine failing equality checks and then returns here.
                return StringDecoder.Decode(469528042);
            }
            else if (value == ResponseCode.ErrorAttachmentNestLevelLimitExceeded)
            {
                // ErrorAttachmentNestLevelLimitExceeded and ErrorAttachmentSizeLimitExceeded share
                // a prefix but are compared independently. The chain never matches on part of a
                // name, only on the whole enum value.
                return StringDecoder.Decode(469527967);
            }
            else if (value == ResponseCode.ErrorAttachmentSizeLimitExceeded)
            {
                return StringDecoder.Decode(469528131);
            }
            else if (value == ResponseCode.ErrorAutoDiscoverFailed)
            {
                // ErrorAutoDiscoverFailed is a separate member from ErrorServiceDiscoveryFailed
                // and ErrorArchiveMailboxServiceDiscoveryFailed later on. Each one returns only
                // from its own branch.
                return StringDecoder.Decode(469528168);
            }
            else if (value == ResponseCode.ErrorAvailabilityConfigNotFound)
            {
                // ErrorAvailabilityConfigNotFound is one of many NotFound members spread through
                // the chain, such as ErrorFolderNotFound and ErrorItemNotFound. They share no
                // branch, and each must be listed for its own literal to be returned.
                return StringDecoder.Decode(469528078);
            }
            else if (value == ResponseCode.ErrorBatchProcessingStopped)
            {
                // A value that has reached this test has already failed every test above it. That
                // is true at every step, and it is why a member's position sets the cost of its
                // lookup.
                return StringDecoder.Decode(469528116);
            }
            else if (value == ResponseCode.ErrorCalendarCannotMoveOrCopyOccurrence)
            {
                // The calendar members begin here and continue for many branches. Members that
                // differ only in their last word, such as the ForAccept, ForDecline, ForRemove and
                // ForTentative variants, each need their own test, because no branch covers a
                // whole family.
                return StringDecoder.Decode(469528278);
            }
            else if (value == ResponseCode.ErrorCalendarCannotUpdateDeletedItem)
            {
                return StringDecoder.Decode(469528196);
            }
            else if (value == ResponseCode.ErrorCalendarCannotUseIdForOccurrenceId)
            {
                // ErrorCalendarCannotUseIdForOccurrenceId and
                // ErrorCalendarCannotUseIdForRecurringMasterId below are tested one after the
                // other. For either value the other test simply fails and the chain moves on.
                return StringDecoder.Decode(469528233);
            }
            else if (value == ResponseCode.ErrorCalendarCannotUseIdForRecurringMasterId)
            {
                return StringDecoder.Decode(469528415);
            }
            else if (value == ResponseCode.ErrorCalendarDurationIsTooLong)
            {
                // ErrorCalendarDurationIsTooLong and ErrorCalendarViewRangeTooBig further down are
                // different members with separate branches, even though their names describe
                // similar limits.
                return StringDecoder.Decode(469528328);
            }
            else if (value == ResponseCode.ErrorCalendarEndDateIsEarlierThanStartDate)
            {
                return StringDecoder.Decode(469528375);
            }
            else if (value == ResponseCode.ErrorCalendarFolderIsInvalidForCalendarView)
            {
                // The long calendar names are matched as whole enum values, so their length has no
                // effect on the cost of a lookup. Only the number of branches above a member
                // counts.
                return StringDecoder.Decode(469528550);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidAttributeValue)
            {
                return StringDecoder.Decode(469528464);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidDayForTimeChangePattern)
            {
                // ErrorCalendarInvalidDayForTimeChangePattern and
                // ErrorCalendarInvalidDayForWeeklyRecurrence are adjacent siblings. A value of
                // either one passes through the other's test without matching.
                return StringDecoder.Decode(469528507);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidDayForWeeklyRecurrence)
            {
                return StringDecoder.Decode(469528693);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidPropertyState)
            {
                // ErrorCalendarInvalidPropertyState and ErrorCalendarInvalidPropertyValue, tested
                // next, differ only in their last word. Each returns its own literal, and both
                // stay apart from the ErrorInvalidProperty members much further down.
                return StringDecoder.Decode(469528612);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidPropertyValue)
            {
                return StringDecoder.Decode(469528780);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidRecurrence)
            {
                // ErrorCalendarInvalidRecurrence stays apart from ErrorUnsupportedRecurrence and
                // ErrorRecurrenceHasNoOccurrence later in the chain. Each of these members is
                // handled only by its own branch.
                return StringDecoder.Decode(469528820);
            }
            else if (value == ResponseCode.ErrorCalendarInvalidTimeZone)
            {
                return StringDecoder.Decode(469528723);
            }
            else if (value == ResponseCode.ErrorCalendarIsDelegatedForAccept)
            {
                // ErrorCalendarIsDelegatedForAccept opens a run of four sibling members. A
                // matching run of IsOrganizerFor members follows shortly, and an IsCancelledFor
                // run appears near the end of the chain, away from these.
                return StringDecoder.Decode(469528764);
            }
            else if (value == ResponseCode.ErrorCalendarIsDelegatedForDecline)
            {
                return StringDecoder.Decode(469528932);
            }
            else if (value == ResponseCode.ErrorCalendarIsDelegatedForRemove)
            {
                return StringDecoder.Decode(469528847);
            }
            else if (value == ResponseCode.ErrorCalendarIsDelegatedForTentative)
            {
                // ErrorCalendarIsDelegatedForTentative closes the IsDelegatedFor run. Adding a
                // fifth variant would take a new branch, since no test matches on the shared
                // prefix.
                return StringDecoder.Decode(469528887);
            }
            else if (value == ResponseCode.ErrorCalendarIsNotOrganizer)
            {
                // ErrorCalendarIsNotOrganizer separates the IsDelegatedFor and IsOrganizerFor
                // runs. It matches only itself and never any IsOrganizerFor variant.
                return StringDecoder.Decode(469529048);
            }
            else if (value == ResponseCode.ErrorCalendarIsOrganizerForAccept)
            {
                // ErrorCalendarIsOrganizerForAccept starts the second four-member run. Its
                // siblings follow in the order Decline, Remove, Tentative, the same order as the
                // IsDelegatedFor run above.
                return StringDecoder.Decode(469529082);
            }
            else if (value == ResponseCode.ErrorCalendarIsOrganizerForDecline)
            {
                return StringDecoder.Decode(469528994);
            }
            else if (value == ResponseCode.ErrorCalendarIsOrganizerForRemove)
            {
                return StringDecoder.Decode(469529173);
            }
            else if (value == ResponseCode.ErrorCalendarIsOrganizerForTentative)
            {
                // This closes the IsOrganizerFor run. A value of
                // ErrorCalendarIsCancelledForTentative fails this test and keeps going to the late
                // branch that lists it.
                return StringDecoder.Decode(469529213);
            }
            else if (value == ResponseCode.ErrorCalendarMeetingRequestIsOutOfDate)
            {
                return StringDecoder.Decode(469529126);
            }
            else if (value == ResponseCode.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange)
            {
                // ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange and
                // ErrorCalendarOccurrenceIsDeletedFromRecurrence share a long prefix. Because the
                // comparison is on values, neither name shadows the other.
                return StringDecoder.Decode(469529301);
            }
            else if (value == ResponseCode.ErrorCalendarOccurrenceIsDeletedFromRecurrence)
            {
                return StringDecoder.Decode(469529228);
            }
            else if (value == ResponseCode.ErrorCalendarOutOfRange)
            {
                // ErrorCalendarOutOfRange and ErrorValueOutOfRange near the end of the chain are
                // different members. A value of one never reaches the other's return.
                return StringDecoder.Decode(469529275);
            }
            else if (value == ResponseCode.ErrorCalendarViewRangeTooBig)
            {
                return StringDecoder.Decode(469529433);
            }
            else if (value == ResponseCode.ErrorCannotCreateCalendarItemInNonCalendarFolder)
            {
                // The CannotCreate members here each name a different kind of item or folder. A
                // value for one kind fails the tests for the others, so their order only changes
                // comparison counts.
                return StringDecoder.Decode(469529466);
            }
            else if (value == ResponseCode.ErrorCannotCreateContactInNonContactFolder)
            {
                return StringDecoder.Decode(469529395);
            }
            else if (value == ResponseCode.ErrorCannotCreatePostItemInNonMailFolder)
            {
                return StringDecoder.Decode(469529570);
            }
            else if (value == ResponseCode.ErrorCannotCreateTaskInNonTaskFolder)
            {
                return StringDecoder.Decode(469529491);
            }
            else if (value == ResponseCode.ErrorCannotDeleteObject)
            {
                // ErrorCannotDeleteObject and ErrorCannotDeleteTaskOccurrence, tested next, are
                // separate members. Neither is related by code to ErrorDeleteItemsFailed or
                // ErrorDeleteDistinguishedFolder later on.
                return StringDecoder.Decode(469529668);
            }
            else if (value == ResponseCode.ErrorCannotDeleteTaskOccurrence)
            {
                return StringDecoder.Decode(469529690);
            }
            else if (value == ResponseCode.ErrorCannotOpenFileAttachment)
            {
                // ErrorCannotOpenFileAttachment is matched only by its own value.
                // Attachment-related members elsewhere, such as ErrorInvalidAttachmentId, have
                // their own branches.
                return StringDecoder.Decode(469529600);
            }
            else if (value == ResponseCode.ErrorCannotSetCalendarPermissionOnNonCalendarFolder)
            {
                // ErrorCannotSetCalendarPermissionOnNonCalendarFolder and the member tested next
                // are near-mirror names. Editing either branch means checking that member and
                // literal still belong together, or each name would return the other's string.
                return StringDecoder.Decode(469529644);
            }
            else if (value == ResponseCode.ErrorCannotSetNonCalendarPermissionOnCalendarFolder)
            {
                return StringDecoder.Decode(469529830);
            }
            else if (value == ResponseCode.ErrorCannotSetPermissionUnknownEntries)
            {
                // ErrorCannotSetPermissionUnknownEntries closes the CannotSet group. It shares no
                // branch with ErrorInvalidPermissionSettings or ErrorPermissionNotAllowedByPolicy.
                return StringDecoder.Decode(469529752);
            }
            else if (value == ResponseCode.ErrorCannotUseFolderIdForItemId)
            {
                // ErrorCannotUseFolderIdForItemId and ErrorCannotUseItemIdForFolderId, tested
                // next, are mirror names. The exact comparison keeps them apart, but their
                // literals must not be swapped when they are edited.
                return StringDecoder.Decode(469529935);
            }
            else if (value == ResponseCode.ErrorCannotUseItemIdForFolderId)
            {
                return StringDecoder.Decode(469529973);
            }
            else if (value == ResponseCode.ErrorChangeKeyRequired)
            {
                // ErrorChangeKeyRequired is tested before
                // ErrorChangeKeyRequiredForWriteOperations. A value of the longer member fails
                // here because the whole value is compared, not the start of the name.
                return StringDecoder.Decode(469529875);
            }
            else if (value == ResponseCode.ErrorChangeKeyRequiredForWriteOperations)
            {
                return StringDecoder.Decode(469529910);
            }
            else if (value == ResponseCode.ErrorConnectionFailed)
            {
                // ErrorConnectionFailed is distinct from ErrorExceededConnectionCount and
                // ErrorNewEventStreamConnectionOpened later in the chain. Each returns from its
                // own branch only.
                return StringDecoder.Decode(469530087);
            }
            else if (value == ResponseCode.ErrorContentConversionFailed)
            {
                // ErrorContentConversionFailed and ErrorMimeContentConversionFailed further down
                // are separate members. Neither one's test can return the other's literal.
                return StringDecoder.Decode(469530107);
            }
            else if (value == ResponseCode.ErrorCorruptData)
            {
                return StringDecoder.Decode(469530020);
            }
            else if (value == ResponseCode.ErrorCreateItemAccessDenied)
            {
                return StringDecoder.Decode(469530045);
            }
            else if (value == ResponseCode.ErrorCreateManagedFolderPartialCompletion)
            {
                // ErrorCreateManagedFolderPartialCompletion begins a set of ManagedFolder members
                // scattered through the chain, such as ErrorManagedFolderAlreadyExists and
                // ErrorMissingManagedFolderId. Each is matched by its own test.
                return StringDecoder.Decode(469530207);
            }
            else if (value == ResponseCode.ErrorCreateSubfolderAccessDenied)
            {
                return StringDecoder.Decode(469530127);
            }
            else if (value == ResponseCode.ErrorCrossMailboxMoveCopy)
            {
                // ErrorCrossMailboxMoveCopy and ErrorMoveCopyFailed later are separate members. A
                // value of one does not match the other's test.
                return StringDecoder.Decode(469530164);
            }
            else if (value == ResponseCode.ErrorDataSizeLimitExceeded)
            {
                // ErrorDataSizeLimitExceeded stays apart from the attachment and message size
                // members elsewhere in the chain. Each size-related member returns only its own
                // literal.
                return StringDecoder.Decode(469530324);
            }
            else if (value == ResponseCode.ErrorDataSourceOperation)
            {
                return StringDecoder.Decode(469530359);
            }
            else if (value == ResponseCode.ErrorDelegateAlreadyExists)
            {
                // The Delegate members from here on are tested one after another. Adding a new
                // Delegate member needs one new branch anywhere before the closing else, because
                // no test covers the group.
                return StringDecoder.Decode(469530260);
            }
            else if (value == ResponseCode.ErrorDelegateCannotAddOwner)
            {
                return StringDecoder.Decode(469530295);
            }
            else if (value == ResponseCode.ErrorDelegateMissingConfiguration)
            {
                return StringDecoder.Decode(469530449);
            }
            else if (value == ResponseCode.ErrorDelegateNoUser)
            {
                // Worked count: ErrorDelegateNoUser is the seventy-000th...
                return StringDecoder.Decode(469530489);
            }
            else if (value == ResponseCode.ErrorDelegateValidationFailed)
            {
                return StringDecoder.Decode(469530387);
            }
            else if (value == ResponseCode.ErrorDeleteDistinguishedFolder)
            {
                return StringDecoder.Decode(469530431);
            }
            else if (value == ResponseCode.ErrorDeleteItemsFailed)
            {
                // Worked count: ErrorDeleteItemsFailed is the seventy-third member tested, so a
                // call with it makes seventy-two failing comparisons before returning here.
                return StringDecoder.Decode(469530586);
            }
            else if (value == ResponseCode.ErrorDistinguishedUserNotSupported)
            {
                return StringDecoder.Decode(469530617);
            }
            else if (value == ResponseCode.ErrorDuplicateInputFolderNames)
            {
                // ErrorDuplicateInputFolderNames and ErrorDuplicateUserIdsSpecified are neighbours
                // here. ErrorDuplicateSOAPHeader and ErrorDuplicateLegacyDistinguishedName sit far
                // below in the tail and are reached only after all of these fail.
                return StringDecoder.Decode(469530528);
            }
            else if (value == ResponseCode.ErrorDuplicateUserIdsSpecified)
            {
                return StringDecoder.Decode(469530703);
            }
            else if (value == ResponseCode.ErrorEmailAddressMismatch)
            {
                return StringDecoder.Decode(469530730);
            }
            else if (value == ResponseCode.ErrorEventNotFound)
            {
                // ErrorEventNotFound is distinct from ErrorReadEventsFailed and
                // ErrorMissedNotificationEvents later. Each has its own equality test.
                return StringDecoder.Decode(469530634);
            }
            else if (value == ResponseCode.ErrorExpiredSubscription)
            {
                // ErrorExpiredSubscription begins a scatter of subscription members across the
                // chain, such as ErrorInvalidSubscription, ErrorSubscriptionNotFound and
                // ErrorSubscriptionUnsubscribed. Each one returns only from its own branch.
                return StringDecoder.Decode(469530669);
            }
            else if (value == ResponseCode.ErrorFolderCorrupt)
            {
                return StringDecoder.Decode(469530818);
            }
            else if (value == ResponseCode.ErrorFolderExists)
            {
                // ErrorFolderExists and ErrorManagedFolderAlreadyExists later are separate
                // members. The exact comparison keeps the plain folder case from matching the
                // managed one.
                return StringDecoder.Decode(469530853);
            }
            else if (value == ResponseCode.ErrorFolderNotFound)
            {
                return StringDecoder.Decode(469530877);
            }
            else if (value == ResponseCode.ErrorFolderPropertRequestFailed)
            {
                // ErrorFolderPropertRequestFailed is used exactly as the enum names it. Callers
                // must pass that member, and the text returned comes from Decode, not from the
                // member's spelling.
                return StringDecoder.Decode(469530775);
            }
            else if (value == ResponseCode.ErrorFolderSave)
            {
                return StringDecoder.Decode(469530813);
            }
            else if (value == ResponseCode.ErrorFolderSaveFailed)
            {
                // ErrorFolderSave, ErrorFolderSaveFailed and ErrorFolderSavePropertyError are
                // three distinct members tested in that order. An ErrorFolderSaveFailed value
                // fails the ErrorFolderSave test above because comparison is by whole value, not
                // by prefix.
                return StringDecoder.Decode(469530955);
            }
            else if (value == ResponseCode.ErrorFolderSavePropertyError)
            {
                return StringDecoder.Decode(469530991);
            }
            else if (value == ResponseCode.ErrorFreeBusyGenerationFailed)
            {
                // ErrorFreeBusyGenerationFailed is one of several FreeBusy members, alongside
                // ErrorInvalidFreeBusyViewType, ErrorNoFreeBusyAccess and
                // ErrorFreeBusyDLLimitReached in the tail. They share no logic, only similar
                // names.
                return StringDecoder.Decode(469530888);
            }
            else if (value == ResponseCode.ErrorGetServerSecurityDescriptorFailed)
            {
                return StringDecoder.Decode(469530932);
            }
            else if (value == ResponseCode.ErrorImpersonateUserDenied)
            {
                // ErrorImpersonateUserDenied, ErrorImpersonationDenied and
                // ErrorImpersonationFailed are three neighbouring members with near-identical
                // names. A value of any one reaches only its own return.
                return StringDecoder.Decode(469531099);
            }
            else if (value == ResponseCode.ErrorImpersonationDenied)
            {
                return StringDecoder.Decode(469531130);
            }
            else if (value == ResponseCode.ErrorImpersonationFailed)
            {
                return StringDecoder.Decode(469531035);
            }
            else if (value == ResponseCode.ErrorIncorrectSchemaVersion)
            {
                // ErrorIncorrectSchemaVersion stays apart from ErrorInvalidServerVersion,
                // ErrorWrongServerVersion and the schema validation members elsewhere.
                // Version-related names are matched one by one.
                return StringDecoder.Decode(469531064);
            }
            else if (value == ResponseCode.ErrorIncorrectUpdatePropertyCount)
            {
                return StringDecoder.Decode(469531226);
            }
            else if (value == ResponseCode.ErrorIndividualMailboxLimitReached)
            {
                // ErrorIndividualMailboxLimitReached stands apart from ErrorImContactLimitReached
                // and ErrorImGroupLimitReached, which sit in the second run much later. Each
                // LimitReached member has its own branch.
                return StringDecoder.Decode(469531138);
            }
            else if (value == ResponseCode.ErrorInsufficientResources)
            {
                return StringDecoder.Decode(469531189);
            }
            else if (value == ResponseCode.ErrorInternalServerError)
            {
                // ErrorInternalServerError and ErrorInternalServerTransientError, tested next,
                // differ by one word. Because the comparison is exact, neither value reaches the
                // other's branch.
                return StringDecoder.Decode(469531348);
            }
            else if (value == ResponseCode.ErrorInternalServerTransientError)
            {
                return StringDecoder.Decode(469531381);
            }
            else if (value == ResponseCode.ErrorInvalidAccessLevel)
            {
                // The long run of ErrorInvalid members starts around here and covers most of this
                // stretch of the chain. A value from late in the run passes every earlier
                // ErrorInvalid test before matching.
                return StringDecoder.Decode(469531293);
            }
            else if (value == ResponseCode.ErrorInvalidAttachmentId)
            {
                return StringDecoder.Decode(469531315);
            }
            else if (value == ResponseCode.ErrorInvalidAttachmentSubfilter)
            {
                // ErrorInvalidAttachmentSubfilter is tested before
                // ErrorInvalidAttachmentSubfilterTextFilter. The longer member fails here and
                // matches one branch later.
                return StringDecoder.Decode(469531472);
            }
            else if (value == ResponseCode.ErrorInvalidAttachmentSubfilterTextFilter)
            {
                return StringDecoder.Decode(469531518);
            }
            else if (value == ResponseCode.ErrorInvalidAuthorizationContext)
            {
                // ErrorInvalidAuthorizationContext and ErrorInvalidClientSecurityContext are
                // separate members, as are ErrorInvalidNetworkServiceContext and
                // ErrorInvalidProxySecurityContext later in this run.
                return StringDecoder.Decode(469531438);
            }
            else if (value == ResponseCode.ErrorInvalidChangeKey)
            {
                return StringDecoder.Decode(469531607);
            }
            else if (value == ResponseCode.ErrorInvalidClientSecurityContext)
            {
                return StringDecoder.Decode(469531627);
            }
            else if (value == ResponseCode.ErrorInvalidCompleteDate)
            {
                return StringDecoder.Decode(469531539);
            }
            else if (value == ResponseCode.ErrorInvalidCrossForestCredentials)
            {
                // ErrorInvalidCrossForestCredentials is a single member tested once. Its value
                // returns here and no later branch is evaluated.
                return StringDecoder.Decode(469531568);
            }
            else if (value == ResponseCode.ErrorInvalidDelegatePermission)
            {
                return StringDecoder.Decode(469531739);
            }
            else if (value == ResponseCode.ErrorInvalidDelegateUserId)
            {
                // ErrorInvalidDelegateUserId and ErrorInvalidDelegatePermission just above sit in
                // this ErrorInvalid run, apart from the ErrorDelegate members earlier in the
                // chain.
                return StringDecoder.Decode(469531654);
            }
            else if (value == ResponseCode.ErrorInvalidExchangeImpersonationHeaderData)
            {
                return StringDecoder.Decode(469531681);
            }
            else if (value == ResponseCode.ErrorInvalidExcludesRestriction)
            {
                // ErrorInvalidExcludesRestriction stays apart from ErrorInvalidRestriction later
                // in this run. The shared word does not make their tests overlap.
                return StringDecoder.Decode(469531859);
            }
            else if (value == ResponseCode.ErrorInvalidExpressionTypeForSubFilter)
            {
                return StringDecoder.Decode(469531897);
            }
            else if (value == ResponseCode.ErrorInvalidExtendedProperty)
            {
                // ErrorInvalidExtendedProperty comes before ErrorInvalidExtendedPropertyValue. The
                // longer member fails here and returns from the next branch.
                return StringDecoder.Decode(469531820);
            }
            else if (value == ResponseCode.ErrorInvalidExtendedPropertyValue)
            {
                return StringDecoder.Decode(469531977);
            }
            else if (value == ResponseCode.ErrorInvalidFolderId)
            {
                return StringDecoder.Decode(469532017);
            }
            else if (value == ResponseCode.ErrorInvalidFolderTypeForOperation)
            {
                // ErrorInvalidFolderTypeForOperation stays apart from
                // ErrorResolveNamesInvalidFolderType later. The same words in a different order
                // name a different member with its own literal.
                return StringDecoder.Decode(469531914);
            }
            else if (value == ResponseCode.ErrorInvalidFractionalPagingParameters)
            {
                return StringDecoder.Decode(469531965);
            }
            else if (value == ResponseCode.ErrorInvalidFreeBusyViewType)
            {
                // ErrorInvalidFreeBusyViewType and ErrorLegacyMailboxFreeBusyViewTypeNotMerged are
                // different members, so the free/busy view cases are decided by separate tests.
                return StringDecoder.Decode(469532128);
            }
            else if (value == ResponseCode.ErrorInvalidId)
            {
                // ErrorInvalidId opens a run of InvalidId members such as Empty, Malformed and
                // MonikerTooLong. The plain member is tested first, so a value of any longer-named
                // sibling fails here and continues down to its own branch.
                return StringDecoder.Decode(469532045);
            }
            else if (value == ResponseCode.ErrorInvalidIdEmpty)
            {
                return StringDecoder.Decode(469532056);
            }
            else if (value == ResponseCode.ErrorInvalidIdMalformed)
            {
                return StringDecoder.Decode(469532082);
            }
            else if (value == ResponseCode.ErrorInvalidIdMalformedEwsLegacyIdFormat)
            {
                // ErrorInvalidIdMalformedEwsLegacyIdFormat is tested after
                // ErrorInvalidIdMalformed. Each name is compared as its own enum value, so the
                // longer one never returns the shorter one's string.
                return StringDecoder.Decode(469532240);
            }
            else if (value == ResponseCode.ErrorInvalidIdMonikerTooLong)
            {
                return StringDecoder.Decode(469532161);
            }
            else if (value == ResponseCode.ErrorInvalidIdNotAnItemAttachmentId)
            {
                return StringDecoder.Decode(469532194);
            }
            else if (value == ResponseCode.ErrorInvalidIdReturnedByResolveNames)
            {
                return StringDecoder.Decode(469532372);
            }
            else if (value == ResponseCode.ErrorInvalidIdStoreObjectIdTooLong)
            {
                return StringDecoder.Decode(469532409);
            }
            else if (value == ResponseCode.ErrorInvalidIdTooManyAttachmentLevels)
            {
                return StringDecoder.Decode(469532320);
            }
            else if (value == ResponseCode.ErrorInvalidIdXml)
            {
                // ErrorInvalidIdXml closes the InvalidId run. A new InvalidId member placed
                // anywhere before the closing else still returns its own literal, because position
                // only changes how many tests run first.
                return StringDecoder.Decode(469532500);
            }
            else if (value == ResponseCode.ErrorInvalidIndexedPagingParameters)
            {
                // ErrorInvalidIndexedPagingParameters pairs in name with
                // ErrorInvalidFractionalPagingParameters above. Both are independent of
                // ErrorInvalidPagingMaxRows further down.
                return StringDecoder.Decode(469532524);
            }
            else if (value == ResponseCode.ErrorInvalidInternetHeaderChildNodes)
            {
                return StringDecoder.Decode(469532438);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationAcceptItem)
            {
                // The InvalidItemForOperation members start here and fill several branches.
                // Another one, ErrorInvalidItemForOperationArchiveItem, sits in the second run far
                // below, so scanning only this run will not find every member of the family.
                return StringDecoder.Decode(469532475);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationCancelItem)
            {
                return StringDecoder.Decode(469532654);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationCreateItem)
            {
                return StringDecoder.Decode(469532573);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationCreateItemAttachment)
            {
                // ErrorInvalidItemForOperationCreateItemAttachment follows
                // ErrorInvalidItemForOperationCreateItem. The longer value fails the test above
                // and matches here.
                return StringDecoder.Decode(469499968);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationDeclineItem)
            {
                return StringDecoder.Decode(469500025);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationExpandDL)
            {
                return StringDecoder.Decode(469499951);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationRemoveItem)
            {
                return StringDecoder.Decode(469500112);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationSendItem)
            {
                return StringDecoder.Decode(469500039);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationTentative)
            {
                return StringDecoder.Decode(469500072);
            }
            else if (value == ResponseCode.ErrorInvalidManagedFolderProperty)
            {
                // ErrorInvalidManagedFolderProperty, Quota and Size are three separate members
                // tested in a row. A value of any one fails the other two.
                return StringDecoder.Decode(469500252);
            }
            else if (value == ResponseCode.ErrorInvalidManagedFolderQuota)
            {
                return StringDecoder.Decode(469500164);
            }
            else if (value == ResponseCode.ErrorInvalidManagedFolderSize)
            {
                return StringDecoder.Decode(469500195);
            }
            else if (value == ResponseCode.ErrorInvalidMergedFreeBusyInterval)
            {
                return StringDecoder.Decode(469500367);
            }
            else if (value == ResponseCode.ErrorInvalidNameForNameResolution)
            {
                // ErrorInvalidNameForNameResolution stays apart from the ErrorNameResolution
                // members later. Those are matched by their own tests and never by this one.
                return StringDecoder.Decode(469500406);
            }
            else if (value == ResponseCode.ErrorInvalidNetworkServiceContext)
            {
                return StringDecoder.Decode(469500318);
            }
            else if (value == ResponseCode.ErrorInvalidOofParameter)
            {
                // ErrorInvalidOofParameter is one of several Oof members, along with
                // ErrorInvalidScheduledOofDuration, ErrorInvalidUserOofSettings and
                // ErrorUnableToGetUserOofSettings, each handled by its own branch.
                return StringDecoder.Decode(469500486);
            }
            else if (value == ResponseCode.ErrorInvalidOperation)
            {
                return StringDecoder.Decode(469500519);
            }
            else if (value == ResponseCode.ErrorInvalidPagingMaxRows)
            {
                // ErrorInvalidPagingMaxRows is tested here, between the Operation and ParentFolder
                // members. Its place follows from its name and has no effect on the result.
                return StringDecoder.Decode(469500539);
            }
            else if (value == ResponseCode.ErrorInvalidParentFolder)
            {
                return StringDecoder.Decode(469500443);
            }
            else if (value == ResponseCode.ErrorInvalidPercentCompleteValue)
            {
                return StringDecoder.Decode(469500472);
            }
            else if (value == ResponseCode.ErrorInvalidPermissionSettings)
            {
                return StringDecoder.Decode(469500641);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyAppend)
            {
                // The ErrorInvalidProperty members from here on differ only in their last word
                // (Append, Delete, ForExists and so on). Each needs its own test, because none of
                // them matches on the shared prefix.
                return StringDecoder.Decode(469500556);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyDelete)
            {
                return StringDecoder.Decode(469500591);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyForExists)
            {
                return StringDecoder.Decode(469500750);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyForOperation)
            {
                return StringDecoder.Decode(469500778);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyRequest)
            {
                // ErrorInvalidPropertyRequest and ErrorInvalidPropertySet, tested next, are
                // independent. A caller passing either member gets only the literal paired with
                // it.
                return StringDecoder.Decode(469500691);
            }
            else if (value == ResponseCode.ErrorInvalidPropertySet)
            {
                return StringDecoder.Decode(469500733);
            }
            else if (value == ResponseCode.ErrorInvalidPropertyUpdateSentMessage)
            {
                // ErrorInvalidPropertyUpdateSentMessage is the last of the InvalidProperty
                // members. It stays apart from ErrorSentMeetingRequestUpdate and
                // ErrorSentTaskRequestUpdate later on.
                return StringDecoder.Decode(469500883);
            }
            else if (value == ResponseCode.ErrorInvalidProxySecurityContext)
            {
                return StringDecoder.Decode(469500807);
            }
            else if (value == ResponseCode.ErrorInvalidPullSubscriptionId)
            {
                // ErrorInvalidPullSubscriptionId and ErrorInvalidPushSubscriptionUrl, tested next,
                // are separate members, so the pull and push cases return separate literals.
                return StringDecoder.Decode(469500844);
            }
            else if (value == ResponseCode.ErrorInvalidPushSubscriptionUrl)
            {
                return StringDecoder.Decode(469501003);
            }
            else if (value == ResponseCode.ErrorInvalidRecipients)
            {
                // ErrorInvalidRecipients is tested before the ErrorInvalidRecipientSubfilter
                // members. Their names share a stem, but each value matches only its own branch.
                return StringDecoder.Decode(469501041);
            }
            else if (value == ResponseCode.ErrorInvalidRecipientSubfilter)
            {
                return StringDecoder.Decode(469500948);
            }
            else if (value == ResponseCode.ErrorInvalidRecipientSubfilterComparison)
            {
                return StringDecoder.Decode(469500979);
            }
            else if (value == ResponseCode.ErrorInvalidRecipientSubfilterOrder)
            {
                // ErrorInvalidRecipientSubfilterOrder sits between the Comparison and TextFilter
                // variants. All four recipient subfilter members are compared one by one.
                return StringDecoder.Decode(469501152);
            }
            else if (value == ResponseCode.ErrorInvalidRecipientSubfilterTextFilter)
            {
                return StringDecoder.Decode(469501066);
            }
            else if (value == ResponseCode.ErrorInvalidReferenceItem)
            {
                return StringDecoder.Decode(469501115);
            }
            else if (value == ResponseCode.ErrorInvalidRequest)
            {
                // ErrorInvalidRequest and ErrorInvalidRestriction, tested next, are neighbours by
                // name only. A value of either one fails the other's test.
                return StringDecoder.Decode(469501275);
            }
            else if (value == ResponseCode.ErrorInvalidRestriction)
            {
                return StringDecoder.Decode(469501309);
            }
            else if (value == ResponseCode.ErrorInvalidRoutingType)
            {
                // ErrorInvalidRoutingType is a single member with a single branch, and nothing
                // else in the chain returns its literal unless another branch passes the same
                // number.
                return StringDecoder.Decode(469501203);
            }
            else if (value == ResponseCode.ErrorInvalidScheduledOofDuration)
            {
                return StringDecoder.Decode(469501233);
            }
            else if (value == ResponseCode.ErrorInvalidSecurityDescriptor)
            {
                // ErrorInvalidSecurityDescriptor stays apart from
                // ErrorGetServerSecurityDescriptorFailed earlier in the chain. The two return from
                // separate branches.
                return StringDecoder.Decode(469501406);
            }
            else if (value == ResponseCode.ErrorInvalidSendItemSaveSettings)
            {
                return StringDecoder.Decode(469501317);
            }
            else if (value == ResponseCode.ErrorInvalidSerializedAccessToken)
            {
                return StringDecoder.Decode(469501346);
            }
            else if (value == ResponseCode.ErrorInvalidServerVersion)
            {
                // ErrorInvalidServerVersion here and ErrorWrongServerVersion near the end are
                // separate members with separate branches. A value of one never reaches the
                // other's return.
                return StringDecoder.Decode(469501514);
            }
            else if (value == ResponseCode.ErrorInvalidSid)
            {
                // ErrorInvalidSid, ErrorInvalidUserSid and ErrorInvalidUserSidMissingUPN are
                // tested at separate points. A value of the longest one fails both shorter tests
                // on its way down.
                return StringDecoder.Decode(469501546);
            }
            else if (value == ResponseCode.ErrorInvalidSmtpAddress)
            {
                return StringDecoder.Decode(469501440);
            }
            else if (value == ResponseCode.ErrorInvalidSubfilterType)
            {
                // ErrorInvalidSubfilterType is tested before its NotAttendeeType and
                // NotRecipientType variants. Those values fail here and match in the next two
                // branches.
                return StringDecoder.Decode(469501478);
            }
            else if (value == ResponseCode.ErrorInvalidSubfilterTypeNotAttendeeType)
            {
                return StringDecoder.Decode(469501638);
            }
            else if (value == ResponseCode.ErrorInvalidSubfilterTypeNotRecipientType)
            {
                return StringDecoder.Decode(469501687);
            }
            else if (value == ResponseCode.ErrorInvalidSubscription)
            {
                // ErrorInvalidSubscription comes before ErrorInvalidSubscriptionRequest. The
                // shorter member matches here, and the longer one continues one branch further.
                return StringDecoder.Decode(469501607);
            }
            else if (value == ResponseCode.ErrorInvalidSubscriptionRequest)
            {
                return StringDecoder.Decode(469501764);
            }
            else if (value == ResponseCode.ErrorInvalidSyncStateData)
            {
                return StringDecoder.Decode(469501794);
            }
            else if (value == ResponseCode.ErrorInvalidTimeInterval)
            {
                // ErrorInvalidTimeInterval and ErrorTimeIntervalTooBig later are distinct. The
                // time-interval cases return different literals from different branches.
                return StringDecoder.Decode(469501698);
            }
            else if (value == ResponseCode.ErrorInvalidUserInfo)
            {
                return StringDecoder.Decode(469501731);
            }
            else if (value == ResponseCode.ErrorInvalidUserOofSettings)
            {
                return StringDecoder.Decode(469501892);
            }
            else if (value == ResponseCode.ErrorInvalidUserPrincipalName)
            {
                // ErrorInvalidUserPrincipalName is one of the InvalidUser members tested in a row.
                // None of them is matched by a shared prefix.
                return StringDecoder.Decode(469501926);
            }
            else if (value == ResponseCode.ErrorInvalidUserSid)
            {
                return StringDecoder.Decode(469501826);
            }
            else if (value == ResponseCode.ErrorInvalidUserSidMissingUPN)
            {
                return StringDecoder.Decode(469501860);
            }
            else if (value == ResponseCode.ErrorInvalidValueForProperty)
            {
                // ErrorInvalidValueForProperty stays apart from ErrorValueOutOfRange near the end.
                // Value-related members are matched individually.
                return StringDecoder.Decode(469502016);
            }
            else if (value == ResponseCode.ErrorInvalidWatermark)
            {
                // ErrorInvalidWatermark closes the main ErrorInvalid run. A value reaching the
                // next test has failed every ErrorInvalid member tested so far.
                return StringDecoder.Decode(469502061);
            }
            else if (value == ResponseCode.ErrorIrresolvableConflict)
            {
                return StringDecoder.Decode(469501953);
            }
            else if (value == ResponseCode.ErrorItemCorrupt)
            {
                // ErrorItemCorrupt pairs in name with ErrorFolderCorrupt and ErrorCorruptData
                // earlier. All three are separate members with separate branches.
                return StringDecoder.Decode(469501985);
            }
            else if (value == ResponseCode.ErrorItemNotFound)
            {
                return StringDecoder.Decode(469502014);
            }
            else if (value == ResponseCode.ErrorItemPropertyRequestFailed)
            {
                // ErrorItemPropertyRequestFailed matches the folder case
                // ErrorFolderPropertRequestFailed in meaning only. The two names are spelled
                // differently and tested separately.
                return StringDecoder.Decode(469502166);
            }
            else if (value == ResponseCode.ErrorItemSave)
            {
                return StringDecoder.Decode(469502205);
            }
            else if (value == ResponseCode.ErrorItemSavePropertyError)
            {
                // ErrorItemSave and ErrorItemSavePropertyError mirror the FolderSave members
                // above. The shorter member is tested first and does not capture the longer one.
                return StringDecoder.Decode(469502089);
            }
            else if (value == ResponseCode.ErrorLegacyMailboxFreeBusyViewTypeNotMerged)
            {
                return StringDecoder.Decode(469502120);
            }
            else if (value == ResponseCode.ErrorLocalServerObjectNotFound)
            {
                // ErrorLocalServerObjectNotFound is one more NotFound member with its own test.
                // This method has no shared handling for NotFound cases.
                return StringDecoder.Decode(469502298);
            }
            else if (value == ResponseCode.ErrorLogonAsNetworkServiceFailed)
            {
                return StringDecoder.Decode(469502209);
            }
            else if (value == ResponseCode.ErrorMailboxConfiguration)
            {
                return StringDecoder.Decode(469502254);
            }
            else if (value == ResponseCode.ErrorMailboxDataArrayEmpty)
            {
                // ErrorMailboxDataArrayEmpty and ErrorMailboxDataArrayTooBig, tested next, split
                // one array case into two members, each with its own literal.
                return StringDecoder.Decode(469502414);
            }
            else if (value == ResponseCode.ErrorMailboxDataArrayTooBig)
            {
                return StringDecoder.Decode(469502441);
            }
            else if (value == ResponseCode.ErrorMailboxLogonFailed)
            {
                return StringDecoder.Decode(469502347);
            }
            else if (value == ResponseCode.ErrorMailboxMoveInProgress)
            {
                // ErrorMailboxMoveInProgress is tested once here. ErrorMailboxFailover and
                // ErrorMailboxHoldNotFound appear much later and are reached only after this test
                // fails.
                return StringDecoder.Decode(469502377);
            }
            else if (value == ResponseCode.ErrorMailboxStoreUnavailable)
            {
                return StringDecoder.Decode(469502536);
            }
            else if (value == ResponseCode.ErrorMailRecipientNotFound)
            {
                // ErrorMailRecipientNotFound and ErrorRecipientNotFound in the tail are separate
                // members. A value of either one returns only its own literal.
                return StringDecoder.Decode(469502581);
            }
            else if (value == ResponseCode.ErrorManagedFolderAlreadyExists)
            {
                return StringDecoder.Decode(469502484);
            }
            else if (value == ResponseCode.ErrorManagedFolderNotFound)
            {
                return StringDecoder.Decode(469502514);
            }
            else if (value == ResponseCode.ErrorManagedFoldersRootFailure)
            {
                // ErrorManagedFoldersRootFailure follows ErrorManagedFolderNotFound. The plural in
                // its name makes it a separate member, matched only here.
                return StringDecoder.Decode(469502685);
            }
            else if (value == ResponseCode.ErrorMeetingSuggestionGenerationFailed)
            {
                return StringDecoder.Decode(469502712);
            }
            else if (value == ResponseCode.ErrorMessageDispositionRequired)
            {
                return StringDecoder.Decode(469502639);
            }
            else if (value == ResponseCode.ErrorMessageSizeExceeded)
            {
                // ErrorMessageSizeExceeded sits among the Message members. The MessageTracking
                // members appear in the tail and are tested only after this part of the chain.
                return StringDecoder.Decode(469502805);
            }
            else if (value == ResponseCode.ErrorMimeContentConversionFailed)
            {
                return StringDecoder.Decode(469502826);
            }
            else if (value == ResponseCode.ErrorMimeContentInvalid)
            {
                // ErrorMimeContentInvalid is tested before ErrorMimeContentInvalidBase64String.
                // The longer member fails this test and matches in the next branch.
                return StringDecoder.Decode(469502739);
            }
            else if (value == ResponseCode.ErrorMimeContentInvalidBase64String)
            {
                return StringDecoder.Decode(469502769);
            }
            else if (value == ResponseCode.ErrorMissingArgument)
            {
                // ErrorMissingArgument starts the Missing members. ErrorInvalidArgument, much
                // later in the second run, is a different member with its own branch.
                return StringDecoder.Decode(469502939);
            }
            else if (value == ResponseCode.ErrorMissingEmailAddress)
            {
                return StringDecoder.Decode(469502972);
            }
            else if (value == ResponseCode.ErrorMissingEmailAddressForManagedFolder)
            {
                return StringDecoder.Decode(469502877);
            }
            else if (value == ResponseCode.ErrorMissingInformationEmailAddress)
            {
                // ErrorMissingInformationEmailAddress and ErrorMissingInformationReferenceItemId
                // are tested here. The third sibling, ErrorMissingInformationSharingFolderId, sits
                // in the tail after every other branch in this stretch.
                return StringDecoder.Decode(469503042);
            }
            else if (value == ResponseCode.ErrorMissingInformationReferenceItemId)
            {
                return StringDecoder.Decode(469503092);
            }
            else if (value == ResponseCode.ErrorMissingItemForCreateItemAttachment)
            {
                return StringDecoder.Decode(469503003);
            }
            else if (value == ResponseCode.ErrorMissingManagedFolderId)
            {
                return StringDecoder.Decode(469503177);
            }
            else if (value == ResponseCode.ErrorMissingRecipients)
            {
                // ErrorMissingRecipients stays apart from ErrorInvalidRecipients above. One word
                // in the name sets which branch a value reaches.
                return StringDecoder.Decode(469503211);
            }
            else if (value == ResponseCode.ErrorMissingUserIdInformation)
            {
                return StringDecoder.Decode(469503118);
            }
            else if (value == ResponseCode.ErrorMoreThanOneAccessModeSpecified)
            {
                // A value of ErrorMoreThanOneAccessModeSpecified has already failed the
                // ErrorAccessModeSpecified test near the top of the chain before it returns here.
                return StringDecoder.Decode(469503146);
            }
            else if (value == ResponseCode.ErrorMoveCopyFailed)
            {
                return StringDecoder.Decode(469503324);
            }
            else if (value == ResponseCode.ErrorMoveDistinguishedFolder)
            {
                // ErrorMoveDistinguishedFolder pairs in name with ErrorDeleteDistinguishedFolder
                // earlier. Each returns its own literal from its own test.
                return StringDecoder.Decode(469503350);
            }
            else if (value == ResponseCode.ErrorNameResolutionMultipleResults)
            {
                // The three ErrorNameResolution members are tested in a row here. A value from
                // this group passes the ErrorInvalidNameForNameResolution test without matching
                // it.
                return StringDecoder.Decode(469503251);
            }
            else if (value == ResponseCode.ErrorNameResolutionNoMailbox)
            {
                return StringDecoder.Decode(469503290);
            }
            else if (value == ResponseCode.ErrorNameResolutionNoResults)
            {
                return StringDecoder.Decode(469503463);
            }
            else if (value == ResponseCode.ErrorNoCalendar)
            {
                return StringDecoder.Decode(469503360);
            }
            else if (value == ResponseCode.ErrorNoDestinationCASDueToKerberosRequirements)
            {
                // The three ErrorNoDestinationCAS members differ only in their ending, Kerberos,
                // SSL or version. Each is compared as a whole value and needs its own branch.
                return StringDecoder.Decode(469503390);
            }
            else if (value == ResponseCode.ErrorNoDestinationCASDueToSSLRequirements)
            {
                return StringDecoder.Decode(469503573);
            }
            else if (value == ResponseCode.ErrorNoDestinationCASDueToVersionMismatch)
            {
                return StringDecoder.Decode(469503493);
            }
            else if (value == ResponseCode.ErrorNoFolderClassOverride)
            {
                return StringDecoder.Decode(469503541);
            }
            else if (value == ResponseCode.ErrorNoFreeBusyAccess)
            {
                // ErrorNoFreeBusyAccess sits in the No run, apart from the other FreeBusy members.
                // Its test is independent of theirs.
                return StringDecoder.Decode(469503700);
            }
            else if (value == ResponseCode.ErrorNonExistentMailbox)
            {
                return StringDecoder.Decode(469503720);
            }
            else if (value == ResponseCode.ErrorNonPrimarySmtpAddress)
            {
                // ErrorNonPrimarySmtpAddress stays apart from ErrorInvalidSmtpAddress earlier. The
                // two are matched by separate tests.
                return StringDecoder.Decode(469503630);
            }
            else if (value == ResponseCode.ErrorNoPropertyTagForCustomProperties)
            {
                return StringDecoder.Decode(469503657);
            }
            else if (value == ResponseCode.ErrorNoPublicFolderReplicaAvailable)
            {
                // ErrorNoPublicFolderReplicaAvailable and ErrorNoPublicFolderServerAvailable, far
                // below in the second run, are separate members with separate literals.
                return StringDecoder.Decode(469503837);
            }
            else if (value == ResponseCode.ErrorNoRespondingCASInDestinationSite)
            {
                return StringDecoder.Decode(469503751);
            }
            else if (value == ResponseCode.ErrorNotDelegate)
            {
                // ErrorNotDelegate stands alone here. The other Delegate members were all tested
                // earlier, and a value of this member failed each of them.
                return StringDecoder.Decode(469503787);
            }
            else if (value == ResponseCode.ErrorNotEnoughMemory)
            {
                return StringDecoder.Decode(469503936);
            }
            else if (value == ResponseCode.ErrorObjectTypeChanged)
            {
                return StringDecoder.Decode(469503973);
            }
            else if (value == ResponseCode.ErrorOccurrenceCrossingBoundary)
            {
                // ErrorOccurrenceCrossingBoundary and ErrorOccurrenceTimeSpanTooBig are tested
                // next to each other, apart from the calendar occurrence members near the top.
                return StringDecoder.Decode(469503992);
            }
            else if (value == ResponseCode.ErrorOccurrenceTimeSpanTooBig)
            {
                return StringDecoder.Decode(469503910);
            }
            else if (value == ResponseCode.ErrorOperationNotAllowedWithPublicFolderRoot)
            {
                return StringDecoder.Decode(469504066);
            }
            else if (value == ResponseCode.ErrorParentFolderIdRequired)
            {
                // ErrorParentFolderIdRequired and ErrorParentFolderNotFound, tested next, are
                // separate members, and both stay apart from ErrorInvalidParentFolder earlier.
                return StringDecoder.Decode(469504127);
            }
            else if (value == ResponseCode.ErrorParentFolderNotFound)
            {
                return StringDecoder.Decode(469504025);
            }
            else if (value == ResponseCode.ErrorPasswordChangeRequired)
            {
                // ErrorPasswordChangeRequired and ErrorPasswordExpired, tested next, are
                // independent members, each returning only its own literal.
                return StringDecoder.Decode(469504057);
            }
            else if (value == ResponseCode.ErrorPasswordExpired)
            {
                return StringDecoder.Decode(469504219);
            }
            else if (value == ResponseCode.ErrorPropertyUpdate)
            {
                // ErrorPropertyUpdate and ErrorUpdatePropertyMismatch near the end are distinct
                // members. Word order in a name does not link branches.
                return StringDecoder.Decode(469504252);
            }
            else if (value == ResponseCode.ErrorPropertyValidationFailure)
            {
                return StringDecoder.Decode(469504150);
            }
            else if (value == ResponseCode.ErrorProxiedSubscriptionCallFailure)
            {
                return StringDecoder.Decode(469504189);
            }
            else if (value == ResponseCode.ErrorProxyCallFailed)
            {
                // The ErrorProxy members are tested in a row from here.
                // ErrorProxiedSubscriptionCallFailure just above is a separate member, not part of
                // this run.
                return StringDecoder.Decode(469504359);
            }
            else if (value == ResponseCode.ErrorProxyGroupSidLimitExceeded)
            {
                return StringDecoder.Decode(469504376);
            }
            else if (value == ResponseCode.ErrorProxyRequestNotAllowed)
            {
                return StringDecoder.Decode(469504294);
            }
            else if (value == ResponseCode.ErrorProxyRequestProcessingFailed)
            {
                return StringDecoder.Decode(469504448);
            }
            else if (value == ResponseCode.ErrorProxyTokenExpired)
            {
                // ErrorProxyTokenExpired closes the ErrorProxy run. The next tests move on to the
                // PublicFolder members.
                return StringDecoder.Decode(469504488);
            }
            else if (value == ResponseCode.ErrorPublicFolderRequestProcessingFailed)
            {
                // ErrorPublicFolderRequestProcessingFailed and ErrorPublicFolderServerNotFound are
                // tested here. Other PublicFolder members appear only in the second run.
                return StringDecoder.Decode(469504399);
            }
            else if (value == ResponseCode.ErrorPublicFolderServerNotFound)
            {
                return StringDecoder.Decode(469504444);
            }
            else if (value == ResponseCode.ErrorQueryFilterTooLong)
            {
                return StringDecoder.Decode(469504602);
            }
            else if (value == ResponseCode.ErrorQuotaExceeded)
            {
                // ErrorQuotaExceeded stays apart from ErrorSubmissionQuotaExceeded and
                // ErrorRulesOverQuota later. A value of any of these returns only its own literal.
                return StringDecoder.Decode(469504632);
            }
            else if (value == ResponseCode.ErrorReadEventsFailed)
            {
                return StringDecoder.Decode(469504531);
            }
            else if (value == ResponseCode.ErrorReadReceiptNotPending)
            {
                return StringDecoder.Decode(469504567);
            }
            else if (value == ResponseCode.ErrorRecurrenceEndDateTooBig)
            {
                // ErrorRecurrenceEndDateTooBig and ErrorRecurrenceHasNoOccurrence, tested next,
                // sit here by name and not with the calendar recurrence members near the top.
                return StringDecoder.Decode(469504726);
            }
            else if (value == ResponseCode.ErrorRecurrenceHasNoOccurrence)
            {
                return StringDecoder.Decode(469504755);
            }
            else if (value == ResponseCode.ErrorRemoveDelegatesFailed)
            {
                return StringDecoder.Decode(469504670);
            }
            else if (value == ResponseCode.ErrorRequestAborted)
            {
                // ErrorRequestAborted is distinct from ErrorRequestStreamTooBig, tested next. Both
                // stay apart from the Proxy request members above.
                return StringDecoder.Decode(469504697);
            }
            else if (value == ResponseCode.ErrorRequestStreamTooBig)
            {
                return StringDecoder.Decode(469504851);
            }
            else if (value == ResponseCode.ErrorRequiredPropertyMissing)
            {
                return StringDecoder.Decode(469504880);
            }
            else if (value == ResponseCode.ErrorResolveNamesInvalidFolderType)
            {
                return StringDecoder.Decode(469504797);
            }
            else if (value == ResponseCode.ErrorResolveNamesOnlyOneContactsFolderAllowed)
            {
                // ErrorResolveNamesOnlyOneContactsFolderAllowed follows
                // ErrorResolveNamesInvalidFolderType. A value of either passes the other's test
                // without matching.
                return StringDecoder.Decode(469504964);
            }
            else if (value == ResponseCode.ErrorResponseSchemaValidation)
            {
                // ErrorResponseSchemaValidation comes before ErrorSchemaValidation in the chain. A
                // value of the shorter-named member fails here and matches a few branches further
                // down.
                return StringDecoder.Decode(469505008);
            }
            else if (value == ResponseCode.ErrorRestrictionTooComplex)
            {
                // ErrorRestrictionTooComplex and ErrorRestrictionTooLong, tested next, share a
                // prefix. The exact comparison returns each member's own literal.
                return StringDecoder.Decode(469504924);
            }
            else if (value == ResponseCode.ErrorRestrictionTooLong)
            {
                return StringDecoder.Decode(469504959);
            }
            else if (value == ResponseCode.ErrorResultSetTooBig)
            {
                // ErrorResultSetTooBig is one of several TooBig members spread through the chain.
                // Each one returns from its own branch only.
                return StringDecoder.Decode(469505117);
            }
            else if (value == ResponseCode.ErrorSavedItemFolderNotFound)
            {
                return StringDecoder.Decode(469505142);
            }
            else if (value == ResponseCode.ErrorSchemaValidation)
            {
                return StringDecoder.Decode(469505043);
            }
            else if (value == ResponseCode.ErrorSearchFolderNotInitialized)
            {
                // ErrorSearchFolderNotInitialized stays apart from
                // ErrorCannotSpecifySearchFolderAsSourceFolder and the search members in the tail.
                return StringDecoder.Decode(469505079);
            }
            else if (value == ResponseCode.ErrorSendAsDenied)
            {
                return StringDecoder.Decode(469505245);
            }
            else if (value == ResponseCode.ErrorSendMeetingCancellationsRequired)
            {
                return StringDecoder.Decode(469505269);
            }
            else if (value == ResponseCode.ErrorSendMeetingInvitationsOrCancellationsRequired)
            {
                // ErrorSendMeetingInvitationsOrCancellationsRequired sits between the
                // Cancellations and Invitations members. A value equal to one of the three returns
                // only that member's literal.
                return StringDecoder.Decode(469505177);
            }
            else if (value == ResponseCode.ErrorSendMeetingInvitationsRequired)
            {
                return StringDecoder.Decode(469505360);
            }
            else if (value == ResponseCode.ErrorSentMeetingRequestUpdate)
            {
                // ErrorSentMeetingRequestUpdate and ErrorSentTaskRequestUpdate, tested next, are
                // separate members. Their names differ by one word, and so do their branches.
                return StringDecoder.Decode(469505402);
            }
            else if (value == ResponseCode.ErrorSentTaskRequestUpdate)
            {
                return StringDecoder.Decode(469505318);
            }
            else if (value == ResponseCode.ErrorServerBusy)
            {
                // ErrorServerBusy is tested once here. A value of it has already failed the tests
                // of the several hundred members above it in the chain.
                return StringDecoder.Decode(469505473);
            }
            else if (value == ResponseCode.ErrorServiceDiscoveryFailed)
            {
                return StringDecoder.Decode(469505503);
            }
            else if (value == ResponseCode.ErrorStaleObject)
            {
                return StringDecoder.Decode(469505529);
            }
            else if (value == ResponseCode.ErrorSubscriptionAccessDenied)
            {
                // ErrorSubscriptionAccessDenied and ErrorSubscriptionDelegateAccessNotSupported
                // stay apart from ErrorAccessDenied near the top. Each access-related member has
                // its own test.
                return StringDecoder.Decode(469505430);
            }
            else if (value == ResponseCode.ErrorSubscriptionDelegateAccessNotSupported)
            {
                return StringDecoder.Decode(469505458);
            }
            else if (value == ResponseCode.ErrorSubscriptionNotFound)
            {
                return StringDecoder.Decode(469505644);
            }
            else if (value == ResponseCode.ErrorSyncFolderNotFound)
            {
                return StringDecoder.Decode(469505548);
            }
            else if (value == ResponseCode.ErrorTimeIntervalTooBig)
            {
                // ErrorTimeIntervalTooBig and ErrorTimeoutExpired, tested next, share only the
                // word Time. They are independent members.
                return StringDecoder.Decode(469505570);
            }
            else if (value == ResponseCode.ErrorTimeoutExpired)
            {
                return StringDecoder.Decode(469505728);
            }
            else if (value == ResponseCode.ErrorToFolderNotFound)
            {
                return StringDecoder.Decode(469505754);
            }
            else if (value == ResponseCode.ErrorTokenSerializationDenied)
            {
                // ErrorTokenSerializationDenied stays apart from ErrorInvalidSerializedAccessToken
                // earlier. Similar words in a name do not make two tests overlap.
                return StringDecoder.Decode(469505790);
            }
            else if (value == ResponseCode.ErrorUnableToGetUserOofSettings)
            {
                return StringDecoder.Decode(469505690);
            }
            else if (value == ResponseCode.ErrorUnsupportedCulture)
            {
                // The ErrorUnsupported members from here on are tested in a row. Each one needs
                // its own branch, because none matches on the shared prefix.
                return StringDecoder.Decode(469505856);
            }
            else if (value == ResponseCode.ErrorUnsupportedMapiPropertyType)
            {
                return StringDecoder.Decode(469505894);
            }
            else if (value == ResponseCode.ErrorUnsupportedMimeConversion)
            {
                return StringDecoder.Decode(469505807);
            }
            else if (value == ResponseCode.ErrorUnsupportedPathForQuery)
            {
                return StringDecoder.Decode(469505834);
            }
            else if (value == ResponseCode.ErrorUnsupportedPathForSortGroup)
            {
                return StringDecoder.Decode(469506007);
            }
            else if (value == ResponseCode.ErrorUnsupportedPropertyDefinition)
            {
                return StringDecoder.Decode(469506044);
            }
            else if (value == ResponseCode.ErrorUnsupportedQueryFilter)
            {
                // ErrorUnsupportedQueryFilter and ErrorUnsupportedSubFilter stay apart from
                // ErrorQueryFilterTooLong earlier. Each returns from its own test.
                return StringDecoder.Decode(469505959);
            }
            else if (value == ResponseCode.ErrorUnsupportedRecurrence)
            {
                return StringDecoder.Decode(469506113);
            }
            else if (value == ResponseCode.ErrorUnsupportedSubFilter)
            {
                return StringDecoder.Decode(469506144);
            }
            else if (value == ResponseCode.ErrorUnsupportedTypeForConversion)
            {
                return StringDecoder.Decode(469506048);
            }
            else if (value == ResponseCode.ErrorUpdateDelegatesFailed)
            {
                // ErrorUpdateDelegatesFailed completes the add, remove and update trio of
                // Delegates members, which are spread across three distant places in the chain.
                return StringDecoder.Decode(469506088);
            }
            else if (value == ResponseCode.ErrorUpdatePropertyMismatch)
            {
                return StringDecoder.Decode(469506251);
            }
            else if (value == ResponseCode.ErrorVirusDetected)
            {
                // ErrorVirusDetected and ErrorVirusMessageDeleted, tested next, are separate
                // members, each returning its own literal.
                return StringDecoder.Decode(469506293);
            }
            else if (value == ResponseCode.ErrorVirusMessageDeleted)
            {
                return StringDecoder.Decode(469506188);
            }
            else if (value == ResponseCode.ErrorVoiceMailNotImplemented)
            {
                return StringDecoder.Decode(469506221);
            }
            else if (value == ResponseCode.ErrorWebRequestInInvalidState)
            {
                // ErrorWebRequestInInvalidState and ErrorWin32InteropError, tested next, are near
                // the end of the first run. Values of these members pass through nearly every test
                // above before matching.
                return StringDecoder.Decode(469506382);
            }
            else if (value == ResponseCode.ErrorWin32InteropError)
            {
                return StringDecoder.Decode(469506410);
            }
            else if (value == ResponseCode.ErrorWorkingHoursSaveFailed)
            {
                return StringDecoder.Decode(469506313);
            }
            else if (value == ResponseCode.ErrorWorkingHoursXmlMalformed)
            {
                // ErrorWorkingHoursXmlMalformed ends the first, roughly alphabetical run of
                // branches. The tests after it start again near the beginning of the alphabet, so
                // a reader looking for a member by name has to check both runs and the unordered
                // tail.
                return StringDecoder.Decode(469506347);
            }
            else if (value == ResponseCode.ErrorArchiveFolderPathCreation)
            {
                // Members from here on, such as the Archive ones, are tested only after every
                // member of the first run has failed. Their names sort early, but their values
                // still take more comparisons.
                return StringDecoder.Decode(469506519);
            }
            else if (value == ResponseCode.ErrorArchiveMailboxNotEnabled)
            {
                return StringDecoder.Decode(469506546);
            }
            else if (value == ResponseCode.ErrorArchiveMailboxServiceDiscoveryFailed)
            {
                return StringDecoder.Decode(469506462);
            }
            else if (value == ResponseCode.ErrorCalendarIsCancelledForAccept)
            {
                // The IsCancelledFor run matches the IsDelegatedFor and IsOrganizerFor runs near
                // the top but is tested much later. The distance between related branches changes
                // only the number of failed tests before them, not the result.
                return StringDecoder.Decode(469506638);
            }
            else if (value == ResponseCode.ErrorCalendarIsCancelledForDecline)
            {
                return StringDecoder.Decode(469506678);
            }
            else if (value == ResponseCode.ErrorCalendarIsCancelledForRemove)
            {
                return StringDecoder.Decode(469506585);
            }
            else if (value == ResponseCode.ErrorCalendarIsCancelledForTentative)
            {
                return StringDecoder.Decode(469506753);
            }
            else if (value == ResponseCode.ErrorCallerIsInvalidADAccount)
            {
                // ErrorCallerIsInvalidADAccount is tested here, far from the AD members near the
                // top. A value of it fails those tests first.
                return StringDecoder.Decode(469506794);
            }
            else if (value == ResponseCode.ErrorCannotArchiveCalendarContactTaskFolderException)
            {
                return StringDecoder.Decode(469506710);
            }
            else if (value == ResponseCode.ErrorCannotArchiveItemsInPublicFolders)
            {
                // ErrorCannotArchiveItemsInPublicFolders and
                // ErrorCannotArchiveItemsInArchiveMailbox, tested next, are separate members. Both
                // are distinct from ErrorCannotArchiveCalendarContactTaskFolderException above.
                return StringDecoder.Decode(469506891);
            }
            else if (value == ResponseCode.ErrorCannotArchiveItemsInArchiveMailbox)
            {
                return StringDecoder.Decode(469506942);
            }
            else if (value == ResponseCode.ErrorCannotDisableMandatoryExtension)
            {
                return StringDecoder.Decode(469506860);
            }
            else if (value == ResponseCode.ErrorCannotGetSourceFolderPath)
            {
                // ErrorCannotGetSourceFolderPath and ErrorCannotGetExternalEcpUrl, tested next,
                // are unrelated members that share a prefix. Each returns its own literal.
                return StringDecoder.Decode(469507025);
            }
            else if (value == ResponseCode.ErrorCannotGetExternalEcpUrl)
            {
                return StringDecoder.Decode(469507068);
            }
            else if (value == ResponseCode.ErrorCannotEmptyFolder)
            {
                return StringDecoder.Decode(469506969);
            }
            else if (value == ResponseCode.ErrorCannotSpecifySearchFolderAsSourceFolder)
            {
                return StringDecoder.Decode(469507004);
            }
            else if (value == ResponseCode.ErrorClientDisconnected)
            {
                // ErrorClientDisconnected is tested before the two ClientIntent members. All three
                // are compared by value, one at a time.
                return StringDecoder.Decode(469507177);
            }
            else if (value == ResponseCode.ErrorClientIntentInvalidStateDefinition)
            {
                return StringDecoder.Decode(469507087);
            }
            else if (value == ResponseCode.ErrorClientIntentNotFound)
            {
                return StringDecoder.Decode(469507133);
            }
            else if (value == ResponseCode.ErrorContainsFilterWrongType)
            {
                // ErrorContainsFilterWrongType and ErrorContentIndexingNotEnabled, tested next,
                // are neighbours only by name. Neither test depends on the other.
                return StringDecoder.Decode(469507293);
            }
            else if (value == ResponseCode.ErrorContentIndexingNotEnabled)
            {
                return StringDecoder.Decode(469507326);
            }
            else if (value == ResponseCode.ErrorCrossSiteRequest)
            {
                return StringDecoder.Decode(469507237);
            }
            else if (value == ResponseCode.ErrorDeleteUnifiedMessagingPromptFailed)
            {
                return StringDecoder.Decode(469507257);
            }
            else if (value == ResponseCode.ErrorDistributionListMemberNotExist)
            {
                return StringDecoder.Decode(469507439);
            }
            else if (value == ResponseCode.ErrorExceededConnectionCount)
            {
                // ErrorExceededConnectionCount, ErrorExceededSubscriptionCount and
                // ErrorExceededFindCountLimit are three neighbouring members. A value of any one
                // fails the other two tests.
                return StringDecoder.Decode(469507345);
            }
            else if (value == ResponseCode.ErrorExceededSubscriptionCount)
            {
                return StringDecoder.Decode(469507378);
            }
            else if (value == ResponseCode.ErrorExceededFindCountLimit)
            {
                return StringDecoder.Decode(469507545);
            }
            else if (value == ResponseCode.ErrorExtensionNotFound)
            {
                return StringDecoder.Decode(469507579);
            }
            else if (value == ResponseCode.ErrorImContactLimitReached)
            {
                // The Im members (ContactLimitReached, GroupDisplayNameAlreadyExists,
                // GroupLimitReached) are tested in a row, with the InvalidIm members following
                // shortly after.
                return StringDecoder.Decode(469507486);
            }
            else if (value == ResponseCode.ErrorImGroupDisplayNameAlreadyExists)
            {
                return StringDecoder.Decode(469507513);
            }
            else if (value == ResponseCode.ErrorImGroupLimitReached)
            {
                return StringDecoder.Decode(469507682);
            }
            else if (value == ResponseCode.ErrorInvalidArgument)
            {
                // ErrorInvalidArgument is matched here, far from ErrorMissingArgument in the first
                // run. A value of either member returns only its own literal.
                return StringDecoder.Decode(469507587);
            }
            else if (value == ResponseCode.ErrorInvalidContactEmailAddress)
            {
                return StringDecoder.Decode(469507620);
            }
            else if (value == ResponseCode.ErrorInvalidContactEmailIndex)
            {
                return StringDecoder.Decode(469507778);
            }
            else if (value == ResponseCode.ErrorInvalidImContactId)
            {
                // ErrorInvalidImContactId, ErrorInvalidImDistributionGroupSmtpAddress and
                // ErrorInvalidImGroupId are tested in a row, each with its own literal.
                return StringDecoder.Decode(469507822);
            }
            else if (value == ResponseCode.ErrorInvalidImDistributionGroupSmtpAddress)
            {
                return StringDecoder.Decode(469507724);
            }
            else if (value == ResponseCode.ErrorInvalidImGroupId)
            {
                return StringDecoder.Decode(469507775);
            }
            else if (value == ResponseCode.ErrorInvalidItemForOperationArchiveItem)
            {
                // ErrorInvalidItemForOperationArchiveItem belongs by name to the
                // InvalidItemForOperation family in the first run, yet it is matched only here.
                return StringDecoder.Decode(469507923);
            }
            else if (value == ResponseCode.ErrorInvalidLogonType)
            {
                return StringDecoder.Decode(469507841);
            }
            else if (value == ResponseCode.ErrorInvalidMailbox)
            {
                return StringDecoder.Decode(469507877);
            }
            else if (value == ResponseCode.ErrorInvalidPhoneCallId)
            {
                // ErrorInvalidPhoneCallId and ErrorInvalidPhoneNumber, tested next, are separate
                // members. ErrorPhoneNumberNotDialable further on is a third, independent one.
                return StringDecoder.Decode(469507903);
            }
            else if (value == ResponseCode.ErrorInvalidPhoneNumber)
            {
                return StringDecoder.Decode(469508061);
            }
            else if (value == ResponseCode.ErrorInvalidRetentionTagTypeMismatch)
            {
                // The InvalidRetentionTag members from here on do not include
                // ErrorInvalidRetentionTagNone, which is tested only at the very end of the chain.
                return StringDecoder.Decode(469508083);
            }
            else if (value == ResponseCode.ErrorInvalidRetentionTagInvisible)
            {
                return StringDecoder.Decode(469508004);
            }
            else if (value == ResponseCode.ErrorInvalidRetentionTagInheritance)
            {
                return StringDecoder.Decode(469508172);
            }
            else if (value == ResponseCode.ErrorInvalidRetentionTagIdGuid)
            {
                return StringDecoder.Decode(469508214);
            }
            else if (value == ResponseCode.ErrorInvalidSIPUri)
            {
                // ErrorInvalidSIPUri is matched by its own test, in the second run of ErrorInvalid
                // members.
                return StringDecoder.Decode(469508125);
            }
            else if (value == ResponseCode.ErrorIPGatewayNotFound)
            {
                return StringDecoder.Decode(469508148);
            }
            else if (value == ResponseCode.ErrorMailboxHoldNotFound)
            {
                // ErrorMailboxHoldNotFound and ErrorMailTipsDisabled, tested next, are tested far
                // below the Mailbox members of the first run.
                return StringDecoder.Decode(469508299);
            }
            else if (value == ResponseCode.ErrorMailTipsDisabled)
            {
                return StringDecoder.Decode(469508328);
            }
            else if (value == ResponseCode.ErrorMultiLegacyMailboxAccess)
            {
                return StringDecoder.Decode(469508236);
            }
            else if (value == ResponseCode.ErrorNoPublicFolderServerAvailable)
            {
                // ErrorNoPublicFolderServerAvailable is matched here, apart from its near-namesake
                // ErrorNoPublicFolderReplicaAvailable in the first run.
                return StringDecoder.Decode(469508264);
            }
            else if (value == ResponseCode.ErrorPhoneNumberNotDialable)
            {
                return StringDecoder.Decode(469508435);
            }
            else if (value == ResponseCode.ErrorPromptPublishingOperationFailed)
            {
                return StringDecoder.Decode(469508477);
            }
            else if (value == ResponseCode.ErrorPublicFolderMailboxDiscoveryFailed)
            {
                // The PublicFolder members in this run (MailboxDiscoveryFailed, OperationFailed,
                // SyncException) are tested one by one and are independent of the PublicFolder
                // members in the first run.
                return StringDecoder.Decode(469508390);
            }
            else if (value == ResponseCode.ErrorPublicFolderOperationFailed)
            {
                return StringDecoder.Decode(469508564);
            }
            else if (value == ResponseCode.ErrorPublicFolderSyncException)
            {
                return StringDecoder.Decode(469508605);
            }
            else if (value == ResponseCode.ErrorSubmissionQuotaExceeded)
            {
                // ErrorSubmissionQuotaExceeded is the second of the quota-related members. A value
                // of it fails the ErrorQuotaExceeded test earlier on.
                return StringDecoder.Decode(469508504);
            }
            else if (value == ResponseCode.ErrorSubscriptionUnsubscribed)
            {
                return StringDecoder.Decode(469508677);
            }
            else if (value == ResponseCode.ErrorTeamMailboxNotFound)
            {
                // The ErrorTeamMailbox members from here to ErrorTeamMailboxErrorUnknown are
                // tested in a row. Each has its own branch, because none matches on the shared
                // prefix.
                return StringDecoder.Decode(469508705);
            }
            else if (value == ResponseCode.ErrorTeamMailboxNotLinkedToSharePoint)
            {
                return StringDecoder.Decode(469508614);
            }
            else if (value == ResponseCode.ErrorTeamMailboxUrlValidationFailed)
            {
                return StringDecoder.Decode(469508650);
            }
            else if (value == ResponseCode.ErrorTeamMailboxNotAuthorizedOwner)
            {
                return StringDecoder.Decode(469508828);
            }
            else if (value == ResponseCode.ErrorTeamMailboxActiveToPendingDelete)
            {
                return StringDecoder.Decode(469508743);
            }
            else if (value == ResponseCode.ErrorTeamMailboxFailedSendingNotifications)
            {
                return StringDecoder.Decode(469508779);
            }
            else if (value == ResponseCode.ErrorTeamMailboxErrorUnknown)
            {
                // ErrorTeamMailboxErrorUnknown is tested like any other member. It has no part in
                // handling unknown input: unlisted values go to the closing else, not here.
                return StringDecoder.Decode(469508954);
            }
            else if (value == ResponseCode.ErrorUnifiedMessagingDialPlanNotFound)
            {
                // The ErrorUnifiedMessaging members from here on are tested in a row.
                // ErrorDeleteUnifiedMessagingPromptFailed above and
                // ErrorUserNotUnifiedMessagingEnabled below are separate members outside this run.
                return StringDecoder.Decode(469508871);
            }
            else if (value == ResponseCode.ErrorUnifiedMessagingReportDataNotFound)
            {
                return StringDecoder.Decode(469508907);
            }
            else if (value == ResponseCode.ErrorUnifiedMessagingPromptNotFound)
            {
                return StringDecoder.Decode(469509081);
            }
            else if (value == ResponseCode.ErrorUnifiedMessagingRequestFailed)
            {
                return StringDecoder.Decode(469508995);
            }
            else if (value == ResponseCode.ErrorUnifiedMessagingServerNotFound)
            {
                return StringDecoder.Decode(469509034);
            }
            else if (value == ResponseCode.ErrorUnableToRemoveImContactFromGroup)
            {
                // ErrorUnableToRemoveImContactFromGroup sits after the UnifiedMessaging run. A
                // value of it fails each of those tests first.
                return StringDecoder.Decode(469509212);
            }
            else if (value == ResponseCode.ErrorUserNotUnifiedMessagingEnabled)
            {
                return StringDecoder.Decode(469509120);
            }
            else if (value == ResponseCode.ErrorValueOutOfRange)
            {
                // ErrorValueOutOfRange is matched here, separately from ErrorCalendarOutOfRange
                // near the top of the chain.
                return StringDecoder.Decode(469509162);
            }
            else if (value == ResponseCode.ErrorWrongServerVersion)
            {
                // ErrorWrongServerVersion and ErrorWrongServerVersionDelegate, tested next, close
                // the second run. The shorter member matches here, and the longer one continues
                // one branch further.
                return StringDecoder.Decode(469509327);
            }
            else if (value == ResponseCode.ErrorWrongServerVersionDelegate)
            {
                return StringDecoder.Decode(469509357);
            }
            else if (value == ResponseCode.ErrorMissingInformationSharingFolderId)
            {
                // The branches from here to the closing else follow no alphabetical order, so a
                // member's name gives no hint of where in this tail its test sits.
                return StringDecoder.Decode(469509259);
            }
            else if (value == ResponseCode.ErrorDuplicateSOAPHeader)
            {
                // ErrorDuplicateSOAPHeader is the third Duplicate member, well apart from the
                // first two in the first run. It is matched only by this test.
                return StringDecoder.Decode(469509310);
            }
            else if (value == ResponseCode.ErrorSharingSynchronizationFailed)
            {
                return StringDecoder.Decode(469509471);
            }
            else if (value == ResponseCode.ErrorSharingNoExternalEwsAvailable)
            {
                return StringDecoder.Decode(469509383);
            }
            else if (value == ResponseCode.ErrorFreeBusyDLLimitReached)
            {
                // ErrorFreeBusyDLLimitReached is tested here in the tail, after every FreeBusy
                // member of the first run has failed.
                return StringDecoder.Decode(469509422);
            }
            else if (value == ResponseCode.ErrorInvalidGetSharingFolderRequest)
            {
                return StringDecoder.Decode(469509576);
            }
            else if (value == ResponseCode.ErrorNotAllowedExternalSharingByPolicy)
            {
                // ErrorNotAllowedExternalSharingByPolicy, ErrorUserNotAllowedByPolicy and
                // ErrorPermissionNotAllowedByPolicy are three policy members tested in a row, each
                // with its own literal.
                return StringDecoder.Decode(469509618);
            }
            else if (value == ResponseCode.ErrorUserNotAllowedByPolicy)
            {
                return StringDecoder.Decode(469509537);
            }
            else if (value == ResponseCode.ErrorPermissionNotAllowedByPolicy)
            {
                return StringDecoder.Decode(469509699);
            }
            else if (value == ResponseCode.ErrorOrganizationNotFederated)
            {
                return StringDecoder.Decode(469509739);
            }
            else if (value == ResponseCode.ErrorMailboxFailover)
            {
                // ErrorMailboxFailover is tested late in the tail. A value of it passes every
                // Mailbox member test in both earlier runs without matching.
                return StringDecoder.Decode(469509655);
            }
            else if (value == ResponseCode.ErrorInvalidExternalSharingInitiator)
            {
                return StringDecoder.Decode(469509672);
            }
            else if (value == ResponseCode.ErrorMessageTrackingPermanentError)
            {
                // The three ErrorMessageTracking members are tested in a row here. A value of any
                // one fails the other two.
                return StringDecoder.Decode(469509853);
            }
            else if (value == ResponseCode.ErrorMessageTrackingTransientError)
            {
                return StringDecoder.Decode(469509764);
            }
            else if (value == ResponseCode.ErrorMessageTrackingNoSuchDomain)
            {
                return StringDecoder.Decode(469509807);
            }
            else if (value == ResponseCode.ErrorUserWithoutFederatedProxyAddress)
            {
                return StringDecoder.Decode(469509972);
            }
            else if (value == ResponseCode.ErrorInvalidOrganizationRelationshipForFreeBusy)
            {
                // ErrorInvalidOrganizationRelationshipForFreeBusy and
                // ErrorInvalidFederatedOrganizationId, tested next, sit in the tail, not in either
                // ErrorInvalid run.
                return StringDecoder.Decode(469510008);
            }
            else if (value == ResponseCode.ErrorInvalidFederatedOrganizationId)
            {
                return StringDecoder.Decode(469509942);
            }
            else if (value == ResponseCode.ErrorInvalidExternalSharingSubscriber)
            {
                return StringDecoder.Decode(469510104);
            }
            else if (value == ResponseCode.ErrorInvalidSharingData)
            {
                // ErrorInvalidSharingData and ErrorInvalidSharingMessage, tested next, are
                // separate members. ErrorNotSupportedSharingMessage, tested after them, is a
                // third.
                return StringDecoder.Decode(469510028);
            }
            else if (value == ResponseCode.ErrorInvalidSharingMessage)
            {
                return StringDecoder.Decode(469510050);
            }
            else if (value == ResponseCode.ErrorNotSupportedSharingMessage)
            {
                return StringDecoder.Decode(469510221);
            }
            else if (value == ResponseCode.ErrorApplyConversationActionFailed)
            {
                // ErrorApplyConversationActionFailed is tested once here. Its place in the tail
                // has no effect on its result.
                return StringDecoder.Decode(469510251);
            }
            else if (value == ResponseCode.ErrorInboxRulesValidationError)
            {
                return StringDecoder.Decode(469510162);
            }
            else if (value == ResponseCode.ErrorOutlookRuleBlobExists)
            {
                // ErrorOutlookRuleBlobExists and ErrorRulesOverQuota, tested next, are adjacent
                // rule-related members with independent tests.
                return StringDecoder.Decode(469510201);
            }
            else if (value == ResponseCode.ErrorRulesOverQuota)
            {
                return StringDecoder.Decode(469510360);
            }
            else if (value == ResponseCode.ErrorNewEventStreamConnectionOpened)
            {
                // ErrorNewEventStreamConnectionOpened and ErrorMissedNotificationEvents, tested
                // next, are separate members. Both stay apart from ErrorEventNotFound in the first
                // run.
                return StringDecoder.Decode(469510386);
            }
            else if (value == ResponseCode.ErrorMissedNotificationEvents)
            {
                return StringDecoder.Decode(469510308);
            }
            else if (value == ResponseCode.ErrorDuplicateLegacyDistinguishedName)
            {
                return StringDecoder.Decode(469510464);
            }
            else if (value == ResponseCode.ErrorInvalidClientAccessTokenRequest)
            {
                // ErrorInvalidClientAccessTokenRequest is matched only here. It is not linked to
                // ErrorInvalidSerializedAccessToken in the first run.
                return StringDecoder.Decode(469510516);
            }
            else if (value == ResponseCode.ErrorNoSpeechDetected)
            {
                return StringDecoder.Decode(469510425);
            }
            else if (value == ResponseCode.ErrorUMServerUnavailable)
            {
                // ErrorUMServerUnavailable is separate from ErrorUnifiedMessagingServerNotFound
                // earlier. The short and long forms name different members.
                return StringDecoder.Decode(469510461);
            }
            else if (value == ResponseCode.ErrorRecipientNotFound)
            {
                return StringDecoder.Decode(469510610);
            }
            else if (value == ResponseCode.ErrorRecognizerNotInstalled)
            {
                // ErrorRecognizerNotInstalled, ErrorNoSpeechDetected and ErrorSpeechGrammarError
                // are tested near one another in the tail, each with its own literal.
                return StringDecoder.Decode(469510641);
            }
            else if (value == ResponseCode.ErrorSpeechGrammarError)
            {
                return StringDecoder.Decode(469510547);
            }
            else if (value == ResponseCode.ErrorInvalidManagementRoleHeader)
            {
                return StringDecoder.Decode(469510577);
            }
            else if (value == ResponseCode.ErrorLocationServicesDisabled)
            {
                // The four ErrorLocationServices members are tested in a row from here. A value of
                // any one fails the tests of the others.
                return StringDecoder.Decode(469510750);
            }
            else if (value == ResponseCode.ErrorLocationServicesRequestTimedOut)
            {
                return StringDecoder.Decode(469510778);
            }
            else if (value == ResponseCode.ErrorLocationServicesRequestFailed)
            {
                return StringDecoder.Decode(469510703);
            }
            else if (value == ResponseCode.ErrorLocationServicesInvalidRequest)
            {
                return StringDecoder.Decode(469510870);
            }
            else if (value == ResponseCode.ErrorMailboxScopeNotAllowedWithoutQueryString)
            {
                // ErrorMailboxScopeNotAllowedWithoutQueryString and
                // ErrorArchiveMailboxSearchFailed, tested next, are among the last members
                // checked. Values of these take nearly the longest path through the chain.
                return StringDecoder.Decode(469510904);
            }
            else if (value == ResponseCode.ErrorArchiveMailboxSearchFailed)
            {
                return StringDecoder.Decode(469510836);
            }
            else if (value == ResponseCode.ErrorInvalidPhotoSize)
            {
                return StringDecoder.Decode(469510994);
            }
            else if (value == ResponseCode.ErrorSearchQueryHasTooManyKeywords)
            {
                // ErrorSearchQueryHasTooManyKeywords and ErrorSearchTooManyMailboxes, tested next,
                // are distinct members that stay apart from the earlier search-folder members.
                return StringDecoder.Decode(469511030);
            }
            else if (value == ResponseCode.ErrorSearchTooManyMailboxes)
            {
                return StringDecoder.Decode(469510937);
            }
            else if (value == ResponseCode.ErrorInvalidRetentionTagNone)
            {
                // ErrorInvalidRetentionTagNone is the last named test, separated from the other
                // InvalidRetentionTag members by much of the tail. A value reaching this test has
                // already failed every test above it, the longest path for any listed member.
                return StringDecoder.Decode(469510971);
            }
            else
            {
                // Reached by any value equal to none of the tested members, such as an integer
                // cast to ResponseCode that names no listed member, or a member with no branch
                // above. No exception is thrown. The caller receives this default string, and
                // nothing in the return value marks the input as unlisted.
                return StringDecoder.Decode(469511140);
            }
        }
    }
}
