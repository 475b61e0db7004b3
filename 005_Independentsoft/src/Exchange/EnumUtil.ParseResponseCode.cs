/*
 * Turns a response code that arrives as text into the matching ResponseCode enum member.
 * ParseResponseCode tests its argument against a fixed list of code names, one after another,
 * using string equality. It returns the member paired with the first name that matches. The method
 * is static, reads nothing but its argument and keeps no state, so calls need no set-up and no
 * particular order. Any text that matches none of the listed names, null included, falls through
 * to one default member instead of raising an exception.
 */
namespace Independentsoft.Exchange
{
	public partial class EnumUtil
	{
		/// <summary>
		/// Finds the member by walking a chain of 439 equality tests, one per listed name, and
		/// returns as soon as one succeeds, so no later test runs after a hit. The string ==
		/// operator compares ordinally and is case-sensitive. It does no trimming, so only the
		/// exact name selects a branch. Cost depends on position: a name near the top costs one or
		/// two comparisons, one near the bottom costs several hundred, and unlisted text costs all
		/// 439 before the default is returned.
		/// </summary>
		internal static ResponseCode ParseResponseCode(string s)
		{
			// Null input causes no error at this test or any later one. Every test has the same
			// form, s == literal, and comparing a null string with a literal through == yields
			// false rather than throwing. A null argument therefore fails all 439 tests and ends
			// in the final else branch.
			if (s == "NoError")
			{
				// NoError is tested first, so this input is resolved after a single comparison.
				// Moving the test lower would add one comparison for every test placed above it,
				// but the returned member would stay the same.
				return ResponseCode.NoError;
			}
			else if (s == "ErrorAccessDenied")
			{
				// Trace for the input "ErrorAccessDenied": the NoError test fails, this test
				// succeeds, and the method returns after two comparisons. The lower-case input
				// "erroraccessdenied" fails here, because the comparison is case-sensitive. It
				// goes on to fail every remaining test and returns the default member.
				return ResponseCode.ErrorAccessDenied;
			}
			else if (s == "ErrorAccessModeSpecified")
			{
				return ResponseCode.ErrorAccessModeSpecified;
			}
			else if (s == "ErrorAccountDisabled")
			{
				return ResponseCode.ErrorAccountDisabled;
			}
			else if (s == "ErrorAddDelegatesFailed")
			{
				return ResponseCode.ErrorAddDelegatesFailed;
			}
			else if (s == "ErrorAddressSpaceNotFound")
			{
				return ResponseCode.ErrorAddressSpaceNotFound;
			}
			else if (s == "ErrorADOperation")
			{
				// In this opening run the names are in alphabetical order without regard to case,
				// which is why ErrorADOperation comes after ErrorAddressSpaceNotFound. Nothing
				// depends on that order. Each branch needs an exact match and returns at once, so
				// reordering the names changes only how many comparisons an input costs, never
				// which member it gets. This holds only as long as no name is listed twice; with a
				// repeat, the later branch could never be reached.
				return ResponseCode.ErrorADOperation;
			}
			else if (s == "ErrorADSessionFilter")
			{
				return ResponseCode.ErrorADSessionFilter;
			}
			else if (s == "ErrorADUnavailable")
			{
				return ResponseCode.ErrorADUnavailable;
			}
			else if (s == "ErrorAffectedTaskOccurrencesRequired")
			{
				// This is the tenth name tested, so input equal to it runs exactly ten comparisons
				// before returning. The same rule applies throughout: the name in branch k costs k
				// comparisons. The counts given in later comments follow from it.
				return ResponseCode.ErrorAffectedTaskOccurrencesRequired;
			}
			else if (s == "ErrorAttachmentNestLevelLimitExceeded")
			{
				return ResponseCode.ErrorAttachmentNestLevelLimitExceeded;
			}
			else if (s == "ErrorAttachmentSizeLimitExceeded")
			{
				return ResponseCode.ErrorAttachmentSizeLimitExceeded;
			}
			else if (s == "ErrorAutoDiscoverFailed")
			{
				return ResponseCode.ErrorAutoDiscoverFailed;
			}
			else if (s == "ErrorAvailabilityConfigNotFound")
			{
				return ResponseCode.ErrorAvailabilityConfigNotFound;
			}
			else if (s == "ErrorBatchProcessingStopped")
			{
				return ResponseCode.ErrorBatchProcessingStopped;
			}
			else if (s == "ErrorCalendarCannotMoveOrCopyOccurrence")
			{
				return ResponseCode.ErrorCalendarCannotMoveOrCopyOccurrence;
			}
			else if (s == "ErrorCalendarCannotUpdateDeletedItem")
			{
				return ResponseCode.ErrorCalendarCannotUpdateDeletedItem;
			}
			else if (s == "ErrorCalendarCannotUseIdForOccurrenceId")
			{
				return ResponseCode.ErrorCalendarCannotUseIdForOccurrenceId;
			}
			else if (s == "ErrorCalendarCannotUseIdForRecurringMasterId")
			{
				return ResponseCode.ErrorCalendarCannotUseIdForRecurringMasterId;
			}
			else if (s == "ErrorCalendarDurationIsTooLong")
			{
				// Many names from here on share the long prefix ErrorCalendar. A shared prefix
				// never produces a partial hit, because equality needs the full length and every
				// character to agree. The bare text "ErrorCalendar", or a name truncated before it
				// reaches this method, matches none of these branches and ends at the default
				// member.
				return ResponseCode.ErrorCalendarDurationIsTooLong;
			}
			else if (s == "ErrorCalendarEndDateIsEarlierThanStartDate")
			{
				return ResponseCode.ErrorCalendarEndDateIsEarlierThanStartDate;
			}
			else if (s == "ErrorCalendarFolderIsInvalidForCalendarView")
			{
				return ResponseCode.ErrorCalendarFolderIsInvalidForCalendarView;
			}
			else if (s == "ErrorCalendarInvalidAttributeValue")
			{
				return ResponseCode.ErrorCalendarInvalidAttributeValue;
			}
			else if (s == "ErrorCalendarInvalidDayForTimeChangePattern")
			{
				return ResponseCode.ErrorCalendarInvalidDayForTimeChangePattern;
			}
			else if (s == "ErrorCalendarInvalidDayForWeeklyRecurrence")
			{
				return ResponseCode.ErrorCalendarInvalidDayForWeeklyRecurrence;
			}
			else if (s == "ErrorCalendarInvalidPropertyState")
			{
				return ResponseCode.ErrorCalendarInvalidPropertyState;
			}
			else if (s == "ErrorCalendarInvalidPropertyValue")
			{
				// ErrorCalendarInvalidPropertyState and ErrorCalendarInvalidPropertyValue have the
				// same length and differ only in their last five characters. The comparison still
				// tells them apart, because every character must match. Input
				// "ErrorCalendarInvalidPropertyValue" fails the State test at comparison 26 and
				// succeeds here at comparison 27.
				return ResponseCode.ErrorCalendarInvalidPropertyValue;
			}
			else if (s == "ErrorCalendarInvalidRecurrence")
			{
				return ResponseCode.ErrorCalendarInvalidRecurrence;
			}
			else if (s == "ErrorCalendarInvalidTimeZone")
			{
				return ResponseCode.ErrorCalendarInvalidTimeZone;
			}
			else if (s == "ErrorCalendarIsDelegatedForAccept")
			{
				// This starts a four-name family (Accept, Decline, Remove, Tentative) at
				// comparisons 30 to 33. The matching ErrorCalendarIsCancelledFor family sits much
				// further down, at comparisons 321 to 324. Names that look related are not grouped
				// together in the chain, so search the whole method before adding a name to make
				// sure it is not already tested.
				return ResponseCode.ErrorCalendarIsDelegatedForAccept;
			}
			else if (s == "ErrorCalendarIsDelegatedForDecline")
			{
				return ResponseCode.ErrorCalendarIsDelegatedForDecline;
			}
			else if (s == "ErrorCalendarIsDelegatedForRemove")
			{
				return ResponseCode.ErrorCalendarIsDelegatedForRemove;
			}
			else if (s == "ErrorCalendarIsDelegatedForTentative")
			{
				return ResponseCode.ErrorCalendarIsDelegatedForTentative;
			}
			else if (s == "ErrorCalendarIsNotOrganizer")
			{
				return ResponseCode.ErrorCalendarIsNotOrganizer;
			}
			else if (s == "ErrorCalendarIsOrganizerForAccept")
			{
				return ResponseCode.ErrorCalendarIsOrganizerForAccept;
			}
			else if (s == "ErrorCalendarIsOrganizerForDecline")
			{
				return ResponseCode.ErrorCalendarIsOrganizerForDecline;
			}
			else if (s == "ErrorCalendarIsOrganizerForRemove")
			{
				return ResponseCode.ErrorCalendarIsOrganizerForRemove;
			}
			else if (s == "ErrorCalendarIsOrganizerForTentative")
			{
				return ResponseCode.ErrorCalendarIsOrganizerForTentative;
			}
			else if (s == "ErrorCalendarMeetingRequestIsOutOfDate")
			{
				return ResponseCode.ErrorCalendarMeetingRequestIsOutOfDate;
			}
			else if (s == "ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange")
			{
				return ResponseCode.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange;
			}
			else if (s == "ErrorCalendarOccurrenceIsDeletedFromRecurrence")
			{
				return ResponseCode.ErrorCalendarOccurrenceIsDeletedFromRecurrence;
			}
			else if (s == "ErrorCalendarOutOfRange")
			{
				return ResponseCode.ErrorCalendarOutOfRange;
			}
			else if (s == "ErrorCalendarViewRangeTooBig")
			{
				// ErrorCalendarViewRangeTooBig is reached at comparison 43. Input that differs
				// only by trailing whitespace, such as the name followed by a newline, fails here.
				// Nothing in the method trims its argument, so such input runs through all 439
				// tests to the default member.
				return ResponseCode.ErrorCalendarViewRangeTooBig;
			}
			else if (s == "ErrorCannotCreateCalendarItemInNonCalendarFolder")
			{
				return ResponseCode.ErrorCannotCreateCalendarItemInNonCalendarFolder;
			}
			else if (s == "ErrorCannotCreateContactInNonContactFolder")
			{
				return ResponseCode.ErrorCannotCreateContactInNonContactFolder;
			}
			else if (s == "ErrorCannotCreatePostItemInNonMailFolder")
			{
				return ResponseCode.ErrorCannotCreatePostItemInNonMailFolder;
			}
			else if (s == "ErrorCannotCreateTaskInNonTaskFolder")
			{
				return ResponseCode.ErrorCannotCreateTaskInNonTaskFolder;
			}
			else if (s == "ErrorCannotDeleteObject")
			{
				return ResponseCode.ErrorCannotDeleteObject;
			}
			else if (s == "ErrorCannotDeleteTaskOccurrence")
			{
				return ResponseCode.ErrorCannotDeleteTaskOccurrence;
			}
			else if (s == "ErrorCannotOpenFileAttachment")
			{
				return ResponseCode.ErrorCannotOpenFileAttachment;
			}
			else if (s == "ErrorCannotSetCalendarPermissionOnNonCalendarFolder")
			{
				return ResponseCode.ErrorCannotSetCalendarPermissionOnNonCalendarFolder;
			}
			else if (s == "ErrorCannotSetNonCalendarPermissionOnCalendarFolder")
			{
				return ResponseCode.ErrorCannotSetNonCalendarPermissionOnCalendarFolder;
			}
			else if (s == "ErrorCannotSetPermissionUnknownEntries")
			{
				return ResponseCode.ErrorCannotSetPermissionUnknownEntries;
			}
			else if (s == "ErrorCannotUseFolderIdForItemId")
			{
				return ResponseCode.ErrorCannotUseFolderIdForItemId;
			}
			else if (s == "ErrorCannotUseItemIdForFolderId")
			{
				return ResponseCode.ErrorCannotUseItemIdForFolderId;
			}
			else if (s == "ErrorChangeKeyRequired")
			{
				// Here a shorter name is a prefix of the next one. Input
				// "ErrorChangeKeyRequiredForWriteOperations" fails this test at comparison 56
				// because the lengths differ, then matches the next branch at comparison 57. Since
				// matching is exact, a shorter name placed above a longer one never captures it.
				// Placing them in the other order would give the same result.
				return ResponseCode.ErrorChangeKeyRequired;
			}
			else if (s == "ErrorChangeKeyRequiredForWriteOperations")
			{
				return ResponseCode.ErrorChangeKeyRequiredForWriteOperations;
			}
			else if (s == "ErrorConnectionFailed")
			{
				return ResponseCode.ErrorConnectionFailed;
			}
			else if (s == "ErrorContentConversionFailed")
			{
				return ResponseCode.ErrorContentConversionFailed;
			}
			else if (s == "ErrorCorruptData")
			{
				return ResponseCode.ErrorCorruptData;
			}
			else if (s == "ErrorCreateItemAccessDenied")
			{
				return ResponseCode.ErrorCreateItemAccessDenied;
			}
			else if (s == "ErrorCreateManagedFolderPartialCompletion")
			{
				return ResponseCode.ErrorCreateManagedFolderPartialCompletion;
			}
			else if (s == "ErrorCreateSubfolderAccessDenied")
			{
				return ResponseCode.ErrorCreateSubfolderAccessDenied;
			}
			else if (s == "ErrorCrossMailboxMoveCopy")
			{
				return ResponseCode.ErrorCrossMailboxMoveCopy;
			}
			else if (s == "ErrorDataSizeLimitExceeded")
			{
				return ResponseCode.ErrorDataSizeLimitExceeded;
			}
			else if (s == "ErrorDataSourceOperation")
			{
				return ResponseCode.ErrorDataSourceOperation;
			}
			else if (s == "ErrorDelegateAlreadyExists")
			{
				return ResponseCode.ErrorDelegateAlreadyExists;
			}
			else if (s == "ErrorDelegateCannotAddOwner")
			{
				return ResponseCode.ErrorDelegateCannotAddOwner;
			}
			else if (s == "ErrorDelegateMissingConfiguration")
			{
				return ResponseCode.ErrorDelegateMissingConfiguration;
			}
			else if (s == "ErrorDelegateNoUser")
			{
				return ResponseCode.ErrorDelegateNoUser;
			}
			else if (s == "ErrorDelegateValidationFailed")
			{
				return ResponseCode.ErrorDelegateValidationFailed;
			}
			else if (s == "ErrorDeleteDistinguishedFolder")
			{
				return ResponseCode.ErrorDeleteDistinguishedFolder;
			}
			else if (s == "ErrorDeleteItemsFailed")
			{
				return ResponseCode.ErrorDeleteItemsFailed;
			}
			else if (s == "ErrorDistinguishedUserNotSupported")
			{
				return ResponseCode.ErrorDistinguishedUserNotSupported;
			}
			else if (s == "ErrorDuplicateInputFolderNames")
			{
				return ResponseCode.ErrorDuplicateInputFolderNames;
			}
			else if (s == "ErrorDuplicateUserIdsSpecified")
			{
				return ResponseCode.ErrorDuplicateUserIdsSpecified;
			}
			else if (s == "ErrorEmailAddressMismatch")
			{
				return ResponseCode.ErrorEmailAddressMismatch;
			}
			else if (s == "ErrorEventNotFound")
			{
				return ResponseCode.ErrorEventNotFound;
			}
			else if (s == "ErrorExpiredSubscription")
			{
				return ResponseCode.ErrorExpiredSubscription;
			}
			else if (s == "ErrorFolderCorrupt")
			{
				return ResponseCode.ErrorFolderCorrupt;
			}
			else if (s == "ErrorFolderExists")
			{
				return ResponseCode.ErrorFolderExists;
			}
			else if (s == "ErrorFolderNotFound")
			{
				return ResponseCode.ErrorFolderNotFound;
			}
			else if (s == "ErrorFolderPropertRequestFailed")
			{
				return ResponseCode.ErrorFolderPropertRequestFailed;
			}
			else if (s == "ErrorFolderSave")
			{
				// Three names share the stem ErrorFolderSave, at comparisons 84, 85 and 86. Input
				// "ErrorFolderSavePropertyError" fails the first two tests and is returned by the
				// third, while plain "ErrorFolderSave" stops here. The order of these three
				// affects only the count of comparisons, not which member each input gets.
				return ResponseCode.ErrorFolderSave;
			}
			else if (s == "ErrorFolderSaveFailed")
			{
				return ResponseCode.ErrorFolderSaveFailed;
			}
			else if (s == "ErrorFolderSavePropertyError")
			{
				return ResponseCode.ErrorFolderSavePropertyError;
			}
			else if (s == "ErrorFreeBusyGenerationFailed")
			{
				return ResponseCode.ErrorFreeBusyGenerationFailed;
			}
			else if (s == "ErrorGetServerSecurityDescriptorFailed")
			{
				return ResponseCode.ErrorGetServerSecurityDescriptorFailed;
			}
			else if (s == "ErrorImpersonateUserDenied")
			{
				return ResponseCode.ErrorImpersonateUserDenied;
			}
			else if (s == "ErrorImpersonationDenied")
			{
				return ResponseCode.ErrorImpersonationDenied;
			}
			else if (s == "ErrorImpersonationFailed")
			{
				return ResponseCode.ErrorImpersonationFailed;
			}
			else if (s == "ErrorIncorrectSchemaVersion")
			{
				return ResponseCode.ErrorIncorrectSchemaVersion;
			}
			else if (s == "ErrorIncorrectUpdatePropertyCount")
			{
				return ResponseCode.ErrorIncorrectUpdatePropertyCount;
			}
			else if (s == "ErrorIndividualMailboxLimitReached")
			{
				return ResponseCode.ErrorIndividualMailboxLimitReached;
			}
			else if (s == "ErrorInsufficientResources")
			{
				return ResponseCode.ErrorInsufficientResources;
			}
			else if (s == "ErrorInternalServerError")
			{
				// ErrorInternalServerError and ErrorInternalServerTransientError, at comparisons
				// 96 and 97, are separate branches and return separate members. This method maps
				// only text to a member and draws no link between the two. Any grouping of related
				// codes has to happen in the code that uses the returned value.
				return ResponseCode.ErrorInternalServerError;
			}
			else if (s == "ErrorInternalServerTransientError")
			{
				return ResponseCode.ErrorInternalServerTransientError;
			}
			else if (s == "ErrorInvalidAccessLevel")
			{
				return ResponseCode.ErrorInvalidAccessLevel;
			}
			else if (s == "ErrorInvalidAttachmentId")
			{
				return ResponseCode.ErrorInvalidAttachmentId;
			}
			else if (s == "ErrorInvalidAttachmentSubfilter")
			{
				return ResponseCode.ErrorInvalidAttachmentSubfilter;
			}
			else if (s == "ErrorInvalidAttachmentSubfilterTextFilter")
			{
				return ResponseCode.ErrorInvalidAttachmentSubfilterTextFilter;
			}
			else if (s == "ErrorInvalidAuthorizationContext")
			{
				return ResponseCode.ErrorInvalidAuthorizationContext;
			}
			else if (s == "ErrorInvalidChangeKey")
			{
				return ResponseCode.ErrorInvalidChangeKey;
			}
			else if (s == "ErrorInvalidClientSecurityContext")
			{
				return ResponseCode.ErrorInvalidClientSecurityContext;
			}
			else if (s == "ErrorInvalidCompleteDate")
			{
				return ResponseCode.ErrorInvalidCompleteDate;
			}
			else if (s == "ErrorInvalidCrossForestCredentials")
			{
				return ResponseCode.ErrorInvalidCrossForestCredentials;
			}
			else if (s == "ErrorInvalidDelegatePermission")
			{
				return ResponseCode.ErrorInvalidDelegatePermission;
			}
			else if (s == "ErrorInvalidDelegateUserId")
			{
				return ResponseCode.ErrorInvalidDelegateUserId;
			}
			else if (s == "ErrorInvalidExchangeImpersonationHeaderData")
			{
				return ResponseCode.ErrorInvalidExchangeImpersonationHeaderData;
			}
			else if (s == "ErrorInvalidExcludesRestriction")
			{
				return ResponseCode.ErrorInvalidExcludesRestriction;
			}
			else if (s == "ErrorInvalidExpressionTypeForSubFilter")
			{
				return ResponseCode.ErrorInvalidExpressionTypeForSubFilter;
			}
			else if (s == "ErrorInvalidExtendedProperty")
			{
				return ResponseCode.ErrorInvalidExtendedProperty;
			}
			else if (s == "ErrorInvalidExtendedPropertyValue")
			{
				return ResponseCode.ErrorInvalidExtendedPropertyValue;
			}
			else if (s == "ErrorInvalidFolderId")
			{
				return ResponseCode.ErrorInvalidFolderId;
			}
			else if (s == "ErrorInvalidFolderTypeForOperation")
			{
				return ResponseCode.ErrorInvalidFolderTypeForOperation;
			}
			else if (s == "ErrorInvalidFractionalPagingParameters")
			{
				return ResponseCode.ErrorInvalidFractionalPagingParameters;
			}
			else if (s == "ErrorInvalidFreeBusyViewType")
			{
				return ResponseCode.ErrorInvalidFreeBusyViewType;
			}
			else if (s == "ErrorInvalidId")
			{
				// This begins the ErrorInvalidId family, from comparison 118 through
				// ErrorInvalidIdXml at 127. Input "ErrorInvalidIdXml" fails this test because of
				// its extra three characters, then fails the next eight variants before matching.
				// A new ErrorInvalidId variant added anywhere in the chain still gets its own
				// member, as long as its exact name appears in only one test.
				return ResponseCode.ErrorInvalidId;
			}
			else if (s == "ErrorInvalidIdEmpty")
			{
				return ResponseCode.ErrorInvalidIdEmpty;
			}
			else if (s == "ErrorInvalidIdMalformed")
			{
				return ResponseCode.ErrorInvalidIdMalformed;
			}
			else if (s == "ErrorInvalidIdMalformedEwsLegacyIdFormat")
			{
				return ResponseCode.ErrorInvalidIdMalformedEwsLegacyIdFormat;
			}
			else if (s == "ErrorInvalidIdMonikerTooLong")
			{
				return ResponseCode.ErrorInvalidIdMonikerTooLong;
			}
			else if (s == "ErrorInvalidIdNotAnItemAttachmentId")
			{
				return ResponseCode.ErrorInvalidIdNotAnItemAttachmentId;
			}
			else if (s == "ErrorInvalidIdReturnedByResolveNames")
			{
				return ResponseCode.ErrorInvalidIdReturnedByResolveNames;
			}
			else if (s == "ErrorInvalidIdStoreObjectIdTooLong")
			{
				return ResponseCode.ErrorInvalidIdStoreObjectIdTooLong;
			}
			else if (s == "ErrorInvalidIdTooManyAttachmentLevels")
			{
				return ResponseCode.ErrorInvalidIdTooManyAttachmentLevels;
			}
			else if (s == "ErrorInvalidIdXml")
			{
				return ResponseCode.ErrorInvalidIdXml;
			}
			else if (s == "ErrorInvalidIndexedPagingParameters")
			{
				return ResponseCode.ErrorInvalidIndexedPagingParameters;
			}
			else if (s == "ErrorInvalidInternetHeaderChildNodes")
			{
				return ResponseCode.ErrorInvalidInternetHeaderChildNodes;
			}
			else if (s == "ErrorInvalidItemForOperationAcceptItem")
			{
				// The ErrorInvalidItemForOperation names here run from comparison 128 to 136. One
				// more member of that naming pattern, ErrorInvalidItemForOperationArchiveItem, is
				// tested far below at comparison 355. Input for it fails all of these nine tests
				// first, since none of them equals its full text.
				return ResponseCode.ErrorInvalidItemForOperationAcceptItem;
			}
			else if (s == "ErrorInvalidItemForOperationCancelItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationCancelItem;
			}
			else if (s == "ErrorInvalidItemForOperationCreateItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationCreateItem;
			}
			else if (s == "ErrorInvalidItemForOperationCreateItemAttachment")
			{
				return ResponseCode.ErrorInvalidItemForOperationCreateItemAttachment;
			}
			else if (s == "ErrorInvalidItemForOperationDeclineItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationDeclineItem;
			}
			else if (s == "ErrorInvalidItemForOperationExpandDL")
			{
				return ResponseCode.ErrorInvalidItemForOperationExpandDL;
			}
			else if (s == "ErrorInvalidItemForOperationRemoveItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationRemoveItem;
			}
			else if (s == "ErrorInvalidItemForOperationSendItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationSendItem;
			}
			else if (s == "ErrorInvalidItemForOperationTentative")
			{
				return ResponseCode.ErrorInvalidItemForOperationTentative;
			}
			else if (s == "ErrorInvalidManagedFolderProperty")
			{
				return ResponseCode.ErrorInvalidManagedFolderProperty;
			}
			else if (s == "ErrorInvalidManagedFolderQuota")
			{
				return ResponseCode.ErrorInvalidManagedFolderQuota;
			}
			else if (s == "ErrorInvalidManagedFolderSize")
			{
				return ResponseCode.ErrorInvalidManagedFolderSize;
			}
			else if (s == "ErrorInvalidMergedFreeBusyInterval")
			{
				return ResponseCode.ErrorInvalidMergedFreeBusyInterval;
			}
			else if (s == "ErrorInvalidNameForNameResolution")
			{
				return ResponseCode.ErrorInvalidNameForNameResolution;
			}
			else if (s == "ErrorInvalidNetworkServiceContext")
			{
				return ResponseCode.ErrorInvalidNetworkServiceContext;
			}
			else if (s == "ErrorInvalidOofParameter")
			{
				return ResponseCode.ErrorInvalidOofParameter;
			}
			else if (s == "ErrorInvalidOperation")
			{
				return ResponseCode.ErrorInvalidOperation;
			}
			else if (s == "ErrorInvalidPagingMaxRows")
			{
				return ResponseCode.ErrorInvalidPagingMaxRows;
			}
			else if (s == "ErrorInvalidParentFolder")
			{
				return ResponseCode.ErrorInvalidParentFolder;
			}
			else if (s == "ErrorInvalidPercentCompleteValue")
			{
				return ResponseCode.ErrorInvalidPercentCompleteValue;
			}
			else if (s == "ErrorInvalidPermissionSettings")
			{
				return ResponseCode.ErrorInvalidPermissionSettings;
			}
			else if (s == "ErrorInvalidPropertyAppend")
			{
				return ResponseCode.ErrorInvalidPropertyAppend;
			}
			else if (s == "ErrorInvalidPropertyDelete")
			{
				return ResponseCode.ErrorInvalidPropertyDelete;
			}
			else if (s == "ErrorInvalidPropertyForExists")
			{
				return ResponseCode.ErrorInvalidPropertyForExists;
			}
			else if (s == "ErrorInvalidPropertyForOperation")
			{
				return ResponseCode.ErrorInvalidPropertyForOperation;
			}
			else if (s == "ErrorInvalidPropertyRequest")
			{
				return ResponseCode.ErrorInvalidPropertyRequest;
			}
			else if (s == "ErrorInvalidPropertySet")
			{
				return ResponseCode.ErrorInvalidPropertySet;
			}
			else if (s == "ErrorInvalidPropertyUpdateSentMessage")
			{
				return ResponseCode.ErrorInvalidPropertyUpdateSentMessage;
			}
			else if (s == "ErrorInvalidProxySecurityContext")
			{
				return ResponseCode.ErrorInvalidProxySecurityContext;
			}
			else if (s == "ErrorInvalidPullSubscriptionId")
			{
				return ResponseCode.ErrorInvalidPullSubscriptionId;
			}
			else if (s == "ErrorInvalidPushSubscriptionUrl")
			{
				return ResponseCode.ErrorInvalidPushSubscriptionUrl;
			}
			else if (s == "ErrorInvalidRecipients")
			{
				return ResponseCode.ErrorInvalidRecipients;
			}
			else if (s == "ErrorInvalidRecipientSubfilter")
			{
				return ResponseCode.ErrorInvalidRecipientSubfilter;
			}
			else if (s == "ErrorInvalidRecipientSubfilterComparison")
			{
				return ResponseCode.ErrorInvalidRecipientSubfilterComparison;
			}
			else if (s == "ErrorInvalidRecipientSubfilterOrder")
			{
				return ResponseCode.ErrorInvalidRecipientSubfilterOrder;
			}
			else if (s == "ErrorInvalidRecipientSubfilterTextFilter")
			{
				return ResponseCode.ErrorInvalidRecipientSubfilterTextFilter;
			}
			else if (s == "ErrorInvalidReferenceItem")
			{
				return ResponseCode.ErrorInvalidReferenceItem;
			}
			else if (s == "ErrorInvalidRequest")
			{
				return ResponseCode.ErrorInvalidRequest;
			}
			else if (s == "ErrorInvalidRestriction")
			{
				return ResponseCode.ErrorInvalidRestriction;
			}
			else if (s == "ErrorInvalidRoutingType")
			{
				return ResponseCode.ErrorInvalidRoutingType;
			}
			else if (s == "ErrorInvalidScheduledOofDuration")
			{
				return ResponseCode.ErrorInvalidScheduledOofDuration;
			}
			else if (s == "ErrorInvalidSecurityDescriptor")
			{
				return ResponseCode.ErrorInvalidSecurityDescriptor;
			}
			else if (s == "ErrorInvalidSendItemSaveSettings")
			{
				return ResponseCode.ErrorInvalidSendItemSaveSettings;
			}
			else if (s == "ErrorInvalidSerializedAccessToken")
			{
				return ResponseCode.ErrorInvalidSerializedAccessToken;
			}
			else if (s == "ErrorInvalidServerVersion")
			{
				return ResponseCode.ErrorInvalidServerVersion;
			}
			else if (s == "ErrorInvalidSid")
			{
				return ResponseCode.ErrorInvalidSid;
			}
			else if (s == "ErrorInvalidSmtpAddress")
			{
				return ResponseCode.ErrorInvalidSmtpAddress;
			}
			else if (s == "ErrorInvalidSubfilterType")
			{
				// The three subfilter-type names at comparisons 177 to 179 differ by suffix only.
				// As elsewhere, input must equal one of them exactly.
				// "ErrorInvalidSubfilterTypeNotRecipientType" fails the first two tests and is
				// returned by the third.
				return ResponseCode.ErrorInvalidSubfilterType;
			}
			else if (s == "ErrorInvalidSubfilterTypeNotAttendeeType")
			{
				return ResponseCode.ErrorInvalidSubfilterTypeNotAttendeeType;
			}
			else if (s == "ErrorInvalidSubfilterTypeNotRecipientType")
			{
				return ResponseCode.ErrorInvalidSubfilterTypeNotRecipientType;
			}
			else if (s == "ErrorInvalidSubscription")
			{
				return ResponseCode.ErrorInvalidSubscription;
			}
			else if (s == "ErrorInvalidSubscriptionRequest")
			{
				return ResponseCode.ErrorInvalidSubscriptionRequest;
			}
			else if (s == "ErrorInvalidSyncStateData")
			{
				return ResponseCode.ErrorInvalidSyncStateData;
			}
			else if (s == "ErrorInvalidTimeInterval")
			{
				return ResponseCode.ErrorInvalidTimeInterval;
			}
			else if (s == "ErrorInvalidUserInfo")
			{
				return ResponseCode.ErrorInvalidUserInfo;
			}
			else if (s == "ErrorInvalidUserOofSettings")
			{
				return ResponseCode.ErrorInvalidUserOofSettings;
			}
			else if (s == "ErrorInvalidUserPrincipalName")
			{
				return ResponseCode.ErrorInvalidUserPrincipalName;
			}
			else if (s == "ErrorInvalidUserSid")
			{
				return ResponseCode.ErrorInvalidUserSid;
			}
			else if (s == "ErrorInvalidUserSidMissingUPN")
			{
				return ResponseCode.ErrorInvalidUserSidMissingUPN;
			}
			else if (s == "ErrorInvalidValueForProperty")
			{
				return ResponseCode.ErrorInvalidValueForProperty;
			}
			else if (s == "ErrorInvalidWatermark")
			{
				return ResponseCode.ErrorInvalidWatermark;
			}
			else if (s == "ErrorIrresolvableConflict")
			{
				return ResponseCode.ErrorIrresolvableConflict;
			}
			else if (s == "ErrorItemCorrupt")
			{
				return ResponseCode.ErrorItemCorrupt;
			}
			else if (s == "ErrorItemNotFound")
			{
				// ErrorItemNotFound is the 193rd name tested. Any input that lands here has
				// already been compared with 192 other literals. That cost is paid on every call
				// with this code, because the method caches nothing between calls.
				return ResponseCode.ErrorItemNotFound;
			}
			else if (s == "ErrorItemPropertyRequestFailed")
			{
				return ResponseCode.ErrorItemPropertyRequestFailed;
			}
			else if (s == "ErrorItemSave")
			{
				// The pair ErrorItemSave and ErrorItemSavePropertyError, at comparisons 195 and
				// 196, repeats the prefix case seen with ErrorFolderSave. The shorter name is
				// tested first, but it cannot capture the longer one, so each returns its own
				// member.
				return ResponseCode.ErrorItemSave;
			}
			else if (s == "ErrorItemSavePropertyError")
			{
				return ResponseCode.ErrorItemSavePropertyError;
			}
			else if (s == "ErrorLegacyMailboxFreeBusyViewTypeNotMerged")
			{
				return ResponseCode.ErrorLegacyMailboxFreeBusyViewTypeNotMerged;
			}
			else if (s == "ErrorLocalServerObjectNotFound")
			{
				return ResponseCode.ErrorLocalServerObjectNotFound;
			}
			else if (s == "ErrorLogonAsNetworkServiceFailed")
			{
				return ResponseCode.ErrorLogonAsNetworkServiceFailed;
			}
			else if (s == "ErrorMailboxConfiguration")
			{
				return ResponseCode.ErrorMailboxConfiguration;
			}
			else if (s == "ErrorMailboxDataArrayEmpty")
			{
				return ResponseCode.ErrorMailboxDataArrayEmpty;
			}
			else if (s == "ErrorMailboxDataArrayTooBig")
			{
				return ResponseCode.ErrorMailboxDataArrayTooBig;
			}
			else if (s == "ErrorMailboxLogonFailed")
			{
				return ResponseCode.ErrorMailboxLogonFailed;
			}
			else if (s == "ErrorMailboxMoveInProgress")
			{
				return ResponseCode.ErrorMailboxMoveInProgress;
			}
			else if (s == "ErrorMailboxStoreUnavailable")
			{
				return ResponseCode.ErrorMailboxStoreUnavailable;
			}
			else if (s == "ErrorMailRecipientNotFound")
			{
				return ResponseCode.ErrorMailRecipientNotFound;
			}
			else if (s == "ErrorManagedFolderAlreadyExists")
			{
				return ResponseCode.ErrorManagedFolderAlreadyExists;
			}
			else if (s == "ErrorManagedFolderNotFound")
			{
				return ResponseCode.ErrorManagedFolderNotFound;
			}
			else if (s == "ErrorManagedFoldersRootFailure")
			{
				return ResponseCode.ErrorManagedFoldersRootFailure;
			}
			else if (s == "ErrorMeetingSuggestionGenerationFailed")
			{
				return ResponseCode.ErrorMeetingSuggestionGenerationFailed;
			}
			else if (s == "ErrorMessageDispositionRequired")
			{
				return ResponseCode.ErrorMessageDispositionRequired;
			}
			else if (s == "ErrorMessageSizeExceeded")
			{
				return ResponseCode.ErrorMessageSizeExceeded;
			}
			else if (s == "ErrorMimeContentConversionFailed")
			{
				return ResponseCode.ErrorMimeContentConversionFailed;
			}
			else if (s == "ErrorMimeContentInvalid")
			{
				return ResponseCode.ErrorMimeContentInvalid;
			}
			else if (s == "ErrorMimeContentInvalidBase64String")
			{
				// Input "ErrorMimeContentInvalidBase64String" fails the ErrorMimeContentInvalid
				// test just above, at comparison 214, because it has extra characters after the
				// shared part. It is matched here at comparison 215.
				return ResponseCode.ErrorMimeContentInvalidBase64String;
			}
			else if (s == "ErrorMissingArgument")
			{
				return ResponseCode.ErrorMissingArgument;
			}
			else if (s == "ErrorMissingEmailAddress")
			{
				return ResponseCode.ErrorMissingEmailAddress;
			}
			else if (s == "ErrorMissingEmailAddressForManagedFolder")
			{
				return ResponseCode.ErrorMissingEmailAddressForManagedFolder;
			}
			else if (s == "ErrorMissingInformationEmailAddress")
			{
				// ErrorMissingInformationEmailAddress and ErrorMissingInformationReferenceItemId
				// sit at comparisons 219 and 220. The related
				// ErrorMissingInformationSharingFolderId is tested much later, at comparison 394.
				// Keep this in mind when checking whether a name already has a branch.
				return ResponseCode.ErrorMissingInformationEmailAddress;
			}
			else if (s == "ErrorMissingInformationReferenceItemId")
			{
				return ResponseCode.ErrorMissingInformationReferenceItemId;
			}
			else if (s == "ErrorMissingItemForCreateItemAttachment")
			{
				return ResponseCode.ErrorMissingItemForCreateItemAttachment;
			}
			else if (s == "ErrorMissingManagedFolderId")
			{
				return ResponseCode.ErrorMissingManagedFolderId;
			}
			else if (s == "ErrorMissingRecipients")
			{
				return ResponseCode.ErrorMissingRecipients;
			}
			else if (s == "ErrorMissingUserIdInformation")
			{
				return ResponseCode.ErrorMissingUserIdInformation;
			}
			else if (s == "ErrorMoreThanOneAccessModeSpecified")
			{
				return ResponseCode.ErrorMoreThanOneAccessModeSpecified;
			}
			else if (s == "ErrorMoveCopyFailed")
			{
				return ResponseCode.ErrorMoveCopyFailed;
			}
			else if (s == "ErrorMoveDistinguishedFolder")
			{
				return ResponseCode.ErrorMoveDistinguishedFolder;
			}
			else if (s == "ErrorNameResolutionMultipleResults")
			{
				return ResponseCode.ErrorNameResolutionMultipleResults;
			}
			else if (s == "ErrorNameResolutionNoMailbox")
			{
				return ResponseCode.ErrorNameResolutionNoMailbox;
			}
			else if (s == "ErrorNameResolutionNoResults")
			{
				return ResponseCode.ErrorNameResolutionNoResults;
			}
			else if (s == "ErrorNoCalendar")
			{
				return ResponseCode.ErrorNoCalendar;
			}
			else if (s == "ErrorNoDestinationCASDueToKerberosRequirements")
			{
				return ResponseCode.ErrorNoDestinationCASDueToKerberosRequirements;
			}
			else if (s == "ErrorNoDestinationCASDueToSSLRequirements")
			{
				return ResponseCode.ErrorNoDestinationCASDueToSSLRequirements;
			}
			else if (s == "ErrorNoDestinationCASDueToVersionMismatch")
			{
				return ResponseCode.ErrorNoDestinationCASDueToVersionMismatch;
			}
			else if (s == "ErrorNoFolderClassOverride")
			{
				return ResponseCode.ErrorNoFolderClassOverride;
			}
			else if (s == "ErrorNoFreeBusyAccess")
			{
				return ResponseCode.ErrorNoFreeBusyAccess;
			}
			else if (s == "ErrorNonExistentMailbox")
			{
				return ResponseCode.ErrorNonExistentMailbox;
			}
			else if (s == "ErrorNonPrimarySmtpAddress")
			{
				return ResponseCode.ErrorNonPrimarySmtpAddress;
			}
			else if (s == "ErrorNoPropertyTagForCustomProperties")
			{
				return ResponseCode.ErrorNoPropertyTagForCustomProperties;
			}
			else if (s == "ErrorNoPublicFolderReplicaAvailable")
			{
				return ResponseCode.ErrorNoPublicFolderReplicaAvailable;
			}
			else if (s == "ErrorNoRespondingCASInDestinationSite")
			{
				return ResponseCode.ErrorNoRespondingCASInDestinationSite;
			}
			else if (s == "ErrorNotDelegate")
			{
				return ResponseCode.ErrorNotDelegate;
			}
			else if (s == "ErrorNotEnoughMemory")
			{
				return ResponseCode.ErrorNotEnoughMemory;
			}
			else if (s == "ErrorObjectTypeChanged")
			{
				return ResponseCode.ErrorObjectTypeChanged;
			}
			else if (s == "ErrorOccurrenceCrossingBoundary")
			{
				return ResponseCode.ErrorOccurrenceCrossingBoundary;
			}
			else if (s == "ErrorOccurrenceTimeSpanTooBig")
			{
				return ResponseCode.ErrorOccurrenceTimeSpanTooBig;
			}
			else if (s == "ErrorOperationNotAllowedWithPublicFolderRoot")
			{
				return ResponseCode.ErrorOperationNotAllowedWithPublicFolderRoot;
			}
			else if (s == "ErrorParentFolderIdRequired")
			{
				return ResponseCode.ErrorParentFolderIdRequired;
			}
			else if (s == "ErrorParentFolderNotFound")
			{
				return ResponseCode.ErrorParentFolderNotFound;
			}
			else if (s == "ErrorPasswordChangeRequired")
			{
				return ResponseCode.ErrorPasswordChangeRequired;
			}
			else if (s == "ErrorPasswordExpired")
			{
				return ResponseCode.ErrorPasswordExpired;
			}
			else if (s == "ErrorPropertyUpdate")
			{
				return ResponseCode.ErrorPropertyUpdate;
			}
			else if (s == "ErrorPropertyValidationFailure")
			{
				return ResponseCode.ErrorPropertyValidationFailure;
			}
			else if (s == "ErrorProxiedSubscriptionCallFailure")
			{
				return ResponseCode.ErrorProxiedSubscriptionCallFailure;
			}
			else if (s == "ErrorProxyCallFailed")
			{
				return ResponseCode.ErrorProxyCallFailed;
			}
			else if (s == "ErrorProxyGroupSidLimitExceeded")
			{
				return ResponseCode.ErrorProxyGroupSidLimitExceeded;
			}
			else if (s == "ErrorProxyRequestNotAllowed")
			{
				return ResponseCode.ErrorProxyRequestNotAllowed;
			}
			else if (s == "ErrorProxyRequestProcessingFailed")
			{
				return ResponseCode.ErrorProxyRequestProcessingFailed;
			}
			else if (s == "ErrorProxyTokenExpired")
			{
				return ResponseCode.ErrorProxyTokenExpired;
			}
			else if (s == "ErrorPublicFolderRequestProcessingFailed")
			{
				return ResponseCode.ErrorPublicFolderRequestProcessingFailed;
			}
			else if (s == "ErrorPublicFolderServerNotFound")
			{
				return ResponseCode.ErrorPublicFolderServerNotFound;
			}
			else if (s == "ErrorQueryFilterTooLong")
			{
				return ResponseCode.ErrorQueryFilterTooLong;
			}
			else if (s == "ErrorQuotaExceeded")
			{
				return ResponseCode.ErrorQuotaExceeded;
			}
			else if (s == "ErrorReadEventsFailed")
			{
				return ResponseCode.ErrorReadEventsFailed;
			}
			else if (s == "ErrorReadReceiptNotPending")
			{
				return ResponseCode.ErrorReadReceiptNotPending;
			}
			else if (s == "ErrorRecurrenceEndDateTooBig")
			{
				return ResponseCode.ErrorRecurrenceEndDateTooBig;
			}
			else if (s == "ErrorRecurrenceHasNoOccurrence")
			{
				return ResponseCode.ErrorRecurrenceHasNoOccurrence;
			}
			else if (s == "ErrorRemoveDelegatesFailed")
			{
				return ResponseCode.ErrorRemoveDelegatesFailed;
			}
			else if (s == "ErrorRequestAborted")
			{
				return ResponseCode.ErrorRequestAborted;
			}
			else if (s == "ErrorRequestStreamTooBig")
			{
				return ResponseCode.ErrorRequestStreamTooBig;
			}
			else if (s == "ErrorRequiredPropertyMissing")
			{
				return ResponseCode.ErrorRequiredPropertyMissing;
			}
			else if (s == "ErrorResolveNamesInvalidFolderType")
			{
				return ResponseCode.ErrorResolveNamesInvalidFolderType;
			}
			else if (s == "ErrorResolveNamesOnlyOneContactsFolderAllowed")
			{
				return ResponseCode.ErrorResolveNamesOnlyOneContactsFolderAllowed;
			}
			else if (s == "ErrorResponseSchemaValidation")
			{
				return ResponseCode.ErrorResponseSchemaValidation;
			}
			else if (s == "ErrorRestrictionTooComplex")
			{
				return ResponseCode.ErrorRestrictionTooComplex;
			}
			else if (s == "ErrorRestrictionTooLong")
			{
				return ResponseCode.ErrorRestrictionTooLong;
			}
			else if (s == "ErrorResultSetTooBig")
			{
				return ResponseCode.ErrorResultSetTooBig;
			}
			else if (s == "ErrorSavedItemFolderNotFound")
			{
				return ResponseCode.ErrorSavedItemFolderNotFound;
			}
			else if (s == "ErrorSchemaValidation")
			{
				// ErrorSchemaValidation is matched at comparison 279.
				// ErrorResponseSchemaValidation, tested five branches earlier at 274, ends with
				// the same text. Exact equality keeps the two apart in both directions: neither a
				// shared ending nor a shared beginning selects the other branch.
				return ResponseCode.ErrorSchemaValidation;
			}
			else if (s == "ErrorSearchFolderNotInitialized")
			{
				return ResponseCode.ErrorSearchFolderNotInitialized;
			}
			else if (s == "ErrorSendAsDenied")
			{
				return ResponseCode.ErrorSendAsDenied;
			}
			else if (s == "ErrorSendMeetingCancellationsRequired")
			{
				return ResponseCode.ErrorSendMeetingCancellationsRequired;
			}
			else if (s == "ErrorSendMeetingInvitationsOrCancellationsRequired")
			{
				return ResponseCode.ErrorSendMeetingInvitationsOrCancellationsRequired;
			}
			else if (s == "ErrorSendMeetingInvitationsRequired")
			{
				return ResponseCode.ErrorSendMeetingInvitationsRequired;
			}
			else if (s == "ErrorSentMeetingRequestUpdate")
			{
				return ResponseCode.ErrorSentMeetingRequestUpdate;
			}
			else if (s == "ErrorSentTaskRequestUpdate")
			{
				return ResponseCode.ErrorSentTaskRequestUpdate;
			}
			else if (s == "ErrorServerBusy")
			{
				// ErrorServerBusy is reached after 286 failed comparisons. The method takes the
				// same path on every call with the same text, so its result for a given string
				// never changes between calls.
				return ResponseCode.ErrorServerBusy;
			}
			else if (s == "ErrorServiceDiscoveryFailed")
			{
				return ResponseCode.ErrorServiceDiscoveryFailed;
			}
			else if (s == "ErrorStaleObject")
			{
				return ResponseCode.ErrorStaleObject;
			}
			else if (s == "ErrorSubscriptionAccessDenied")
			{
				return ResponseCode.ErrorSubscriptionAccessDenied;
			}
			else if (s == "ErrorSubscriptionDelegateAccessNotSupported")
			{
				return ResponseCode.ErrorSubscriptionDelegateAccessNotSupported;
			}
			else if (s == "ErrorSubscriptionNotFound")
			{
				return ResponseCode.ErrorSubscriptionNotFound;
			}
			else if (s == "ErrorSyncFolderNotFound")
			{
				return ResponseCode.ErrorSyncFolderNotFound;
			}
			else if (s == "ErrorTimeIntervalTooBig")
			{
				return ResponseCode.ErrorTimeIntervalTooBig;
			}
			else if (s == "ErrorTimeoutExpired")
			{
				return ResponseCode.ErrorTimeoutExpired;
			}
			else if (s == "ErrorToFolderNotFound")
			{
				return ResponseCode.ErrorToFolderNotFound;
			}
			else if (s == "ErrorTokenSerializationDenied")
			{
				return ResponseCode.ErrorTokenSerializationDenied;
			}
			else if (s == "ErrorUnableToGetUserOofSettings")
			{
				return ResponseCode.ErrorUnableToGetUserOofSettings;
			}
			else if (s == "ErrorUnsupportedCulture")
			{
				return ResponseCode.ErrorUnsupportedCulture;
			}
			else if (s == "ErrorUnsupportedMapiPropertyType")
			{
				return ResponseCode.ErrorUnsupportedMapiPropertyType;
			}
			else if (s == "ErrorUnsupportedMimeConversion")
			{
				return ResponseCode.ErrorUnsupportedMimeConversion;
			}
			else if (s == "ErrorUnsupportedPathForQuery")
			{
				return ResponseCode.ErrorUnsupportedPathForQuery;
			}
			else if (s == "ErrorUnsupportedPathForSortGroup")
			{
				return ResponseCode.ErrorUnsupportedPathForSortGroup;
			}
			else if (s == "ErrorUnsupportedPropertyDefinition")
			{
				return ResponseCode.ErrorUnsupportedPropertyDefinition;
			}
			else if (s == "ErrorUnsupportedQueryFilter")
			{
				return ResponseCode.ErrorUnsupportedQueryFilter;
			}
			else if (s == "ErrorUnsupportedRecurrence")
			{
				return ResponseCode.ErrorUnsupportedRecurrence;
			}
			else if (s == "ErrorUnsupportedSubFilter")
			{
				return ResponseCode.ErrorUnsupportedSubFilter;
			}
			else if (s == "ErrorUnsupportedTypeForConversion")
			{
				return ResponseCode.ErrorUnsupportedTypeForConversion;
			}
			else if (s == "ErrorUpdateDelegatesFailed")
			{
				return ResponseCode.ErrorUpdateDelegatesFailed;
			}
			else if (s == "ErrorUpdatePropertyMismatch")
			{
				return ResponseCode.ErrorUpdatePropertyMismatch;
			}
			else if (s == "ErrorVirusDetected")
			{
				return ResponseCode.ErrorVirusDetected;
			}
			else if (s == "ErrorVirusMessageDeleted")
			{
				return ResponseCode.ErrorVirusMessageDeleted;
			}
			else if (s == "ErrorVoiceMailNotImplemented")
			{
				return ResponseCode.ErrorVoiceMailNotImplemented;
			}
			else if (s == "ErrorWebRequestInInvalidState")
			{
				return ResponseCode.ErrorWebRequestInInvalidState;
			}
			else if (s == "ErrorWin32InteropError")
			{
				return ResponseCode.ErrorWin32InteropError;
			}
			else if (s == "ErrorWorkingHoursSaveFailed")
			{
				return ResponseCode.ErrorWorkingHoursSaveFailed;
			}
			else if (s == "ErrorWorkingHoursXmlMalformed")
			{
				// This test, at comparison 317, closes the first alphabetically ordered run of
				// names. The next branch starts again from the letter A, so the list as a whole is
				// not sorted. Nothing in the method relies on sorting, since it never stops early
				// on order, only on an exact match.
				return ResponseCode.ErrorWorkingHoursXmlMalformed;
			}
			else if (s == "ErrorArchiveFolderPathCreation")
			{
				// This second run begins at comparison 318, so every name from here down costs at
				// least that many comparisons. New names appended at the end of the chain, just
				// before the final else, would cost even more: one comparison for every test above
				// them.
				return ResponseCode.ErrorArchiveFolderPathCreation;
			}
			else if (s == "ErrorArchiveMailboxNotEnabled")
			{
				return ResponseCode.ErrorArchiveMailboxNotEnabled;
			}
			else if (s == "ErrorArchiveMailboxServiceDiscoveryFailed")
			{
				return ResponseCode.ErrorArchiveMailboxServiceDiscoveryFailed;
			}
			else if (s == "ErrorCalendarIsCancelledForAccept")
			{
				return ResponseCode.ErrorCalendarIsCancelledForAccept;
			}
			else if (s == "ErrorCalendarIsCancelledForDecline")
			{
				return ResponseCode.ErrorCalendarIsCancelledForDecline;
			}
			else if (s == "ErrorCalendarIsCancelledForRemove")
			{
				return ResponseCode.ErrorCalendarIsCancelledForRemove;
			}
			else if (s == "ErrorCalendarIsCancelledForTentative")
			{
				return ResponseCode.ErrorCalendarIsCancelledForTentative;
			}
			else if (s == "ErrorCallerIsInvalidADAccount")
			{
				return ResponseCode.ErrorCallerIsInvalidADAccount;
			}
			else if (s == "ErrorCannotArchiveCalendarContactTaskFolderException")
			{
				return ResponseCode.ErrorCannotArchiveCalendarContactTaskFolderException;
			}
			else if (s == "ErrorCannotArchiveItemsInPublicFolders")
			{
				return ResponseCode.ErrorCannotArchiveItemsInPublicFolders;
			}
			else if (s == "ErrorCannotArchiveItemsInArchiveMailbox")
			{
				return ResponseCode.ErrorCannotArchiveItemsInArchiveMailbox;
			}
			else if (s == "ErrorCannotDisableMandatoryExtension")
			{
				return ResponseCode.ErrorCannotDisableMandatoryExtension;
			}
			else if (s == "ErrorCannotGetSourceFolderPath")
			{
				return ResponseCode.ErrorCannotGetSourceFolderPath;
			}
			else if (s == "ErrorCannotGetExternalEcpUrl")
			{
				return ResponseCode.ErrorCannotGetExternalEcpUrl;
			}
			else if (s == "ErrorCannotEmptyFolder")
			{
				return ResponseCode.ErrorCannotEmptyFolder;
			}
			else if (s == "ErrorCannotSpecifySearchFolderAsSourceFolder")
			{
				return ResponseCode.ErrorCannotSpecifySearchFolderAsSourceFolder;
			}
			else if (s == "ErrorClientDisconnected")
			{
				return ResponseCode.ErrorClientDisconnected;
			}
			else if (s == "ErrorClientIntentInvalidStateDefinition")
			{
				return ResponseCode.ErrorClientIntentInvalidStateDefinition;
			}
			else if (s == "ErrorClientIntentNotFound")
			{
				return ResponseCode.ErrorClientIntentNotFound;
			}
			else if (s == "ErrorContainsFilterWrongType")
			{
				return ResponseCode.ErrorContainsFilterWrongType;
			}
			else if (s == "ErrorContentIndexingNotEnabled")
			{
				return ResponseCode.ErrorContentIndexingNotEnabled;
			}
			else if (s == "ErrorCrossSiteRequest")
			{
				return ResponseCode.ErrorCrossSiteRequest;
			}
			else if (s == "ErrorDeleteUnifiedMessagingPromptFailed")
			{
				return ResponseCode.ErrorDeleteUnifiedMessagingPromptFailed;
			}
			else if (s == "ErrorDistributionListMemberNotExist")
			{
				return ResponseCode.ErrorDistributionListMemberNotExist;
			}
			else if (s == "ErrorExceededConnectionCount")
			{
				return ResponseCode.ErrorExceededConnectionCount;
			}
			else if (s == "ErrorExceededSubscriptionCount")
			{
				return ResponseCode.ErrorExceededSubscriptionCount;
			}
			else if (s == "ErrorExceededFindCountLimit")
			{
				return ResponseCode.ErrorExceededFindCountLimit;
			}
			else if (s == "ErrorExtensionNotFound")
			{
				return ResponseCode.ErrorExtensionNotFound;
			}
			else if (s == "ErrorImContactLimitReached")
			{
				return ResponseCode.ErrorImContactLimitReached;
			}
			else if (s == "ErrorImGroupDisplayNameAlreadyExists")
			{
				return ResponseCode.ErrorImGroupDisplayNameAlreadyExists;
			}
			else if (s == "ErrorImGroupLimitReached")
			{
				return ResponseCode.ErrorImGroupLimitReached;
			}
			else if (s == "ErrorInvalidArgument")
			{
				return ResponseCode.ErrorInvalidArgument;
			}
			else if (s == "ErrorInvalidContactEmailAddress")
			{
				return ResponseCode.ErrorInvalidContactEmailAddress;
			}
			else if (s == "ErrorInvalidContactEmailIndex")
			{
				return ResponseCode.ErrorInvalidContactEmailIndex;
			}
			else if (s == "ErrorInvalidImContactId")
			{
				return ResponseCode.ErrorInvalidImContactId;
			}
			else if (s == "ErrorInvalidImDistributionGroupSmtpAddress")
			{
				return ResponseCode.ErrorInvalidImDistributionGroupSmtpAddress;
			}
			else if (s == "ErrorInvalidImGroupId")
			{
				return ResponseCode.ErrorInvalidImGroupId;
			}
			else if (s == "ErrorInvalidItemForOperationArchiveItem")
			{
				return ResponseCode.ErrorInvalidItemForOperationArchiveItem;
			}
			else if (s == "ErrorInvalidLogonType")
			{
				return ResponseCode.ErrorInvalidLogonType;
			}
			else if (s == "ErrorInvalidMailbox")
			{
				return ResponseCode.ErrorInvalidMailbox;
			}
			else if (s == "ErrorInvalidPhoneCallId")
			{
				return ResponseCode.ErrorInvalidPhoneCallId;
			}
			else if (s == "ErrorInvalidPhoneNumber")
			{
				return ResponseCode.ErrorInvalidPhoneNumber;
			}
			else if (s == "ErrorInvalidRetentionTagTypeMismatch")
			{
				// The four ErrorInvalidRetentionTag names here are tested at comparisons 360 to
				// 363. A fifth, ErrorInvalidRetentionTagNone, is the last test in the chain at
				// 439. Input for it fails these four, because the full texts differ.
				return ResponseCode.ErrorInvalidRetentionTagTypeMismatch;
			}
			else if (s == "ErrorInvalidRetentionTagInvisible")
			{
				return ResponseCode.ErrorInvalidRetentionTagInvisible;
			}
			else if (s == "ErrorInvalidRetentionTagInheritance")
			{
				return ResponseCode.ErrorInvalidRetentionTagInheritance;
			}
			else if (s == "ErrorInvalidRetentionTagIdGuid")
			{
				return ResponseCode.ErrorInvalidRetentionTagIdGuid;
			}
			else if (s == "ErrorInvalidSIPUri")
			{
				return ResponseCode.ErrorInvalidSIPUri;
			}
			else if (s == "ErrorIPGatewayNotFound")
			{
				return ResponseCode.ErrorIPGatewayNotFound;
			}
			else if (s == "ErrorMailboxHoldNotFound")
			{
				return ResponseCode.ErrorMailboxHoldNotFound;
			}
			else if (s == "ErrorMailTipsDisabled")
			{
				return ResponseCode.ErrorMailTipsDisabled;
			}
			else if (s == "ErrorMultiLegacyMailboxAccess")
			{
				return ResponseCode.ErrorMultiLegacyMailboxAccess;
			}
			else if (s == "ErrorNoPublicFolderServerAvailable")
			{
				return ResponseCode.ErrorNoPublicFolderServerAvailable;
			}
			else if (s == "ErrorPhoneNumberNotDialable")
			{
				return ResponseCode.ErrorPhoneNumberNotDialable;
			}
			else if (s == "ErrorPromptPublishingOperationFailed")
			{
				return ResponseCode.ErrorPromptPublishingOperationFailed;
			}
			else if (s == "ErrorPublicFolderMailboxDiscoveryFailed")
			{
				return ResponseCode.ErrorPublicFolderMailboxDiscoveryFailed;
			}
			else if (s == "ErrorPublicFolderOperationFailed")
			{
				return ResponseCode.ErrorPublicFolderOperationFailed;
			}
			else if (s == "ErrorPublicFolderSyncException")
			{
				return ResponseCode.ErrorPublicFolderSyncException;
			}
			else if (s == "ErrorSubmissionQuotaExceeded")
			{
				return ResponseCode.ErrorSubmissionQuotaExceeded;
			}
			else if (s == "ErrorSubscriptionUnsubscribed")
			{
				return ResponseCode.ErrorSubscriptionUnsubscribed;
			}
			else if (s == "ErrorTeamMailboxNotFound")
			{
				return ResponseCode.ErrorTeamMailboxNotFound;
			}
			else if (s == "ErrorTeamMailboxNotLinkedToSharePoint")
			{
				return ResponseCode.ErrorTeamMailboxNotLinkedToSharePoint;
			}
			else if (s == "ErrorTeamMailboxUrlValidationFailed")
			{
				return ResponseCode.ErrorTeamMailboxUrlValidationFailed;
			}
			else if (s == "ErrorTeamMailboxNotAuthorizedOwner")
			{
				return ResponseCode.ErrorTeamMailboxNotAuthorizedOwner;
			}
			else if (s == "ErrorTeamMailboxActiveToPendingDelete")
			{
				return ResponseCode.ErrorTeamMailboxActiveToPendingDelete;
			}
			else if (s == "ErrorTeamMailboxFailedSendingNotifications")
			{
				return ResponseCode.ErrorTeamMailboxFailedSendingNotifications;
			}
			else if (s == "ErrorTeamMailboxErrorUnknown")
			{
				return ResponseCode.ErrorTeamMailboxErrorUnknown;
			}
			else if (s == "ErrorUnifiedMessagingDialPlanNotFound")
			{
				return ResponseCode.ErrorUnifiedMessagingDialPlanNotFound;
			}
			else if (s == "ErrorUnifiedMessagingReportDataNotFound")
			{
				return ResponseCode.ErrorUnifiedMessagingReportDataNotFound;
			}
			else if (s == "ErrorUnifiedMessagingPromptNotFound")
			{
				return ResponseCode.ErrorUnifiedMessagingPromptNotFound;
			}
			else if (s == "ErrorUnifiedMessagingRequestFailed")
			{
				return ResponseCode.ErrorUnifiedMessagingRequestFailed;
			}
			else if (s == "ErrorUnifiedMessagingServerNotFound")
			{
				return ResponseCode.ErrorUnifiedMessagingServerNotFound;
			}
			else if (s == "ErrorUnableToRemoveImContactFromGroup")
			{
				return ResponseCode.ErrorUnableToRemoveImContactFromGroup;
			}
			else if (s == "ErrorUserNotUnifiedMessagingEnabled")
			{
				return ResponseCode.ErrorUserNotUnifiedMessagingEnabled;
			}
			else if (s == "ErrorValueOutOfRange")
			{
				return ResponseCode.ErrorValueOutOfRange;
			}
			else if (s == "ErrorWrongServerVersion")
			{
				// ErrorWrongServerVersion and ErrorWrongServerVersionDelegate, at comparisons 392
				// and 393, are another prefix pair. The shorter is tested first and needs the
				// whole string to match, so the longer input passes it and is matched on the
				// following test.
				return ResponseCode.ErrorWrongServerVersion;
			}
			else if (s == "ErrorWrongServerVersionDelegate")
			{
				return ResponseCode.ErrorWrongServerVersionDelegate;
			}
			else if (s == "ErrorMissingInformationSharingFolderId")
			{
				return ResponseCode.ErrorMissingInformationSharingFolderId;
			}
			else if (s == "ErrorDuplicateSOAPHeader")
			{
				return ResponseCode.ErrorDuplicateSOAPHeader;
			}
			else if (s == "ErrorSharingSynchronizationFailed")
			{
				return ResponseCode.ErrorSharingSynchronizationFailed;
			}
			else if (s == "ErrorSharingNoExternalEwsAvailable")
			{
				return ResponseCode.ErrorSharingNoExternalEwsAvailable;
			}
			else if (s == "ErrorFreeBusyDLLimitReached")
			{
				return ResponseCode.ErrorFreeBusyDLLimitReached;
			}
			else if (s == "ErrorInvalidGetSharingFolderRequest")
			{
				return ResponseCode.ErrorInvalidGetSharingFolderRequest;
			}
			else if (s == "ErrorNotAllowedExternalSharingByPolicy")
			{
				return ResponseCode.ErrorNotAllowedExternalSharingByPolicy;
			}
			else if (s == "ErrorUserNotAllowedByPolicy")
			{
				return ResponseCode.ErrorUserNotAllowedByPolicy;
			}
			else if (s == "ErrorPermissionNotAllowedByPolicy")
			{
				return ResponseCode.ErrorPermissionNotAllowedByPolicy;
			}
			else if (s == "ErrorOrganizationNotFederated")
			{
				return ResponseCode.ErrorOrganizationNotFederated;
			}
			else if (s == "ErrorMailboxFailover")
			{
				return ResponseCode.ErrorMailboxFailover;
			}
			else if (s == "ErrorInvalidExternalSharingInitiator")
			{
				return ResponseCode.ErrorInvalidExternalSharingInitiator;
			}
			else if (s == "ErrorMessageTrackingPermanentError")
			{
				// The three ErrorMessageTracking names, at comparisons 406 to 408, differ only
				// after the shared stem. Each needs its full text to match and each returns its
				// own member.
				return ResponseCode.ErrorMessageTrackingPermanentError;
			}
			else if (s == "ErrorMessageTrackingTransientError")
			{
				return ResponseCode.ErrorMessageTrackingTransientError;
			}
			else if (s == "ErrorMessageTrackingNoSuchDomain")
			{
				return ResponseCode.ErrorMessageTrackingNoSuchDomain;
			}
			else if (s == "ErrorUserWithoutFederatedProxyAddress")
			{
				return ResponseCode.ErrorUserWithoutFederatedProxyAddress;
			}
			else if (s == "ErrorInvalidOrganizationRelationshipForFreeBusy")
			{
				return ResponseCode.ErrorInvalidOrganizationRelationshipForFreeBusy;
			}
			else if (s == "ErrorInvalidFederatedOrganizationId")
			{
				return ResponseCode.ErrorInvalidFederatedOrganizationId;
			}
			else if (s == "ErrorInvalidExternalSharingSubscriber")
			{
				return ResponseCode.ErrorInvalidExternalSharingSubscriber;
			}
			else if (s == "ErrorInvalidSharingData")
			{
				return ResponseCode.ErrorInvalidSharingData;
			}
			else if (s == "ErrorInvalidSharingMessage")
			{
				return ResponseCode.ErrorInvalidSharingMessage;
			}
			else if (s == "ErrorNotSupportedSharingMessage")
			{
				return ResponseCode.ErrorNotSupportedSharingMessage;
			}
			else if (s == "ErrorApplyConversationActionFailed")
			{
				return ResponseCode.ErrorApplyConversationActionFailed;
			}
			else if (s == "ErrorInboxRulesValidationError")
			{
				return ResponseCode.ErrorInboxRulesValidationError;
			}
			else if (s == "ErrorOutlookRuleBlobExists")
			{
				return ResponseCode.ErrorOutlookRuleBlobExists;
			}
			else if (s == "ErrorRulesOverQuota")
			{
				return ResponseCode.ErrorRulesOverQuota;
			}
			else if (s == "ErrorNewEventStreamConnectionOpened")
			{
				// ErrorNewEventStreamConnectionOpened is matched at comparison 420. From here to
				// the final test, each branch costs more than four hundred comparisons. Input in
				// this tail walks nearly the whole chain before returning.
				return ResponseCode.ErrorNewEventStreamConnectionOpened;
			}
			else if (s == "ErrorMissedNotificationEvents")
			{
				return ResponseCode.ErrorMissedNotificationEvents;
			}
			else if (s == "ErrorDuplicateLegacyDistinguishedName")
			{
				return ResponseCode.ErrorDuplicateLegacyDistinguishedName;
			}
			else if (s == "ErrorInvalidClientAccessTokenRequest")
			{
				return ResponseCode.ErrorInvalidClientAccessTokenRequest;
			}
			else if (s == "ErrorNoSpeechDetected")
			{
				return ResponseCode.ErrorNoSpeechDetected;
			}
			else if (s == "ErrorUMServerUnavailable")
			{
				return ResponseCode.ErrorUMServerUnavailable;
			}
			else if (s == "ErrorRecipientNotFound")
			{
				return ResponseCode.ErrorRecipientNotFound;
			}
			else if (s == "ErrorRecognizerNotInstalled")
			{
				return ResponseCode.ErrorRecognizerNotInstalled;
			}
			else if (s == "ErrorSpeechGrammarError")
			{
				return ResponseCode.ErrorSpeechGrammarError;
			}
			else if (s == "ErrorInvalidManagementRoleHeader")
			{
				return ResponseCode.ErrorInvalidManagementRoleHeader;
			}
			else if (s == "ErrorLocationServicesDisabled")
			{
				return ResponseCode.ErrorLocationServicesDisabled;
			}
			else if (s == "ErrorLocationServicesRequestTimedOut")
			{
				return ResponseCode.ErrorLocationServicesRequestTimedOut;
			}
			else if (s == "ErrorLocationServicesRequestFailed")
			{
				return ResponseCode.ErrorLocationServicesRequestFailed;
			}
			else if (s == "ErrorLocationServicesInvalidRequest")
			{
				return ResponseCode.ErrorLocationServicesInvalidRequest;
			}
			else if (s == "ErrorMailboxScopeNotAllowedWithoutQueryString")
			{
				return ResponseCode.ErrorMailboxScopeNotAllowedWithoutQueryString;
			}
			else if (s == "ErrorArchiveMailboxSearchFailed")
			{
				return ResponseCode.ErrorArchiveMailboxSearchFailed;
			}
			else if (s == "ErrorInvalidPhotoSize")
			{
				return ResponseCode.ErrorInvalidPhotoSize;
			}
			else if (s == "ErrorSearchQueryHasTooManyKeywords")
			{
				return ResponseCode.ErrorSearchQueryHasTooManyKeywords;
			}
			else if (s == "ErrorSearchTooManyMailboxes")
			{
				return ResponseCode.ErrorSearchTooManyMailboxes;
			}
			else if (s == "ErrorInvalidRetentionTagNone")
			{
				// This is the last explicit test, at comparison 439. Input equal to
				// ErrorInvalidRetentionTagNone returns here. Any input that fails it has failed
				// every listed name and goes to the else branch below.
				return ResponseCode.ErrorInvalidRetentionTagNone;
			}
			else
			{
				// Reached for every input that none of the 439 tests matched: null, the empty
				// string, a name that differs in case or has surrounding whitespace, and any code
				// not in the list. ErrorDiscoverySearchesDisabled has no test of its own, so the
				// text "ErrorDiscoverySearchesDisabled" also ends here, after all 439 comparisons,
				// with the same result as unrecognized text. A new code needs its own else-if
				// branch above this else; without one, its name maps to this member.
				return ResponseCode.ErrorDiscoverySearchesDisabled;
			}
		}
	}
}
