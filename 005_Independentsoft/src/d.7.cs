/*
 * Turns a response code string into a value of the ResponseCode enum from Independentsoft.Exchange
 * by running it through a chain of string comparisons, one per recognised code. The single static
 * method awz keeps no state between calls: its result depends only on the input and on the strings
 * aa.ecv returns for the numbers written into each test. Tests run from top to bottom and the
 * first equal string decides the result. Input that equals none of them lands in a final else
 * branch with a fixed fallback value.
 */
using Independentsoft.Exchange;

internal partial class d
{
	/// <summary>
	/// Returns the ResponseCode paired with the first test whose aa.ecv string equals code. Cost
	/// grows with the position of the match: a code paired with the last of the 440 explicit
	/// comparisons is reached only after every earlier aa.ecv call and comparison has run, and an
	/// unmatched code runs all 440 before the fallback. Because evaluation stops at the first
	/// match, a new test placed after an existing test whose aa.ecv string is equal would never be
	/// chosen.
	/// </summary>
	internal static ResponseCode awz(string code)
	{
		// Every path of the if/else chain assigns this local, including the final else, so C#
		// definite-assignment rules are met and the single return at the end always has a value.
		ResponseCode result;
		// Each test uses string ==, which in C# is ordinal and case-sensitive, so code must equal
		// the aa.ecv string exactly, with no trimming or case folding. A code that differs only in
		// letter case or surrounding whitespace falls through to the final else. A null code
		// compares equal only to a null string, so it matches a test only if aa.ecv returns null
		// for that number. The numbers are not in numeric order; the order of the chain follows
		// the result names instead.
		if (code == aa.ecv(10628))
		{
			// Of all the results in this method, this is the only one whose name does not begin
			// with Error. A code equal to the aa.ecv(10628) string returns after a single call and
			// comparison.
			result = ResponseCode.NoError;
		}
		else if (code == aa.ecv(54176))
		{
			// From this second test on, the results run largely in alphabetical order of their
			// names up to ErrorWorkingHoursXmlMalformed. That order helps a reader find an
			// existing mapping, but nothing in the code depends on it, since the tests are
			// independent. For example, a code equal to the aa.ecv(54176) string fails the first
			// test and matches here, after two calls.
			result = ResponseCode.ErrorAccessDenied;
		}
		else if (code == aa.ecv(54194))
		{
			result = ResponseCode.ErrorAccessModeSpecified;
		}
		else if (code == aa.ecv(54171))
		{
			result = ResponseCode.ErrorAccountDisabled;
		}
		else if (code == aa.ecv(54240))
		{
			result = ResponseCode.ErrorAddDelegatesFailed;
		}
		else if (code == aa.ecv(54216))
		{
			result = ResponseCode.ErrorAddressSpaceNotFound;
		}
		else if (code == aa.ecv(54226))
		{
			result = ResponseCode.ErrorADOperation;
		}
		else if (code == aa.ecv(53283))
		{
			result = ResponseCode.ErrorADSessionFilter;
		}
		else if (code == aa.ecv(53256))
		{
			// Worked trace: a code equal to the aa.ecv(53256) string fails the eight tests above
			// and matches this ninth one, so nine aa.ecv calls and nine comparisons are made
			// before result is set.
			result = ResponseCode.ErrorADUnavailable;
		}
		else if (code == aa.ecv(53275))
		{
			// This test and the two before it use 53283, 53256 and 53275, so the size of the
			// number passed to aa.ecv says nothing about where its test sits in the chain, and the
			// chain cannot be searched by number.
			result = ResponseCode.ErrorAffectedTaskOccurrencesRequired;
		}
		else if (code == aa.ecv(53360))
		{
			result = ResponseCode.ErrorAttachmentNestLevelLimitExceeded;
		}
		else if (code == aa.ecv(53334))
		{
			result = ResponseCode.ErrorAttachmentSizeLimitExceeded;
		}
		else if (code == aa.ecv(53431))
		{
			result = ResponseCode.ErrorAutoDiscoverFailed;
		}
		else if (code == aa.ecv(53407))
		{
			result = ResponseCode.ErrorAvailabilityConfigNotFound;
		}
		else if (code == aa.ecv(53503))
		{
			result = ResponseCode.ErrorBatchProcessingStopped;
		}
		else if (code == aa.ecv(53467))
		{
			// The calendar-related results start with this sixteenth test and continue to
			// ErrorCalendarViewRangeTooBig at the forty-third. A code mapped into this block costs
			// between 16 and 43 comparisons.
			result = ResponseCode.ErrorCalendarCannotMoveOrCopyOccurrence;
		}
		else if (code == aa.ecv(53555))
		{
			result = ResponseCode.ErrorCalendarCannotUpdateDeletedItem;
		}
		else if (code == aa.ecv(53608))
		{
			result = ResponseCode.ErrorCalendarCannotUseIdForOccurrenceId;
		}
		else if (code == aa.ecv(53568))
		{
			result = ResponseCode.ErrorCalendarCannotUseIdForRecurringMasterId;
		}
		else if (code == aa.ecv(53693))
		{
			result = ResponseCode.ErrorCalendarDurationIsTooLong;
		}
		else if (code == aa.ecv(53660))
		{
			result = ResponseCode.ErrorCalendarEndDateIsEarlierThanStartDate;
		}
		else if (code == aa.ecv(53751))
		{
			result = ResponseCode.ErrorCalendarFolderIsInvalidForCalendarView;
		}
		else if (code == aa.ecv(54819))
		{
			// The number passed to aa.ecv in the test is the only thing that ties an input string
			// to this result. Changing that number changes which input selects
			// ErrorCalendarInvalidAttributeValue, and no other code here checks the pairing.
			result = ResponseCode.ErrorCalendarInvalidAttributeValue;
		}
		else if (code == aa.ecv(54790))
		{
			result = ResponseCode.ErrorCalendarInvalidDayForTimeChangePattern;
		}
		else if (code == aa.ecv(54898))
		{
			result = ResponseCode.ErrorCalendarInvalidDayForWeeklyRecurrence;
		}
		else if (code == aa.ecv(54957))
		{
			result = ResponseCode.ErrorCalendarInvalidPropertyState;
		}
		else if (code == aa.ecv(54927))
		{
			result = ResponseCode.ErrorCalendarInvalidPropertyValue;
		}
		else if (code == aa.ecv(55009))
		{
			result = ResponseCode.ErrorCalendarInvalidRecurrence;
		}
		else if (code == aa.ecv(54976))
		{
			result = ResponseCode.ErrorCalendarInvalidTimeZone;
		}
		else if (code == aa.ecv(55085))
		{
			result = ResponseCode.ErrorCalendarIsDelegatedForAccept;
		}
		else if (code == aa.ecv(55055))
		{
			result = ResponseCode.ErrorCalendarIsDelegatedForDecline;
		}
		else if (code == aa.ecv(55138))
		{
			result = ResponseCode.ErrorCalendarIsDelegatedForRemove;
		}
		else if (code == aa.ecv(55108))
		{
			result = ResponseCode.ErrorCalendarIsDelegatedForTentative;
		}
		else if (code == aa.ecv(55225))
		{
			// The four IsOrganizerFor results that follow occupy tests 35 to 38 in the order
			// Accept, Decline, Remove and Tentative. The four IsDelegatedFor results above occupy
			// tests 30 to 33 in the same order.
			result = ResponseCode.ErrorCalendarIsNotOrganizer;
		}
		else if (code == aa.ecv(55173))
		{
			result = ResponseCode.ErrorCalendarIsOrganizerForAccept;
		}
		else if (code == aa.ecv(55271))
		{
			result = ResponseCode.ErrorCalendarIsOrganizerForDecline;
		}
		else if (code == aa.ecv(55258))
		{
			result = ResponseCode.ErrorCalendarIsOrganizerForRemove;
		}
		else if (code == aa.ecv(54332))
		{
			result = ResponseCode.ErrorCalendarIsOrganizerForTentative;
		}
		else if (code == aa.ecv(54289))
		{
			result = ResponseCode.ErrorCalendarMeetingRequestIsOutOfDate;
		}
		else if (code == aa.ecv(54344))
		{
			result = ResponseCode.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange;
		}
		else if (code == aa.ecv(54459))
		{
			result = ResponseCode.ErrorCalendarOccurrenceIsDeletedFromRecurrence;
		}
		else if (code == aa.ecv(54506))
		{
			result = ResponseCode.ErrorCalendarOutOfRange;
		}
		else if (code == aa.ecv(54514))
		{
			result = ResponseCode.ErrorCalendarViewRangeTooBig;
		}
		else if (code == aa.ecv(54495))
		{
			// The CannotCreate results for calendar items, contacts, post items and tasks sit
			// together as tests 44 to 47. A code for any of them has first failed at least 43
			// comparisons.
			result = ResponseCode.ErrorCannotCreateCalendarItemInNonCalendarFolder;
		}
		else if (code == aa.ecv(54528))
		{
			result = ResponseCode.ErrorCannotCreateContactInNonContactFolder;
		}
		else if (code == aa.ecv(54651))
		{
			result = ResponseCode.ErrorCannotCreatePostItemInNonMailFolder;
		}
		else if (code == aa.ecv(54612))
		{
			result = ResponseCode.ErrorCannotCreateTaskInNonTaskFolder;
		}
		else if (code == aa.ecv(54665))
		{
			result = ResponseCode.ErrorCannotDeleteObject;
		}
		else if (code == aa.ecv(54673))
		{
			result = ResponseCode.ErrorCannotDeleteTaskOccurrence;
		}
		else if (code == aa.ecv(54769))
		{
			result = ResponseCode.ErrorCannotOpenFileAttachment;
		}
		else if (code == aa.ecv(54751))
		{
			result = ResponseCode.ErrorCannotSetCalendarPermissionOnNonCalendarFolder;
		}
		else if (code == aa.ecv(51715))
		{
			result = ResponseCode.ErrorCannotSetNonCalendarPermissionOnCalendarFolder;
		}
		else if (code == aa.ecv(51831))
		{
			result = ResponseCode.ErrorCannotSetPermissionUnknownEntries;
		}
		else if (code == aa.ecv(51886))
		{
			result = ResponseCode.ErrorCannotUseFolderIdForItemId;
		}
		else if (code == aa.ecv(51854))
		{
			result = ResponseCode.ErrorCannotUseItemIdForFolderId;
		}
		else if (code == aa.ecv(51950))
		{
			// ErrorChangeKeyRequired and ErrorChangeKeyRequiredForWriteOperations are adjacent
			// tests. Because == compares whole strings and not prefixes, a longer input that
			// begins with the shorter test's string does not match the shorter test. Their
			// relative order therefore does not change the outcome.
			result = ResponseCode.ErrorChangeKeyRequired;
		}
		else if (code == aa.ecv(51957))
		{
			result = ResponseCode.ErrorChangeKeyRequiredForWriteOperations;
		}
		else if (code == aa.ecv(52014))
		{
			result = ResponseCode.ErrorConnectionFailed;
		}
		else if (code == aa.ecv(52020))
		{
			result = ResponseCode.ErrorContentConversionFailed;
		}
		else if (code == aa.ecv(51985))
		{
			result = ResponseCode.ErrorCorruptData;
		}
		else if (code == aa.ecv(52066))
		{
			result = ResponseCode.ErrorCreateItemAccessDenied;
		}
		else if (code == aa.ecv(52046))
		{
			result = ResponseCode.ErrorCreateManagedFolderPartialCompletion;
		}
		else if (code == aa.ecv(52152))
		{
			result = ResponseCode.ErrorCreateSubfolderAccessDenied;
		}
		else if (code == aa.ecv(52121))
		{
			result = ResponseCode.ErrorCrossMailboxMoveCopy;
		}
		else if (code == aa.ecv(52195))
		{
			result = ResponseCode.ErrorDataSizeLimitExceeded;
		}
		else if (code == aa.ecv(52174))
		{
			result = ResponseCode.ErrorDataSourceOperation;
		}
		else if (code == aa.ecv(52183))
		{
			result = ResponseCode.ErrorDelegateAlreadyExists;
		}
		else if (code == aa.ecv(51250))
		{
			// Delegate-related results occupy tests 67 to 71, from ErrorDelegateAlreadyExists to
			// ErrorDelegateValidationFailed. The add, remove and update delegate failures are
			// elsewhere in the chain, each under its own name.
			result = ResponseCode.ErrorDelegateCannotAddOwner;
		}
		else if (code == aa.ecv(51230))
		{
			result = ResponseCode.ErrorDelegateMissingConfiguration;
		}
		else if (code == aa.ecv(51312))
		{
			result = ResponseCode.ErrorDelegateNoUser;
		}
		else if (code == aa.ecv(51268))
		{
			result = ResponseCode.ErrorDelegateValidationFailed;
		}
		else if (code == aa.ecv(51362))
		{
			result = ResponseCode.ErrorDeleteDistinguishedFolder;
		}
		else if (code == aa.ecv(51329))
		{
			result = ResponseCode.ErrorDeleteItemsFailed;
		}
		else if (code == aa.ecv(51432))
		{
			result = ResponseCode.ErrorDistinguishedUserNotSupported;
		}
		else if (code == aa.ecv(51403))
		{
			result = ResponseCode.ErrorDuplicateInputFolderNames;
		}
		else if (code == aa.ecv(51498))
		{
			result = ResponseCode.ErrorDuplicateUserIdsSpecified;
		}
		else if (code == aa.ecv(51465))
		{
			result = ResponseCode.ErrorEmailAddressMismatch;
		}
		else if (code == aa.ecv(51475))
		{
			result = ResponseCode.ErrorEventNotFound;
		}
		else if (code == aa.ecv(51558))
		{
			result = ResponseCode.ErrorExpiredSubscription;
		}
		else if (code == aa.ecv(51535))
		{
			result = ResponseCode.ErrorFolderCorrupt;
		}
		else if (code == aa.ecv(51538))
		{
			result = ResponseCode.ErrorFolderExists;
		}
		else if (code == aa.ecv(51620))
		{
			// Folder results fill tests 80 to 86. A code that selects ErrorFolderNotFound here is
			// found after 82 aa.ecv calls, one for each test from the top down to this one.
			result = ResponseCode.ErrorFolderNotFound;
		}
		else if (code == aa.ecv(51592))
		{
			result = ResponseCode.ErrorFolderPropertRequestFailed;
		}
		else if (code == aa.ecv(51688))
		{
			result = ResponseCode.ErrorFolderSave;
		}
		else if (code == aa.ecv(51704))
		{
			result = ResponseCode.ErrorFolderSaveFailed;
		}
		else if (code == aa.ecv(51662))
		{
			result = ResponseCode.ErrorFolderSavePropertyError;
		}
		else if (code == aa.ecv(52779))
		{
			result = ResponseCode.ErrorFreeBusyGenerationFailed;
		}
		else if (code == aa.ecv(52745))
		{
			result = ResponseCode.ErrorGetServerSecurityDescriptorFailed;
		}
		else if (code == aa.ecv(52832))
		{
			result = ResponseCode.ErrorImpersonateUserDenied;
		}
		else if (code == aa.ecv(52811))
		{
			result = ResponseCode.ErrorImpersonationDenied;
		}
		else if (code == aa.ecv(52820))
		{
			result = ResponseCode.ErrorImpersonationFailed;
		}
		else if (code == aa.ecv(52925))
		{
			result = ResponseCode.ErrorIncorrectSchemaVersion;
		}
		else if (code == aa.ecv(52889))
		{
			result = ResponseCode.ErrorIncorrectUpdatePropertyCount;
		}
		else if (code == aa.ecv(52987))
		{
			result = ResponseCode.ErrorIndividualMailboxLimitReached;
		}
		else if (code == aa.ecv(52958))
		{
			result = ResponseCode.ErrorInsufficientResources;
		}
		else if (code == aa.ecv(53049))
		{
			// ErrorInternalServerError and ErrorInternalServerTransientError come from separate
			// tests with separate numbers. The caller gets the transient variant only when the
			// input equals that test's string exactly.
			result = ResponseCode.ErrorInternalServerError;
		}
		else if (code == aa.ecv(52994))
		{
			result = ResponseCode.ErrorInternalServerTransientError;
		}
		else if (code == aa.ecv(53092))
		{
			result = ResponseCode.ErrorInvalidAccessLevel;
		}
		else if (code == aa.ecv(53068))
		{
			result = ResponseCode.ErrorInvalidAttachmentId;
		}
		else if (code == aa.ecv(53077))
		{
			result = ResponseCode.ErrorInvalidAttachmentSubfilter;
		}
		else if (code == aa.ecv(53173))
		{
			result = ResponseCode.ErrorInvalidAttachmentSubfilterTextFilter;
		}
		else if (code == aa.ecv(53231))
		{
			result = ResponseCode.ErrorInvalidAuthorizationContext;
		}
		else if (code == aa.ecv(53184))
		{
			result = ResponseCode.ErrorInvalidChangeKey;
		}
		else if (code == aa.ecv(53206))
		{
			result = ResponseCode.ErrorInvalidClientSecurityContext;
		}
		else if (code == aa.ecv(52232))
		{
			result = ResponseCode.ErrorInvalidCompleteDate;
		}
		else if (code == aa.ecv(52241))
		{
			result = ResponseCode.ErrorInvalidCrossForestCredentials;
		}
		else if (code == aa.ecv(52340))
		{
			result = ResponseCode.ErrorInvalidDelegatePermission;
		}
		else if (code == aa.ecv(52307))
		{
			result = ResponseCode.ErrorInvalidDelegateUserId;
		}
		else if (code == aa.ecv(52414))
		{
			// Names in this stretch start with ErrorInvalid and continue in alphabetical order
			// well past the hundredth test. A code for any of them pays for every earlier
			// comparison, including the whole calendar block above.
			result = ResponseCode.ErrorInvalidExchangeImpersonationHeaderData;
		}
		else if (code == aa.ecv(52458))
		{
			result = ResponseCode.ErrorInvalidExcludesRestriction;
		}
		else if (code == aa.ecv(52426))
		{
			result = ResponseCode.ErrorInvalidExpressionTypeForSubFilter;
		}
		else if (code == aa.ecv(52513))
		{
			result = ResponseCode.ErrorInvalidExtendedProperty;
		}
		else if (code == aa.ecv(52494))
		{
			result = ResponseCode.ErrorInvalidExtendedPropertyValue;
		}
		else if (code == aa.ecv(52576))
		{
			result = ResponseCode.ErrorInvalidFolderId;
		}
		else if (code == aa.ecv(52597))
		{
			result = ResponseCode.ErrorInvalidFolderTypeForOperation;
		}
		else if (code == aa.ecv(52648))
		{
			result = ResponseCode.ErrorInvalidFractionalPagingParameters;
		}
		else if (code == aa.ecv(52623))
		{
			result = ResponseCode.ErrorInvalidFreeBusyViewType;
		}
		else if (code == aa.ecv(52716))
		{
			// The ErrorInvalidId family runs from this 118th test through ErrorInvalidIdXml at the
			// 127th. Each member is matched by its own whole-string test, so a more specific code
			// never falls back to plain ErrorInvalidId.
			result = ResponseCode.ErrorInvalidId;
		}
		else if (code == aa.ecv(52731))
		{
			result = ResponseCode.ErrorInvalidIdEmpty;
		}
		else if (code == aa.ecv(52687))
		{
			result = ResponseCode.ErrorInvalidIdMalformed;
		}
		else if (code == aa.ecv(52695))
		{
			result = ResponseCode.ErrorInvalidIdMalformedEwsLegacyIdFormat;
		}
		else if (code == aa.ecv(49664))
		{
			// Fifth member of the ErrorInvalidId family. A code selecting it has already failed
			// the plain, empty and both malformed variants, since those tests sit above it and are
			// checked first.
			result = ResponseCode.ErrorInvalidIdMonikerTooLong;
		}
		else if (code == aa.ecv(49773))
		{
			result = ResponseCode.ErrorInvalidIdNotAnItemAttachmentId;
		}
		else if (code == aa.ecv(49729))
		{
			result = ResponseCode.ErrorInvalidIdReturnedByResolveNames;
		}
		else if (code == aa.ecv(49830))
		{
			result = ResponseCode.ErrorInvalidIdStoreObjectIdTooLong;
		}
		else if (code == aa.ecv(49817))
		{
			result = ResponseCode.ErrorInvalidIdTooManyAttachmentLevels;
		}
		else if (code == aa.ecv(49919))
		{
			result = ResponseCode.ErrorInvalidIdXml;
		}
		else if (code == aa.ecv(49857))
		{
			result = ResponseCode.ErrorInvalidIndexedPagingParameters;
		}
		else if (code == aa.ecv(49957))
		{
			result = ResponseCode.ErrorInvalidInternetHeaderChildNodes;
		}
		else if (code == aa.ecv(49946))
		{
			// The ErrorInvalidItemForOperation results for Accept, Cancel, Create,
			// CreateItemAttachment, Decline, ExpandDL, RemoveItem, SendItem and Tentative occupy
			// tests 130 to 138. Their ArchiveItem counterpart sits far below, at test 355, so this
			// block does not hold every variant.
			result = ResponseCode.ErrorInvalidItemForOperationAcceptItem;
		}
		else if (code == aa.ecv(50033))
		{
			result = ResponseCode.ErrorInvalidItemForOperationCancelItem;
		}
		else if (code == aa.ecv(50088))
		{
			result = ResponseCode.ErrorInvalidItemForOperationCreateItem;
		}
		else if (code == aa.ecv(50063))
		{
			result = ResponseCode.ErrorInvalidItemForOperationCreateItemAttachment;
		}
		else if (code == aa.ecv(50160))
		{
			result = ResponseCode.ErrorInvalidItemForOperationDeclineItem;
		}
		else if (code == aa.ecv(49192))
		{
			result = ResponseCode.ErrorInvalidItemForOperationExpandDL;
		}
		else if (code == aa.ecv(49165))
		{
			result = ResponseCode.ErrorInvalidItemForOperationRemoveItem;
		}
		else if (code == aa.ecv(49252))
		{
			result = ResponseCode.ErrorInvalidItemForOperationSendItem;
		}
		else if (code == aa.ecv(49241))
		{
			result = ResponseCode.ErrorInvalidItemForOperationTentative;
		}
		else if (code == aa.ecv(49343))
		{
			// The three managed folder validation results, property, quota and size, are tests 139
			// to 141. Other managed folder results, such as ErrorManagedFolderNotFound, appear
			// later under their own names.
			result = ResponseCode.ErrorInvalidManagedFolderProperty;
		}
		else if (code == aa.ecv(49297))
		{
			result = ResponseCode.ErrorInvalidManagedFolderQuota;
		}
		else if (code == aa.ecv(49392))
		{
			result = ResponseCode.ErrorInvalidManagedFolderSize;
		}
		else if (code == aa.ecv(49374))
		{
			result = ResponseCode.ErrorInvalidMergedFreeBusyInterval;
		}
		else if (code == aa.ecv(49457))
		{
			result = ResponseCode.ErrorInvalidNameForNameResolution;
		}
		else if (code == aa.ecv(49427))
		{
			result = ResponseCode.ErrorInvalidNetworkServiceContext;
		}
		else if (code == aa.ecv(49525))
		{
			result = ResponseCode.ErrorInvalidOofParameter;
		}
		else if (code == aa.ecv(49502))
		{
			result = ResponseCode.ErrorInvalidOperation;
		}
		else if (code == aa.ecv(49572))
		{
			result = ResponseCode.ErrorInvalidPagingMaxRows;
		}
		else if (code == aa.ecv(49550))
		{
			result = ResponseCode.ErrorInvalidParentFolder;
		}
		else if (code == aa.ecv(49559))
		{
			result = ResponseCode.ErrorInvalidPercentCompleteValue;
		}
		else if (code == aa.ecv(49608))
		{
			result = ResponseCode.ErrorInvalidPermissionSettings;
		}
		else if (code == aa.ecv(49623))
		{
			// The ErrorInvalidProperty results for append, delete, exists, operation, request, set
			// and sent-message update fill tests 151 to 157.
			result = ResponseCode.ErrorInvalidPropertyAppend;
		}
		else if (code == aa.ecv(50738))
		{
			result = ResponseCode.ErrorInvalidPropertyDelete;
		}
		else if (code == aa.ecv(50717))
		{
			result = ResponseCode.ErrorInvalidPropertyForExists;
		}
		else if (code == aa.ecv(50811))
		{
			result = ResponseCode.ErrorInvalidPropertyForOperation;
		}
		else if (code == aa.ecv(50780))
		{
			result = ResponseCode.ErrorInvalidPropertyRequest;
		}
		else if (code == aa.ecv(50872))
		{
			result = ResponseCode.ErrorInvalidPropertySet;
		}
		else if (code == aa.ecv(50816))
		{
			result = ResponseCode.ErrorInvalidPropertyUpdateSentMessage;
		}
		else if (code == aa.ecv(50918))
		{
			result = ResponseCode.ErrorInvalidProxySecurityContext;
		}
		else if (code == aa.ecv(50887))
		{
			result = ResponseCode.ErrorInvalidPullSubscriptionId;
		}
		else if (code == aa.ecv(50982))
		{
			result = ResponseCode.ErrorInvalidPushSubscriptionUrl;
		}
		else if (code == aa.ecv(50950))
		{
			// ErrorInvalidRecipients at test 161 is followed by the four recipient subfilter
			// results at tests 162 to 165. Each is matched only by its own exact string.
			result = ResponseCode.ErrorInvalidRecipients;
		}
		else if (code == aa.ecv(51053))
		{
			result = ResponseCode.ErrorInvalidRecipientSubfilter;
		}
		else if (code == aa.ecv(51020))
		{
			result = ResponseCode.ErrorInvalidRecipientSubfilterComparison;
		}
		else if (code == aa.ecv(51109))
		{
			result = ResponseCode.ErrorInvalidRecipientSubfilterOrder;
		}
		else if (code == aa.ecv(51097))
		{
			result = ResponseCode.ErrorInvalidRecipientSubfilterTextFilter;
		}
		else if (code == aa.ecv(51186))
		{
			result = ResponseCode.ErrorInvalidReferenceItem;
		}
		else if (code == aa.ecv(51164))
		{
			result = ResponseCode.ErrorInvalidRequest;
		}
		else if (code == aa.ecv(50208))
		{
			result = ResponseCode.ErrorInvalidRestriction;
		}
		else if (code == aa.ecv(50184))
		{
			result = ResponseCode.ErrorInvalidRoutingType;
		}
		else if (code == aa.ecv(50192))
		{
			result = ResponseCode.ErrorInvalidScheduledOofDuration;
		}
		else if (code == aa.ecv(50289))
		{
			result = ResponseCode.ErrorInvalidSecurityDescriptor;
		}
		else if (code == aa.ecv(50256))
		{
			result = ResponseCode.ErrorInvalidSendItemSaveSettings;
		}
		else if (code == aa.ecv(50353))
		{
			result = ResponseCode.ErrorInvalidSerializedAccessToken;
		}
		else if (code == aa.ecv(50323))
		{
			result = ResponseCode.ErrorInvalidServerVersion;
		}
		else if (code == aa.ecv(50429))
		{
			// ErrorInvalidSid, ErrorInvalidUserSid at test 187 and ErrorInvalidUserSidMissingUPN
			// at test 188 are three separate whole-string tests. A code matching this 175th test
			// stops here and never reaches the user variants.
			result = ResponseCode.ErrorInvalidSid;
		}
		else if (code == aa.ecv(50381))
		{
			result = ResponseCode.ErrorInvalidSmtpAddress;
		}
		else if (code == aa.ecv(50389))
		{
			result = ResponseCode.ErrorInvalidSubfilterType;
		}
		else if (code == aa.ecv(50495))
		{
			result = ResponseCode.ErrorInvalidSubfilterTypeNotAttendeeType;
		}
		else if (code == aa.ecv(50536))
		{
			result = ResponseCode.ErrorInvalidSubfilterTypeNotRecipientType;
		}
		else if (code == aa.ecv(50498))
		{
			result = ResponseCode.ErrorInvalidSubscription;
		}
		else if (code == aa.ecv(50603))
		{
			result = ResponseCode.ErrorInvalidSubscriptionRequest;
		}
		else if (code == aa.ecv(50571))
		{
			result = ResponseCode.ErrorInvalidSyncStateData;
		}
		else if (code == aa.ecv(50581))
		{
			result = ResponseCode.ErrorInvalidTimeInterval;
		}
		else if (code == aa.ecv(50686))
		{
			result = ResponseCode.ErrorInvalidUserInfo;
		}
		else if (code == aa.ecv(50627))
		{
			result = ResponseCode.ErrorInvalidUserOofSettings;
		}
		else if (code == aa.ecv(64047))
		{
			// ErrorInvalidUserPrincipalName is the 186th test, just ahead of the two user SID
			// results. A code selecting it has caused 186 aa.ecv calls.
			result = ResponseCode.ErrorInvalidUserPrincipalName;
		}
		else if (code == aa.ecv(64013))
		{
			result = ResponseCode.ErrorInvalidUserSid;
		}
		else if (code == aa.ecv(64017))
		{
			result = ResponseCode.ErrorInvalidUserSidMissingUPN;
		}
		else if (code == aa.ecv(64127))
		{
			result = ResponseCode.ErrorInvalidValueForProperty;
		}
		else if (code == aa.ecv(64092))
		{
			result = ResponseCode.ErrorInvalidWatermark;
		}
		else if (code == aa.ecv(64162))
		{
			result = ResponseCode.ErrorIrresolvableConflict;
		}
		else if (code == aa.ecv(64140))
		{
			result = ResponseCode.ErrorItemCorrupt;
		}
		else if (code == aa.ecv(64157))
		{
			// ErrorItemNotFound is the 193rd test. An input that selects it has first been
			// compared against 192 other strings, each produced by its own aa.ecv call.
			result = ResponseCode.ErrorItemNotFound;
		}
		else if (code == aa.ecv(64239))
		{
			result = ResponseCode.ErrorItemPropertyRequestFailed;
		}
		else if (code == aa.ecv(64206))
		{
			result = ResponseCode.ErrorItemSave;
		}
		else if (code == aa.ecv(64220))
		{
			result = ResponseCode.ErrorItemSavePropertyError;
		}
		else if (code == aa.ecv(64295))
		{
			result = ResponseCode.ErrorLegacyMailboxFreeBusyViewTypeNotMerged;
		}
		else if (code == aa.ecv(64275))
		{
			result = ResponseCode.ErrorLocalServerObjectNotFound;
		}
		else if (code == aa.ecv(64370))
		{
			result = ResponseCode.ErrorLogonAsNetworkServiceFailed;
		}
		else if (code == aa.ecv(64339))
		{
			result = ResponseCode.ErrorMailboxConfiguration;
		}
		else if (code == aa.ecv(64445))
		{
			result = ResponseCode.ErrorMailboxDataArrayEmpty;
		}
		else if (code == aa.ecv(64408))
		{
			result = ResponseCode.ErrorMailboxDataArrayTooBig;
		}
		else if (code == aa.ecv(64484))
		{
			result = ResponseCode.ErrorMailboxLogonFailed;
		}
		else if (code == aa.ecv(64460))
		{
			result = ResponseCode.ErrorMailboxMoveInProgress;
		}
		else if (code == aa.ecv(64471))
		{
			result = ResponseCode.ErrorMailboxStoreUnavailable;
		}
		else if (code == aa.ecv(63540))
		{
			// ErrorMailRecipientNotFound at test 206 and ErrorRecipientNotFound at test 426 are
			// unrelated tests with different numbers. Whichever string the input equals decides
			// between them.
			result = ResponseCode.ErrorMailRecipientNotFound;
		}
		else if (code == aa.ecv(63519))
		{
			result = ResponseCode.ErrorManagedFolderAlreadyExists;
		}
		else if (code == aa.ecv(63615))
		{
			result = ResponseCode.ErrorManagedFolderNotFound;
		}
		else if (code == aa.ecv(63578))
		{
			result = ResponseCode.ErrorManagedFoldersRootFailure;
		}
		else if (code == aa.ecv(63673))
		{
			result = ResponseCode.ErrorMeetingSuggestionGenerationFailed;
		}
		else if (code == aa.ecv(63632))
		{
			result = ResponseCode.ErrorMessageDispositionRequired;
		}
		else if (code == aa.ecv(63728))
		{
			result = ResponseCode.ErrorMessageSizeExceeded;
		}
		else if (code == aa.ecv(63705))
		{
			result = ResponseCode.ErrorMimeContentConversionFailed;
		}
		else if (code == aa.ecv(63802))
		{
			result = ResponseCode.ErrorMimeContentInvalid;
		}
		else if (code == aa.ecv(63746))
		{
			result = ResponseCode.ErrorMimeContentInvalidBase64String;
		}
		else if (code == aa.ecv(63846))
		{
			// ErrorMissingArgument is the 216th test. The similar ErrorInvalidArgument does not
			// follow the alphabetical run and sits at test 349.
			result = ResponseCode.ErrorMissingArgument;
		}
		else if (code == aa.ecv(63819))
		{
			result = ResponseCode.ErrorMissingEmailAddress;
		}
		else if (code == aa.ecv(63828))
		{
			result = ResponseCode.ErrorMissingEmailAddressForManagedFolder;
		}
		else if (code == aa.ecv(63885))
		{
			result = ResponseCode.ErrorMissingInformationEmailAddress;
		}
		else if (code == aa.ecv(63969))
		{
			result = ResponseCode.ErrorMissingInformationReferenceItemId;
		}
		else if (code == aa.ecv(63960))
		{
			result = ResponseCode.ErrorMissingItemForCreateItemAttachment;
		}
		else if (code == aa.ecv(65072))
		{
			result = ResponseCode.ErrorMissingManagedFolderId;
		}
		else if (code == aa.ecv(65052))
		{
			result = ResponseCode.ErrorMissingRecipients;
		}
		else if (code == aa.ecv(65123))
		{
			result = ResponseCode.ErrorMissingUserIdInformation;
		}
		else if (code == aa.ecv(65089))
		{
			result = ResponseCode.ErrorMoreThanOneAccessModeSpecified;
		}
		else if (code == aa.ecv(65189))
		{
			result = ResponseCode.ErrorMoveCopyFailed;
		}
		else if (code == aa.ecv(65161))
		{
			result = ResponseCode.ErrorMoveDistinguishedFolder;
		}
		else if (code == aa.ecv(65174))
		{
			result = ResponseCode.ErrorNameResolutionMultipleResults;
		}
		else if (code == aa.ecv(65225))
		{
			result = ResponseCode.ErrorNameResolutionNoMailbox;
		}
		else if (code == aa.ecv(65238))
		{
			result = ResponseCode.ErrorNameResolutionNoResults;
		}
		else if (code == aa.ecv(65331))
		{
			// ErrorNoCalendar is test 231. The three ErrorNoDestinationCAS results for Kerberos,
			// SSL and version mismatch follow as tests 232 to 234.
			result = ResponseCode.ErrorNoCalendar;
		}
		else if (code == aa.ecv(65283))
		{
			result = ResponseCode.ErrorNoDestinationCASDueToKerberosRequirements;
		}
		else if (code == aa.ecv(65394))
		{
			result = ResponseCode.ErrorNoDestinationCASDueToSSLRequirements;
		}
		else if (code == aa.ecv(65452))
		{
			result = ResponseCode.ErrorNoDestinationCASDueToVersionMismatch;
		}
		else if (code == aa.ecv(65414))
		{
			result = ResponseCode.ErrorNoFolderClassOverride;
		}
		else if (code == aa.ecv(65505))
		{
			result = ResponseCode.ErrorNoFreeBusyAccess;
		}
		else if (code == aa.ecv(65527))
		{
			result = ResponseCode.ErrorNonExistentMailbox;
		}
		else if (code == aa.ecv(65503))
		{
			result = ResponseCode.ErrorNonPrimarySmtpAddress;
		}
		else if (code == aa.ecv(64570))
		{
			// ErrorNoPropertyTagForCustomProperties at test 239 sits after the ErrorNon results.
			// Ordinal ordering of the names puts NoP after Non, and that explains the placement
			// here.
			result = ResponseCode.ErrorNoPropertyTagForCustomProperties;
		}
		else if (code == aa.ecv(64528))
		{
			result = ResponseCode.ErrorNoPublicFolderReplicaAvailable;
		}
		else if (code == aa.ecv(64628))
		{
			result = ResponseCode.ErrorNoRespondingCASInDestinationSite;
		}
		else if (code == aa.ecv(64682))
		{
			result = ResponseCode.ErrorNotDelegate;
		}
		else if (code == aa.ecv(64699))
		{
			result = ResponseCode.ErrorNotEnoughMemory;
		}
		else if (code == aa.ecv(64640))
		{
			result = ResponseCode.ErrorObjectTypeChanged;
		}
		else if (code == aa.ecv(64663))
		{
			result = ResponseCode.ErrorOccurrenceCrossingBoundary;
		}
		else if (code == aa.ecv(64759))
		{
			result = ResponseCode.ErrorOccurrenceTimeSpanTooBig;
		}
		else if (code == aa.ecv(64725))
		{
			result = ResponseCode.ErrorOperationNotAllowedWithPublicFolderRoot;
		}
		else if (code == aa.ecv(64770))
		{
			result = ResponseCode.ErrorParentFolderIdRequired;
		}
		else if (code == aa.ecv(64878))
		{
			result = ResponseCode.ErrorParentFolderNotFound;
		}
		else if (code == aa.ecv(64840))
		{
			result = ResponseCode.ErrorPasswordChangeRequired;
		}
		else if (code == aa.ecv(64852))
		{
			result = ResponseCode.ErrorPasswordExpired;
		}
		else if (code == aa.ecv(64953))
		{
			// ErrorPropertyUpdate and ErrorPropertyValidationFailure are tests 252 and 253. The
			// proxy-related results that follow run to ErrorProxyTokenExpired at test 259.
			result = ResponseCode.ErrorPropertyUpdate;
		}
		else if (code == aa.ecv(64909))
		{
			result = ResponseCode.ErrorPropertyValidationFailure;
		}
		else if (code == aa.ecv(65004))
		{
			result = ResponseCode.ErrorProxiedSubscriptionCallFailure;
		}
		else if (code == aa.ecv(64960))
		{
			result = ResponseCode.ErrorProxyCallFailed;
		}
		else if (code == aa.ecv(64981))
		{
			result = ResponseCode.ErrorProxyGroupSidLimitExceeded;
		}
		else if (code == aa.ecv(62005))
		{
			result = ResponseCode.ErrorProxyRequestNotAllowed;
		}
		else if (code == aa.ecv(61969))
		{
			result = ResponseCode.ErrorProxyRequestProcessingFailed;
		}
		else if (code == aa.ecv(62067))
		{
			result = ResponseCode.ErrorProxyTokenExpired;
		}
		else if (code == aa.ecv(62042))
		{
			result = ResponseCode.ErrorPublicFolderRequestProcessingFailed;
		}
		else if (code == aa.ecv(62131))
		{
			result = ResponseCode.ErrorPublicFolderServerNotFound;
		}
		else if (code == aa.ecv(62099))
		{
			result = ResponseCode.ErrorQueryFilterTooLong;
		}
		else if (code == aa.ecv(62203))
		{
			// ErrorQuotaExceeded at test 263 is distinct from ErrorSubmissionQuotaExceeded at test
			// 375 and ErrorRulesOverQuota at test 419. Each is reached only through its own
			// string.
			result = ResponseCode.ErrorQuotaExceeded;
		}
		else if (code == aa.ecv(62158))
		{
			result = ResponseCode.ErrorReadEventsFailed;
		}
		else if (code == aa.ecv(62164))
		{
			result = ResponseCode.ErrorReadReceiptNotPending;
		}
		else if (code == aa.ecv(62271))
		{
			result = ResponseCode.ErrorRecurrenceEndDateTooBig;
		}
		else if (code == aa.ecv(62236))
		{
			result = ResponseCode.ErrorRecurrenceHasNoOccurrence;
		}
		else if (code == aa.ecv(62331))
		{
			result = ResponseCode.ErrorRemoveDelegatesFailed;
		}
		else if (code == aa.ecv(62278))
		{
			result = ResponseCode.ErrorRequestAborted;
		}
		else if (code == aa.ecv(62378))
		{
			result = ResponseCode.ErrorRequestStreamTooBig;
		}
		else if (code == aa.ecv(62387))
		{
			result = ResponseCode.ErrorRequiredPropertyMissing;
		}
		else if (code == aa.ecv(62352))
		{
			result = ResponseCode.ErrorResolveNamesInvalidFolderType;
		}
		else if (code == aa.ecv(62451))
		{
			result = ResponseCode.ErrorResolveNamesOnlyOneContactsFolderAllowed;
		}
		else if (code == aa.ecv(61473))
		{
			// ErrorResponseSchemaValidation at test 274 and ErrorSchemaValidation at test 279 are
			// separate results. Because == compares whole strings, one code's string ending with
			// the other's has no effect.
			result = ResponseCode.ErrorResponseSchemaValidation;
		}
		else if (code == aa.ecv(61455))
		{
			result = ResponseCode.ErrorRestrictionTooComplex;
		}
		else if (code == aa.ecv(61546))
		{
			result = ResponseCode.ErrorRestrictionTooLong;
		}
		else if (code == aa.ecv(61554))
		{
			result = ResponseCode.ErrorResultSetTooBig;
		}
		else if (code == aa.ecv(61511))
		{
			result = ResponseCode.ErrorSavedItemFolderNotFound;
		}
		else if (code == aa.ecv(61604))
		{
			result = ResponseCode.ErrorSchemaValidation;
		}
		else if (code == aa.ecv(61578))
		{
			result = ResponseCode.ErrorSearchFolderNotInitialized;
		}
		else if (code == aa.ecv(61674))
		{
			result = ResponseCode.ErrorSendAsDenied;
		}
		else if (code == aa.ecv(61692))
		{
			result = ResponseCode.ErrorSendMeetingCancellationsRequired;
		}
		else if (code == aa.ecv(61650))
		{
			result = ResponseCode.ErrorSendMeetingInvitationsOrCancellationsRequired;
		}
		else if (code == aa.ecv(61701))
		{
			result = ResponseCode.ErrorSendMeetingInvitationsRequired;
		}
		else if (code == aa.ecv(61817))
		{
			result = ResponseCode.ErrorSentMeetingRequestUpdate;
		}
		else if (code == aa.ecv(61767))
		{
			result = ResponseCode.ErrorSentTaskRequestUpdate;
		}
		else if (code == aa.ecv(61858))
		{
			// ErrorServerBusy is the 287th test. An input selecting it has gone through every
			// result name alphabetically before it in the first run.
			result = ResponseCode.ErrorServerBusy;
		}
		else if (code == aa.ecv(61874))
		{
			result = ResponseCode.ErrorServiceDiscoveryFailed;
		}
		else if (code == aa.ecv(61854))
		{
			result = ResponseCode.ErrorStaleObject;
		}
		else if (code == aa.ecv(61935))
		{
			result = ResponseCode.ErrorSubscriptionAccessDenied;
		}
		else if (code == aa.ecv(61901))
		{
			result = ResponseCode.ErrorSubscriptionDelegateAccessNotSupported;
		}
		else if (code == aa.ecv(63033))
		{
			result = ResponseCode.ErrorSubscriptionNotFound;
		}
		else if (code == aa.ecv(62979))
		{
			result = ResponseCode.ErrorSyncFolderNotFound;
		}
		else if (code == aa.ecv(63083))
		{
			result = ResponseCode.ErrorTimeIntervalTooBig;
		}
		else if (code == aa.ecv(63091))
		{
			result = ResponseCode.ErrorTimeoutExpired;
		}
		else if (code == aa.ecv(63047))
		{
			result = ResponseCode.ErrorToFolderNotFound;
		}
		else if (code == aa.ecv(63149))
		{
			result = ResponseCode.ErrorTokenSerializationDenied;
		}
		else if (code == aa.ecv(63115))
		{
			result = ResponseCode.ErrorUnableToGetUserOofSettings;
		}
		else if (code == aa.ecv(63211))
		{
			// The ErrorUnsupported results run from this 299th test to
			// ErrorUnsupportedTypeForConversion at the 308th.
			result = ResponseCode.ErrorUnsupportedCulture;
		}
		else if (code == aa.ecv(63219))
		{
			result = ResponseCode.ErrorUnsupportedMapiPropertyType;
		}
		else if (code == aa.ecv(63188))
		{
			result = ResponseCode.ErrorUnsupportedMimeConversion;
		}
		else if (code == aa.ecv(63283))
		{
			result = ResponseCode.ErrorUnsupportedPathForQuery;
		}
		else if (code == aa.ecv(63248))
		{
			result = ResponseCode.ErrorUnsupportedPathForSortGroup;
		}
		else if (code == aa.ecv(63345))
		{
			result = ResponseCode.ErrorUnsupportedPropertyDefinition;
		}
		else if (code == aa.ecv(63316))
		{
			result = ResponseCode.ErrorUnsupportedQueryFilter;
		}
		else if (code == aa.ecv(63408))
		{
			result = ResponseCode.ErrorUnsupportedRecurrence;
		}
		else if (code == aa.ecv(63387))
		{
			result = ResponseCode.ErrorUnsupportedSubFilter;
		}
		else if (code == aa.ecv(63461))
		{
			result = ResponseCode.ErrorUnsupportedTypeForConversion;
		}
		else if (code == aa.ecv(63431))
		{
			result = ResponseCode.ErrorUpdateDelegatesFailed;
		}
		else if (code == aa.ecv(62498))
		{
			// ErrorUpdatePropertyMismatch at test 310 comes just after ErrorUpdateDelegatesFailed.
			// The virus, voice mail, web request, Win32 and working hours results then close the
			// first alphabetical run at test 317.
			result = ResponseCode.ErrorUpdatePropertyMismatch;
		}
		else if (code == aa.ecv(62478))
		{
			result = ResponseCode.ErrorVirusDetected;
		}
		else if (code == aa.ecv(62481))
		{
			result = ResponseCode.ErrorVirusMessageDeleted;
		}
		else if (code == aa.ecv(62586))
		{
			result = ResponseCode.ErrorVoiceMailNotImplemented;
		}
		else if (code == aa.ecv(62535))
		{
			result = ResponseCode.ErrorWebRequestInInvalidState;
		}
		else if (code == aa.ecv(62629))
		{
			result = ResponseCode.ErrorWin32InteropError;
		}
		else if (code == aa.ecv(62604))
		{
			result = ResponseCode.ErrorWorkingHoursSaveFailed;
		}
		else if (code == aa.ecv(62696))
		{
			result = ResponseCode.ErrorWorkingHoursXmlMalformed;
		}
		else if (code == aa.ecv(62710))
		{
			// A second, separate run of results starts with this 318th test and goes roughly
			// alphabetically again up to ErrorUserNotUnifiedMessagingEnabled at test 390. A name
			// can appear here even though the first run has already passed its place in the
			// alphabet, so a lookup has to check both runs.
			result = ResponseCode.ErrorArchiveFolderPathCreation;
		}
		else if (code == aa.ecv(62677))
		{
			result = ResponseCode.ErrorArchiveMailboxNotEnabled;
		}
		else if (code == aa.ecv(62771))
		{
			result = ResponseCode.ErrorArchiveMailboxServiceDiscoveryFailed;
		}
		else if (code == aa.ecv(62829))
		{
			// The four ErrorCalendarIsCancelledFor results, Accept, Decline, Remove and Tentative,
			// are tests 321 to 324. They are matched independently of the IsDelegatedFor and
			// IsOrganizerFor sets near the top.
			result = ResponseCode.ErrorCalendarIsCancelledForAccept;
		}
		else if (code == aa.ecv(62799))
		{
			result = ResponseCode.ErrorCalendarIsCancelledForDecline;
		}
		else if (code == aa.ecv(62882))
		{
			result = ResponseCode.ErrorCalendarIsCancelledForRemove;
		}
		else if (code == aa.ecv(62852))
		{
			result = ResponseCode.ErrorCalendarIsCancelledForTentative;
		}
		else if (code == aa.ecv(62969))
		{
			result = ResponseCode.ErrorCallerIsInvalidADAccount;
		}
		else if (code == aa.ecv(62919))
		{
			result = ResponseCode.ErrorCannotArchiveCalendarContactTaskFolderException;
		}
		else if (code == aa.ecv(59916))
		{
			// The archive-related Cannot results occupy tests 326 to 328. Within this second run,
			// ErrorCannotArchiveItemsInPublicFolders comes before
			// ErrorCannotArchiveItemsInArchiveMailbox, so this run is not strictly alphabetical.
			result = ResponseCode.ErrorCannotArchiveItemsInPublicFolders;
		}
		else if (code == aa.ecv(60003))
		{
			result = ResponseCode.ErrorCannotArchiveItemsInArchiveMailbox;
		}
		else if (code == aa.ecv(59995))
		{
			result = ResponseCode.ErrorCannotDisableMandatoryExtension;
		}
		else if (code == aa.ecv(60080))
		{
			result = ResponseCode.ErrorCannotGetSourceFolderPath;
		}
		else if (code == aa.ecv(60063))
		{
			result = ResponseCode.ErrorCannotGetExternalEcpUrl;
		}
		else if (code == aa.ecv(60156))
		{
			result = ResponseCode.ErrorCannotEmptyFolder;
		}
		else if (code == aa.ecv(60099))
		{
			result = ResponseCode.ErrorCannotSpecifySearchFolderAsSourceFolder;
		}
		else if (code == aa.ecv(60208))
		{
			// ErrorClientDisconnected is test 334. The two client intent results follow as tests
			// 335 and 336.
			result = ResponseCode.ErrorClientDisconnected;
		}
		else if (code == aa.ecv(60184))
		{
			result = ResponseCode.ErrorClientIntentInvalidStateDefinition;
		}
		else if (code == aa.ecv(60272))
		{
			result = ResponseCode.ErrorClientIntentNotFound;
		}
		else if (code == aa.ecv(60250))
		{
			result = ResponseCode.ErrorContainsFilterWrongType;
		}
		else if (code == aa.ecv(60327))
		{
			result = ResponseCode.ErrorContentIndexingNotEnabled;
		}
		else if (code == aa.ecv(60294))
		{
			result = ResponseCode.ErrorCrossSiteRequest;
		}
		else if (code == aa.ecv(60396))
		{
			result = ResponseCode.ErrorDeleteUnifiedMessagingPromptFailed;
		}
		else if (code == aa.ecv(60356))
		{
			result = ResponseCode.ErrorDistributionListMemberNotExist;
		}
		else if (code == aa.ecv(59448))
		{
			// The three ErrorExceeded results for connection count, subscription count and find
			// count limit are tests 342 to 344.
			result = ResponseCode.ErrorExceededConnectionCount;
		}
		else if (code == aa.ecv(59397))
		{
			result = ResponseCode.ErrorExceededSubscriptionCount;
		}
		else if (code == aa.ecv(59492))
		{
			result = ResponseCode.ErrorExceededFindCountLimit;
		}
		else if (code == aa.ecv(59456))
		{
			result = ResponseCode.ErrorExtensionNotFound;
		}
		else if (code == aa.ecv(59479))
		{
			result = ResponseCode.ErrorImContactLimitReached;
		}
		else if (code == aa.ecv(59570))
		{
			result = ResponseCode.ErrorImGroupDisplayNameAlreadyExists;
		}
		else if (code == aa.ecv(59543))
		{
			result = ResponseCode.ErrorImGroupLimitReached;
		}
		else if (code == aa.ecv(59632))
		{
			result = ResponseCode.ErrorInvalidArgument;
		}
		else if (code == aa.ecv(59589))
		{
			result = ResponseCode.ErrorInvalidContactEmailAddress;
		}
		else if (code == aa.ecv(59685))
		{
			result = ResponseCode.ErrorInvalidContactEmailIndex;
		}
		else if (code == aa.ecv(59651))
		{
			result = ResponseCode.ErrorInvalidImContactId;
		}
		else if (code == aa.ecv(59755))
		{
			result = ResponseCode.ErrorInvalidImDistributionGroupSmtpAddress;
		}
		else if (code == aa.ecv(59718))
		{
			result = ResponseCode.ErrorInvalidImGroupId;
		}
		else if (code == aa.ecv(59820))
		{
			// ErrorInvalidItemForOperationArchiveItem is test 355. It belongs with the
			// item-for-operation block at tests 130 to 138 by name, but it is matched here.
			result = ResponseCode.ErrorInvalidItemForOperationArchiveItem;
		}
		else if (code == aa.ecv(59780))
		{
			result = ResponseCode.ErrorInvalidLogonType;
		}
		else if (code == aa.ecv(59882))
		{
			result = ResponseCode.ErrorInvalidMailbox;
		}
		else if (code == aa.ecv(59902))
		{
			result = ResponseCode.ErrorInvalidPhoneCallId;
		}
		else if (code == aa.ecv(59846))
		{
			result = ResponseCode.ErrorInvalidPhoneNumber;
		}
		else if (code == aa.ecv(60974))
		{
			// The four retention tag results for type mismatch, invisible, inheritance and id guid
			// are tests 360 to 363. ErrorInvalidRetentionTagNone is the last explicit test in the
			// whole chain, at 440.
			result = ResponseCode.ErrorInvalidRetentionTagTypeMismatch;
		}
		else if (code == aa.ecv(60931))
		{
			result = ResponseCode.ErrorInvalidRetentionTagInvisible;
		}
		else if (code == aa.ecv(61029))
		{
			result = ResponseCode.ErrorInvalidRetentionTagInheritance;
		}
		else if (code == aa.ecv(61017))
		{
			result = ResponseCode.ErrorInvalidRetentionTagIdGuid;
		}
		else if (code == aa.ecv(61112))
		{
			result = ResponseCode.ErrorInvalidSIPUri;
		}
		else if (code == aa.ecv(61067))
		{
			result = ResponseCode.ErrorIPGatewayNotFound;
		}
		else if (code == aa.ecv(61074))
		{
			result = ResponseCode.ErrorMailboxHoldNotFound;
		}
		else if (code == aa.ecv(61179))
		{
			result = ResponseCode.ErrorMailTipsDisabled;
		}
		else if (code == aa.ecv(61121))
		{
			result = ResponseCode.ErrorMultiLegacyMailboxAccess;
		}
		else if (code == aa.ecv(61231))
		{
			result = ResponseCode.ErrorNoPublicFolderServerAvailable;
		}
		else if (code == aa.ecv(61186))
		{
			result = ResponseCode.ErrorPhoneNumberNotDialable;
		}
		else if (code == aa.ecv(61294))
		{
			result = ResponseCode.ErrorPromptPublishingOperationFailed;
		}
		else if (code == aa.ecv(61251))
		{
			result = ResponseCode.ErrorPublicFolderMailboxDiscoveryFailed;
		}
		else if (code == aa.ecv(61371))
		{
			result = ResponseCode.ErrorPublicFolderOperationFailed;
		}
		else if (code == aa.ecv(61340))
		{
			result = ResponseCode.ErrorPublicFolderSyncException;
		}
		else if (code == aa.ecv(61435))
		{
			result = ResponseCode.ErrorSubmissionQuotaExceeded;
		}
		else if (code == aa.ecv(61400))
		{
			result = ResponseCode.ErrorSubscriptionUnsubscribed;
		}
		else if (code == aa.ecv(60454))
		{
			// The ErrorTeamMailbox results run from this 377th test to
			// ErrorTeamMailboxErrorUnknown at the 383rd.
			result = ResponseCode.ErrorTeamMailboxNotFound;
		}
		else if (code == aa.ecv(60431))
		{
			result = ResponseCode.ErrorTeamMailboxNotLinkedToSharePoint;
		}
		else if (code == aa.ecv(60517))
		{
			result = ResponseCode.ErrorTeamMailboxUrlValidationFailed;
		}
		else if (code == aa.ecv(60505))
		{
			result = ResponseCode.ErrorTeamMailboxNotAuthorizedOwner;
		}
		else if (code == aa.ecv(60604))
		{
			result = ResponseCode.ErrorTeamMailboxActiveToPendingDelete;
		}
		else if (code == aa.ecv(60562))
		{
			result = ResponseCode.ErrorTeamMailboxFailedSendingNotifications;
		}
		else if (code == aa.ecv(60621))
		{
			result = ResponseCode.ErrorTeamMailboxErrorUnknown;
		}
		else if (code == aa.ecv(60714))
		{
			// The ErrorUnifiedMessaging results fill tests 384 to 388. Related names sit
			// elsewhere: ErrorDeleteUnifiedMessagingPromptFailed at test 340 and
			// ErrorUserNotUnifiedMessagingEnabled at test 390.
			result = ResponseCode.ErrorUnifiedMessagingDialPlanNotFound;
		}
		else if (code == aa.ecv(60672))
		{
			result = ResponseCode.ErrorUnifiedMessagingReportDataNotFound;
		}
		else if (code == aa.ecv(60792))
		{
			result = ResponseCode.ErrorUnifiedMessagingPromptNotFound;
		}
		else if (code == aa.ecv(60764))
		{
			result = ResponseCode.ErrorUnifiedMessagingRequestFailed;
		}
		else if (code == aa.ecv(60863))
		{
			result = ResponseCode.ErrorUnifiedMessagingServerNotFound;
		}
		else if (code == aa.ecv(60819))
		{
			result = ResponseCode.ErrorUnableToRemoveImContactFromGroup;
		}
		else if (code == aa.ecv(60873))
		{
			result = ResponseCode.ErrorUserNotUnifiedMessagingEnabled;
		}
		else if (code == aa.ecv(57901))
		{
			// From this 391st test to the end, the results follow no alphabetical order. Grouping
			// by topic, such as sharing, message tracking, speech and location services, is the
			// only guide to finding a mapping in this part of the chain.
			result = ResponseCode.ErrorValueOutOfRange;
		}
		else if (code == aa.ecv(57906))
		{
			result = ResponseCode.ErrorWrongServerVersion;
		}
		else if (code == aa.ecv(57882))
		{
			result = ResponseCode.ErrorWrongServerVersionDelegate;
		}
		else if (code == aa.ecv(57978))
		{
			result = ResponseCode.ErrorMissingInformationSharingFolderId;
		}
		else if (code == aa.ecv(57937))
		{
			result = ResponseCode.ErrorDuplicateSOAPHeader;
		}
		else if (code == aa.ecv(58042))
		{
			result = ResponseCode.ErrorSharingSynchronizationFailed;
		}
		else if (code == aa.ecv(58012))
		{
			result = ResponseCode.ErrorSharingNoExternalEwsAvailable;
		}
		else if (code == aa.ecv(58111))
		{
			// ErrorFreeBusyDLLimitReached at test 398 sits inside the sharing and federation
			// results, which run from test 395 to ErrorInvalidSharingMessage at test 414.
			result = ResponseCode.ErrorFreeBusyDLLimitReached;
		}
		else if (code == aa.ecv(58075))
		{
			result = ResponseCode.ErrorInvalidGetSharingFolderRequest;
		}
		else if (code == aa.ecv(58175))
		{
			result = ResponseCode.ErrorNotAllowedExternalSharingByPolicy;
		}
		else if (code == aa.ecv(58134))
		{
			result = ResponseCode.ErrorUserNotAllowedByPolicy;
		}
		else if (code == aa.ecv(58226))
		{
			result = ResponseCode.ErrorPermissionNotAllowedByPolicy;
		}
		else if (code == aa.ecv(58196))
		{
			result = ResponseCode.ErrorOrganizationNotFederated;
		}
		else if (code == aa.ecv(58290))
		{
			result = ResponseCode.ErrorMailboxFailover;
		}
		else if (code == aa.ecv(58247))
		{
			result = ResponseCode.ErrorInvalidExternalSharingInitiator;
		}
		else if (code == aa.ecv(58364))
		{
			// The three ErrorMessageTracking results, permanent, transient and no such domain, are
			// tests 406 to 408.
			result = ResponseCode.ErrorMessageTrackingPermanentError;
		}
		else if (code == aa.ecv(58335))
		{
			result = ResponseCode.ErrorMessageTrackingTransientError;
		}
		else if (code == aa.ecv(57394))
		{
			result = ResponseCode.ErrorMessageTrackingNoSuchDomain;
		}
		else if (code == aa.ecv(57363))
		{
			result = ResponseCode.ErrorUserWithoutFederatedProxyAddress;
		}
		else if (code == aa.ecv(57417))
		{
			result = ResponseCode.ErrorInvalidOrganizationRelationshipForFreeBusy;
		}
		else if (code == aa.ecv(57529))
		{
			result = ResponseCode.ErrorInvalidFederatedOrganizationId;
		}
		else if (code == aa.ecv(57501))
		{
			result = ResponseCode.ErrorInvalidExternalSharingSubscriber;
		}
		else if (code == aa.ecv(57587))
		{
			result = ResponseCode.ErrorInvalidSharingData;
		}
		else if (code == aa.ecv(57563))
		{
			result = ResponseCode.ErrorInvalidSharingMessage;
		}
		else if (code == aa.ecv(57638))
		{
			result = ResponseCode.ErrorNotSupportedSharingMessage;
		}
		else if (code == aa.ecv(57606))
		{
			// ErrorApplyConversationActionFailed is test 416. It is followed by the inbox rule and
			// notification stream results up to test 422.
			result = ResponseCode.ErrorApplyConversationActionFailed;
		}
		else if (code == aa.ecv(57721))
		{
			result = ResponseCode.ErrorInboxRulesValidationError;
		}
		else if (code == aa.ecv(57688))
		{
			result = ResponseCode.ErrorOutlookRuleBlobExists;
		}
		else if (code == aa.ecv(57763))
		{
			result = ResponseCode.ErrorRulesOverQuota;
		}
		else if (code == aa.ecv(57783))
		{
			result = ResponseCode.ErrorNewEventStreamConnectionOpened;
		}
		else if (code == aa.ecv(57835))
		{
			result = ResponseCode.ErrorMissedNotificationEvents;
		}
		else if (code == aa.ecv(57801))
		{
			result = ResponseCode.ErrorDuplicateLegacyDistinguishedName;
		}
		else if (code == aa.ecv(58927))
		{
			result = ResponseCode.ErrorInvalidClientAccessTokenRequest;
		}
		else if (code == aa.ecv(58884))
		{
			// ErrorNoSpeechDetected at test 424 begins the speech and UM server results.
			// ErrorRecipientNotFound sits among them at test 426.
			result = ResponseCode.ErrorNoSpeechDetected;
		}
		else if (code == aa.ecv(58986))
		{
			result = ResponseCode.ErrorUMServerUnavailable;
		}
		else if (code == aa.ecv(58995))
		{
			result = ResponseCode.ErrorRecipientNotFound;
		}
		else if (code == aa.ecv(58970))
		{
			result = ResponseCode.ErrorRecognizerNotInstalled;
		}
		else if (code == aa.ecv(59046))
		{
			result = ResponseCode.ErrorSpeechGrammarError;
		}
		else if (code == aa.ecv(59022))
		{
			result = ResponseCode.ErrorInvalidManagementRoleHeader;
		}
		else if (code == aa.ecv(59119))
		{
			// The four ErrorLocationServices results, disabled, timed out, failed and invalid
			// request, are tests 430 to 433.
			result = ResponseCode.ErrorLocationServicesDisabled;
		}
		else if (code == aa.ecv(59085))
		{
			result = ResponseCode.ErrorLocationServicesRequestTimedOut;
		}
		else if (code == aa.ecv(59170))
		{
			result = ResponseCode.ErrorLocationServicesRequestFailed;
		}
		else if (code == aa.ecv(59141))
		{
			result = ResponseCode.ErrorLocationServicesInvalidRequest;
		}
		else if (code == aa.ecv(59257))
		{
			result = ResponseCode.ErrorMailboxScopeNotAllowedWithoutQueryString;
		}
		else if (code == aa.ecv(59223))
		{
			result = ResponseCode.ErrorArchiveMailboxSearchFailed;
		}
		else if (code == aa.ecv(62771))
		{
			result = ResponseCode.ErrorArchiveMailboxServiceDiscoveryFailed;
		}
		else if (code == aa.ecv(59319))
		{
			// The results from here to the end, photo size, search keywords, search mailbox count
			// and retention tag none, are tests 437 to 440.
			result = ResponseCode.ErrorInvalidPhotoSize;
		}
		else if (code == aa.ecv(59293))
		{
			result = ResponseCode.ErrorSearchQueryHasTooManyKeywords;
		}
		else if (code == aa.ecv(59376))
		{
			result = ResponseCode.ErrorSearchTooManyMailboxes;
		}
		else if (code == aa.ecv(59356))
		{
			// This 440th test is the last explicit one. A code reaching it has caused 440 aa.ecv
			// calls whether it matches or not.
			result = ResponseCode.ErrorInvalidRetentionTagNone;
		}
		else
		{
			// Reached by any code that equals none of the 440 strings, including one that differs
			// from a recognised code only in letter case or whitespace. No test above yields
			// ErrorDiscoverySearchesDisabled, so this value comes only from this branch. A caller
			// receiving it cannot tell which unmatched string was passed.
			result = ResponseCode.ErrorDiscoverySearchesDisabled;
		}
		// The method has a single exit. No branch returns early, and every branch sets result, so
		// the value returned is the one chosen by the first matching test or by the fallback.
		return result;
	}
}
