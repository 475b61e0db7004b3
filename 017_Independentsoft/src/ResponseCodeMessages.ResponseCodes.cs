/*
 * Turns a response-code string into the ResponseCode enum member of the same name. One static
 * method walks a single if/else-if chain of 439 string literals and returns at the first exact
 * match. The chain uses the string == operator, which compares ordinally and case-sensitively, so
 * the whole text must match character for character. The method keeps no state, so calls do not
 * depend on one another or on their order. Input that matches no literal, including null and the
 * empty string, falls out of the chain and returns ResponseCode.ErrorDiscoverySearchesDisabled.
 */
using Independentsoft.Exchange;

    internal partial class ResponseCodeMessages
    {
	    /// <summary>
	    /// The result depends only on value, and the method does not trim, fold case or match
	    /// prefixes. The cost grows with the position of the matching literal: a value found at the
	    /// nth branch costs n comparisons. A value that matches nothing costs all 439 comparisons
	    /// before the final return. Passing null does not throw, because comparing null with a
	    /// non-null literal through == yields false at every test. The enum members used here must
	    /// exist in ResponseCode, otherwise this partial class does not compile.
	    /// </summary>
	    internal static ResponseCode ParseResponseCode(string value)
	    {
		    // NoError is tested first, so the success text costs a single comparison. Because the
		    // comparison is ordinal, "noerror" or "NoError " with a trailing space fails here and
		    // at every later test. Such a value ends at the fallback member, not at NoError, so
		    // callers must pass the exact spelling to have success recognised.
		    if (value == "NoError")
		    {
			    return ResponseCode.NoError;
		    }
		    else if (value == "ErrorAccessDenied")
		    {
			    // This is the second test. Exact equality means a longer string that only starts
			    // with this text, such as "ErrorAccessDeniedForUser", does not stop here. It goes
			    // on through the rest of the chain and, finding no literal of its own, returns the
			    // fallback member rather than ErrorAccessDenied.
			    return ResponseCode.ErrorAccessDenied;
		    }
		    else if (value == "ErrorAccessModeSpecified")
		    {
			    return ResponseCode.ErrorAccessModeSpecified;
		    }
		    else if (value == "ErrorAccountDisabled")
		    {
			    return ResponseCode.ErrorAccountDisabled;
		    }
		    else if (value == "ErrorAddDelegatesFailed")
		    {
			    return ResponseCode.ErrorAddDelegatesFailed;
		    }
		    else if (value == "ErrorAddressSpaceNotFound")
		    {
			    return ResponseCode.ErrorAddressSpaceNotFound;
		    }
		    else if (value == "ErrorADOperation")
		    {
			    // Letter case is part of the match. "ErrorADOperation", with an upper-case D,
			    // reaches this branch as the seventh test and returns here. A string spelled
			    // "ErrorAdOperation" fails this test and every later one, so it returns the
			    // fallback member instead.
			    return ResponseCode.ErrorADOperation;
		    }
		    else if (value == "ErrorADSessionFilter")
		    {
			    return ResponseCode.ErrorADSessionFilter;
		    }
		    else if (value == "ErrorADUnavailable")
		    {
			    return ResponseCode.ErrorADUnavailable;
		    }
		    else if (value == "ErrorAffectedTaskOccurrencesRequired")
		    {
			    return ResponseCode.ErrorAffectedTaskOccurrencesRequired;
		    }
		    else if (value == "ErrorAttachmentNestLevelLimitExceeded")
		    {
			    return ResponseCode.ErrorAttachmentNestLevelLimitExceeded;
		    }
		    else if (value == "ErrorAttachmentSizeLimitExceeded")
		    {
			    return ResponseCode.ErrorAttachmentSizeLimitExceeded;
		    }
		    else if (value == "ErrorAutoDiscoverFailed")
		    {
			    return ResponseCode.ErrorAutoDiscoverFailed;
		    }
		    else if (value == "ErrorAvailabilityConfigNotFound")
		    {
			    return ResponseCode.ErrorAvailabilityConfigNotFound;
		    }
		    else if (value == "ErrorBatchProcessingStopped")
		    {
			    return ResponseCode.ErrorBatchProcessingStopped;
		    }
		    else if (value == "ErrorCalendarCannotMoveOrCopyOccurrence")
		    {
			    // A long run of Calendar-prefixed literals begins here. The shared prefix gives no
			    // shortcut, because every branch is a separate full-string comparison. A value
			    // such as "ErrorCalendarOutOfRange" is found only after each Calendar literal
			    // placed above it has been compared and rejected one by one.
			    return ResponseCode.ErrorCalendarCannotMoveOrCopyOccurrence;
		    }
		    else if (value == "ErrorCalendarCannotUpdateDeletedItem")
		    {
			    return ResponseCode.ErrorCalendarCannotUpdateDeletedItem;
		    }
		    else if (value == "ErrorCalendarCannotUseIdForOccurrenceId")
		    {
			    return ResponseCode.ErrorCalendarCannotUseIdForOccurrenceId;
		    }
		    else if (value == "ErrorCalendarCannotUseIdForRecurringMasterId")
		    {
			    return ResponseCode.ErrorCalendarCannotUseIdForRecurringMasterId;
		    }
		    else if (value == "ErrorCalendarDurationIsTooLong")
		    {
			    return ResponseCode.ErrorCalendarDurationIsTooLong;
		    }
		    else if (value == "ErrorCalendarEndDateIsEarlierThanStartDate")
		    {
			    return ResponseCode.ErrorCalendarEndDateIsEarlierThanStartDate;
		    }
		    else if (value == "ErrorCalendarFolderIsInvalidForCalendarView")
		    {
			    return ResponseCode.ErrorCalendarFolderIsInvalidForCalendarView;
		    }
		    else if (value == "ErrorCalendarInvalidAttributeValue")
		    {
			    return ResponseCode.ErrorCalendarInvalidAttributeValue;
		    }
		    else if (value == "ErrorCalendarInvalidDayForTimeChangePattern")
		    {
			    return ResponseCode.ErrorCalendarInvalidDayForTimeChangePattern;
		    }
		    else if (value == "ErrorCalendarInvalidDayForWeeklyRecurrence")
		    {
			    return ResponseCode.ErrorCalendarInvalidDayForWeeklyRecurrence;
		    }
		    else if (value == "ErrorCalendarInvalidPropertyState")
		    {
			    return ResponseCode.ErrorCalendarInvalidPropertyState;
		    }
		    else if (value == "ErrorCalendarInvalidPropertyValue")
		    {
			    return ResponseCode.ErrorCalendarInvalidPropertyValue;
		    }
		    else if (value == "ErrorCalendarInvalidRecurrence")
		    {
			    return ResponseCode.ErrorCalendarInvalidRecurrence;
		    }
		    else if (value == "ErrorCalendarInvalidTimeZone")
		    {
			    return ResponseCode.ErrorCalendarInvalidTimeZone;
		    }
		    else if (value == "ErrorCalendarIsDelegatedForAccept")
		    {
			    // The four IsDelegatedFor branches differ only in their last word.
			    // "ErrorCalendarIsDelegatedForAccept" stops here at the 30th test. The bare text
			    // "ErrorCalendarIsDelegatedFor", with nothing after it, equals none of the four,
			    // so it is not mapped to any delegated member and falls through to the fallback.
			    return ResponseCode.ErrorCalendarIsDelegatedForAccept;
		    }
		    else if (value == "ErrorCalendarIsDelegatedForDecline")
		    {
			    return ResponseCode.ErrorCalendarIsDelegatedForDecline;
		    }
		    else if (value == "ErrorCalendarIsDelegatedForRemove")
		    {
			    return ResponseCode.ErrorCalendarIsDelegatedForRemove;
		    }
		    else if (value == "ErrorCalendarIsDelegatedForTentative")
		    {
			    return ResponseCode.ErrorCalendarIsDelegatedForTentative;
		    }
		    else if (value == "ErrorCalendarIsNotOrganizer")
		    {
			    // "ErrorCalendarIsNotOrganizer" and the IsOrganizerFor literals that follow share
			    // most of their characters. The comparison does no scoring of partial overlap:
			    // only a string equal in full to one literal returns that literal's member, and
			    // the word "Not" alone separates this branch from the next four.
			    return ResponseCode.ErrorCalendarIsNotOrganizer;
		    }
		    else if (value == "ErrorCalendarIsOrganizerForAccept")
		    {
			    return ResponseCode.ErrorCalendarIsOrganizerForAccept;
		    }
		    else if (value == "ErrorCalendarIsOrganizerForDecline")
		    {
			    return ResponseCode.ErrorCalendarIsOrganizerForDecline;
		    }
		    else if (value == "ErrorCalendarIsOrganizerForRemove")
		    {
			    return ResponseCode.ErrorCalendarIsOrganizerForRemove;
		    }
		    else if (value == "ErrorCalendarIsOrganizerForTentative")
		    {
			    return ResponseCode.ErrorCalendarIsOrganizerForTentative;
		    }
		    else if (value == "ErrorCalendarMeetingRequestIsOutOfDate")
		    {
			    return ResponseCode.ErrorCalendarMeetingRequestIsOutOfDate;
		    }
		    else if (value == "ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange")
		    {
			    return ResponseCode.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange;
		    }
		    else if (value == "ErrorCalendarOccurrenceIsDeletedFromRecurrence")
		    {
			    return ResponseCode.ErrorCalendarOccurrenceIsDeletedFromRecurrence;
		    }
		    else if (value == "ErrorCalendarOutOfRange")
		    {
			    return ResponseCode.ErrorCalendarOutOfRange;
		    }
		    else if (value == "ErrorCalendarViewRangeTooBig")
		    {
			    return ResponseCode.ErrorCalendarViewRangeTooBig;
		    }
		    else if (value == "ErrorCannotCreateCalendarItemInNonCalendarFolder")
		    {
			    return ResponseCode.ErrorCannotCreateCalendarItemInNonCalendarFolder;
		    }
		    else if (value == "ErrorCannotCreateContactInNonContactFolder")
		    {
			    return ResponseCode.ErrorCannotCreateContactInNonContactFolder;
		    }
		    else if (value == "ErrorCannotCreatePostItemInNonMailFolder")
		    {
			    return ResponseCode.ErrorCannotCreatePostItemInNonMailFolder;
		    }
		    else if (value == "ErrorCannotCreateTaskInNonTaskFolder")
		    {
			    return ResponseCode.ErrorCannotCreateTaskInNonTaskFolder;
		    }
		    else if (value == "ErrorCannotDeleteObject")
		    {
			    return ResponseCode.ErrorCannotDeleteObject;
		    }
		    else if (value == "ErrorCannotDeleteTaskOccurrence")
		    {
			    return ResponseCode.ErrorCannotDeleteTaskOccurrence;
		    }
		    else if (value == "ErrorCannotOpenFileAttachment")
		    {
			    return ResponseCode.ErrorCannotOpenFileAttachment;
		    }
		    else if (value == "ErrorCannotSetCalendarPermissionOnNonCalendarFolder")
		    {
			    return ResponseCode.ErrorCannotSetCalendarPermissionOnNonCalendarFolder;
		    }
		    else if (value == "ErrorCannotSetNonCalendarPermissionOnCalendarFolder")
		    {
			    return ResponseCode.ErrorCannotSetNonCalendarPermissionOnCalendarFolder;
		    }
		    else if (value == "ErrorCannotSetPermissionUnknownEntries")
		    {
			    return ResponseCode.ErrorCannotSetPermissionUnknownEntries;
		    }
		    else if (value == "ErrorCannotUseFolderIdForItemId")
		    {
			    return ResponseCode.ErrorCannotUseFolderIdForItemId;
		    }
		    else if (value == "ErrorCannotUseItemIdForFolderId")
		    {
			    return ResponseCode.ErrorCannotUseItemIdForFolderId;
		    }
		    else if (value == "ErrorChangeKeyRequired")
		    {
			    // "ErrorChangeKeyRequired" is a prefix of the next literal, yet the order still
			    // routes both correctly. The input "ErrorChangeKeyRequiredForWriteOperations" is
			    // not equal to this shorter literal, so it fails the 56th test and matches at the
			    // 57th. Swapping the two branches would give the same results, because no test in
			    // the chain is a prefix test.
			    return ResponseCode.ErrorChangeKeyRequired;
		    }
		    else if (value == "ErrorChangeKeyRequiredForWriteOperations")
		    {
			    return ResponseCode.ErrorChangeKeyRequiredForWriteOperations;
		    }
		    else if (value == "ErrorConnectionFailed")
		    {
			    return ResponseCode.ErrorConnectionFailed;
		    }
		    else if (value == "ErrorContentConversionFailed")
		    {
			    return ResponseCode.ErrorContentConversionFailed;
		    }
		    else if (value == "ErrorCorruptData")
		    {
			    return ResponseCode.ErrorCorruptData;
		    }
		    else if (value == "ErrorCreateItemAccessDenied")
		    {
			    return ResponseCode.ErrorCreateItemAccessDenied;
		    }
		    else if (value == "ErrorCreateManagedFolderPartialCompletion")
		    {
			    return ResponseCode.ErrorCreateManagedFolderPartialCompletion;
		    }
		    else if (value == "ErrorCreateSubfolderAccessDenied")
		    {
			    return ResponseCode.ErrorCreateSubfolderAccessDenied;
		    }
		    else if (value == "ErrorCrossMailboxMoveCopy")
		    {
			    return ResponseCode.ErrorCrossMailboxMoveCopy;
		    }
		    else if (value == "ErrorDataSizeLimitExceeded")
		    {
			    return ResponseCode.ErrorDataSizeLimitExceeded;
		    }
		    else if (value == "ErrorDataSourceOperation")
		    {
			    return ResponseCode.ErrorDataSourceOperation;
		    }
		    else if (value == "ErrorDelegateAlreadyExists")
		    {
			    return ResponseCode.ErrorDelegateAlreadyExists;
		    }
		    else if (value == "ErrorDelegateCannotAddOwner")
		    {
			    return ResponseCode.ErrorDelegateCannotAddOwner;
		    }
		    else if (value == "ErrorDelegateMissingConfiguration")
		    {
			    return ResponseCode.ErrorDelegateMissingConfiguration;
		    }
		    else if (value == "ErrorDelegateNoUser")
		    {
			    return ResponseCode.ErrorDelegateNoUser;
		    }
		    else if (value == "ErrorDelegateValidationFailed")
		    {
			    return ResponseCode.ErrorDelegateValidationFailed;
		    }
		    else if (value == "ErrorDeleteDistinguishedFolder")
		    {
			    return ResponseCode.ErrorDeleteDistinguishedFolder;
		    }
		    else if (value == "ErrorDeleteItemsFailed")
		    {
			    return ResponseCode.ErrorDeleteItemsFailed;
		    }
		    else if (value == "ErrorDistinguishedUserNotSupported")
		    {
			    return ResponseCode.ErrorDistinguishedUserNotSupported;
		    }
		    else if (value == "ErrorDuplicateInputFolderNames")
		    {
			    return ResponseCode.ErrorDuplicateInputFolderNames;
		    }
		    else if (value == "ErrorDuplicateUserIdsSpecified")
		    {
			    return ResponseCode.ErrorDuplicateUserIdsSpecified;
		    }
		    else if (value == "ErrorEmailAddressMismatch")
		    {
			    return ResponseCode.ErrorEmailAddressMismatch;
		    }
		    else if (value == "ErrorEventNotFound")
		    {
			    return ResponseCode.ErrorEventNotFound;
		    }
		    else if (value == "ErrorExpiredSubscription")
		    {
			    return ResponseCode.ErrorExpiredSubscription;
		    }
		    else if (value == "ErrorFolderCorrupt")
		    {
			    return ResponseCode.ErrorFolderCorrupt;
		    }
		    else if (value == "ErrorFolderExists")
		    {
			    return ResponseCode.ErrorFolderExists;
		    }
		    else if (value == "ErrorFolderNotFound")
		    {
			    return ResponseCode.ErrorFolderNotFound;
		    }
		    else if (value == "ErrorFolderPropertRequestFailed")
		    {
			    return ResponseCode.ErrorFolderPropertRequestFailed;
		    }
		    else if (value == "ErrorFolderSave")
		    {
			    // "ErrorFolderSave" returns here at the 84th test. "ErrorFolderSaveFailed" fails
			    // this test and matches at the 85th. "ErrorFolderSavePropertyError" fails both and
			    // matches at the 86th. Three related codes therefore map to three separate
			    // members, with no grouping between them.
			    return ResponseCode.ErrorFolderSave;
		    }
		    else if (value == "ErrorFolderSaveFailed")
		    {
			    return ResponseCode.ErrorFolderSaveFailed;
		    }
		    else if (value == "ErrorFolderSavePropertyError")
		    {
			    return ResponseCode.ErrorFolderSavePropertyError;
		    }
		    else if (value == "ErrorFreeBusyGenerationFailed")
		    {
			    return ResponseCode.ErrorFreeBusyGenerationFailed;
		    }
		    else if (value == "ErrorGetServerSecurityDescriptorFailed")
		    {
			    return ResponseCode.ErrorGetServerSecurityDescriptorFailed;
		    }
		    else if (value == "ErrorImpersonateUserDenied")
		    {
			    return ResponseCode.ErrorImpersonateUserDenied;
		    }
		    else if (value == "ErrorImpersonationDenied")
		    {
			    return ResponseCode.ErrorImpersonationDenied;
		    }
		    else if (value == "ErrorImpersonationFailed")
		    {
			    return ResponseCode.ErrorImpersonationFailed;
		    }
		    else if (value == "ErrorIncorrectSchemaVersion")
		    {
			    return ResponseCode.ErrorIncorrectSchemaVersion;
		    }
		    else if (value == "ErrorIncorrectUpdatePropertyCount")
		    {
			    return ResponseCode.ErrorIncorrectUpdatePropertyCount;
		    }
		    else if (value == "ErrorIndividualMailboxLimitReached")
		    {
			    return ResponseCode.ErrorIndividualMailboxLimitReached;
		    }
		    else if (value == "ErrorInsufficientResources")
		    {
			    return ResponseCode.ErrorInsufficientResources;
		    }
		    else if (value == "ErrorInternalServerError")
		    {
			    return ResponseCode.ErrorInternalServerError;
		    }
		    else if (value == "ErrorInternalServerTransientError")
		    {
			    // The internal-server error and its transient form map to two separate members.
			    // This method does no grouping of related codes. Any rule that treats several
			    // codes alike, for example all transient ones, has to work on the returned enum
			    // value, not here.
			    return ResponseCode.ErrorInternalServerTransientError;
		    }
		    else if (value == "ErrorInvalidAccessLevel")
		    {
			    return ResponseCode.ErrorInvalidAccessLevel;
		    }
		    else if (value == "ErrorInvalidAttachmentId")
		    {
			    return ResponseCode.ErrorInvalidAttachmentId;
		    }
		    else if (value == "ErrorInvalidAttachmentSubfilter")
		    {
			    return ResponseCode.ErrorInvalidAttachmentSubfilter;
		    }
		    else if (value == "ErrorInvalidAttachmentSubfilterTextFilter")
		    {
			    return ResponseCode.ErrorInvalidAttachmentSubfilterTextFilter;
		    }
		    else if (value == "ErrorInvalidAuthorizationContext")
		    {
			    return ResponseCode.ErrorInvalidAuthorizationContext;
		    }
		    else if (value == "ErrorInvalidChangeKey")
		    {
			    return ResponseCode.ErrorInvalidChangeKey;
		    }
		    else if (value == "ErrorInvalidClientSecurityContext")
		    {
			    return ResponseCode.ErrorInvalidClientSecurityContext;
		    }
		    else if (value == "ErrorInvalidCompleteDate")
		    {
			    return ResponseCode.ErrorInvalidCompleteDate;
		    }
		    else if (value == "ErrorInvalidCrossForestCredentials")
		    {
			    return ResponseCode.ErrorInvalidCrossForestCredentials;
		    }
		    else if (value == "ErrorInvalidDelegatePermission")
		    {
			    return ResponseCode.ErrorInvalidDelegatePermission;
		    }
		    else if (value == "ErrorInvalidDelegateUserId")
		    {
			    return ResponseCode.ErrorInvalidDelegateUserId;
		    }
		    else if (value == "ErrorInvalidExchangeImpersonationHeaderData")
		    {
			    return ResponseCode.ErrorInvalidExchangeImpersonationHeaderData;
		    }
		    else if (value == "ErrorInvalidExcludesRestriction")
		    {
			    return ResponseCode.ErrorInvalidExcludesRestriction;
		    }
		    else if (value == "ErrorInvalidExpressionTypeForSubFilter")
		    {
			    return ResponseCode.ErrorInvalidExpressionTypeForSubFilter;
		    }
		    else if (value == "ErrorInvalidExtendedProperty")
		    {
			    return ResponseCode.ErrorInvalidExtendedProperty;
		    }
		    else if (value == "ErrorInvalidExtendedPropertyValue")
		    {
			    return ResponseCode.ErrorInvalidExtendedPropertyValue;
		    }
		    else if (value == "ErrorInvalidFolderId")
		    {
			    return ResponseCode.ErrorInvalidFolderId;
		    }
		    else if (value == "ErrorInvalidFolderTypeForOperation")
		    {
			    return ResponseCode.ErrorInvalidFolderTypeForOperation;
		    }
		    else if (value == "ErrorInvalidFractionalPagingParameters")
		    {
			    return ResponseCode.ErrorInvalidFractionalPagingParameters;
		    }
		    else if (value == "ErrorInvalidFreeBusyViewType")
		    {
			    return ResponseCode.ErrorInvalidFreeBusyViewType;
		    }
		    else if (value == "ErrorInvalidId")
		    {
			    // A family of ten literals sharing the stem "ErrorInvalidId" starts here. The bare
			    // "ErrorInvalidId" returns at the 118th test. "ErrorInvalidIdEmpty" is not equal
			    // to that literal, so it fails the 118th test and returns at the 119th. Each
			    // member of the family is reached only by its own complete text.
			    return ResponseCode.ErrorInvalidId;
		    }
		    else if (value == "ErrorInvalidIdEmpty")
		    {
			    return ResponseCode.ErrorInvalidIdEmpty;
		    }
		    else if (value == "ErrorInvalidIdMalformed")
		    {
			    return ResponseCode.ErrorInvalidIdMalformed;
		    }
		    else if (value == "ErrorInvalidIdMalformedEwsLegacyIdFormat")
		    {
			    // "ErrorInvalidIdMalformed" is matched one test earlier, at the 120th. The longer
			    // text with the EwsLegacyIdFormat suffix is not equal to it, fails that test and
			    // returns here at the 121st. Branches are not ordered so that longer texts come
			    // first, and they need not be, since only full equality counts.
			    return ResponseCode.ErrorInvalidIdMalformedEwsLegacyIdFormat;
		    }
		    else if (value == "ErrorInvalidIdMonikerTooLong")
		    {
			    return ResponseCode.ErrorInvalidIdMonikerTooLong;
		    }
		    else if (value == "ErrorInvalidIdNotAnItemAttachmentId")
		    {
			    return ResponseCode.ErrorInvalidIdNotAnItemAttachmentId;
		    }
		    else if (value == "ErrorInvalidIdReturnedByResolveNames")
		    {
			    return ResponseCode.ErrorInvalidIdReturnedByResolveNames;
		    }
		    else if (value == "ErrorInvalidIdStoreObjectIdTooLong")
		    {
			    return ResponseCode.ErrorInvalidIdStoreObjectIdTooLong;
		    }
		    else if (value == "ErrorInvalidIdTooManyAttachmentLevels")
		    {
			    return ResponseCode.ErrorInvalidIdTooManyAttachmentLevels;
		    }
		    else if (value == "ErrorInvalidIdXml")
		    {
			    return ResponseCode.ErrorInvalidIdXml;
		    }
		    else if (value == "ErrorInvalidIndexedPagingParameters")
		    {
			    return ResponseCode.ErrorInvalidIndexedPagingParameters;
		    }
		    else if (value == "ErrorInvalidInternetHeaderChildNodes")
		    {
			    return ResponseCode.ErrorInvalidInternetHeaderChildNodes;
		    }
		    else if (value == "ErrorInvalidItemForOperationAcceptItem")
		    {
			    // The nine ItemForOperation literals here do not make up the whole family:
			    // "ErrorInvalidItemForOperationArchiveItem" is tested far below, in the later,
			    // unsorted part of the chain. Because each branch is an independent equality test,
			    // that split changes only how many comparisons run before a match, not which
			    // member is returned.
			    return ResponseCode.ErrorInvalidItemForOperationAcceptItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationCancelItem")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationCancelItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationCreateItem")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationCreateItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationCreateItemAttachment")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationCreateItemAttachment;
		    }
		    else if (value == "ErrorInvalidItemForOperationDeclineItem")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationDeclineItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationExpandDL")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationExpandDL;
		    }
		    else if (value == "ErrorInvalidItemForOperationRemoveItem")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationRemoveItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationSendItem")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationSendItem;
		    }
		    else if (value == "ErrorInvalidItemForOperationTentative")
		    {
			    return ResponseCode.ErrorInvalidItemForOperationTentative;
		    }
		    else if (value == "ErrorInvalidManagedFolderProperty")
		    {
			    return ResponseCode.ErrorInvalidManagedFolderProperty;
		    }
		    else if (value == "ErrorInvalidManagedFolderQuota")
		    {
			    return ResponseCode.ErrorInvalidManagedFolderQuota;
		    }
		    else if (value == "ErrorInvalidManagedFolderSize")
		    {
			    return ResponseCode.ErrorInvalidManagedFolderSize;
		    }
		    else if (value == "ErrorInvalidMergedFreeBusyInterval")
		    {
			    return ResponseCode.ErrorInvalidMergedFreeBusyInterval;
		    }
		    else if (value == "ErrorInvalidNameForNameResolution")
		    {
			    return ResponseCode.ErrorInvalidNameForNameResolution;
		    }
		    else if (value == "ErrorInvalidNetworkServiceContext")
		    {
			    return ResponseCode.ErrorInvalidNetworkServiceContext;
		    }
		    else if (value == "ErrorInvalidOofParameter")
		    {
			    return ResponseCode.ErrorInvalidOofParameter;
		    }
		    else if (value == "ErrorInvalidOperation")
		    {
			    // "ErrorInvalidOperation" and "ErrorInvalidArgument", which is tested much later,
			    // are different literals returning different members. Inputs that differ in any
			    // character, including a plural s or an extra suffix, go to different branches or
			    // to the fallback. So each code text a caller expects to recognise needs a literal
			    // spelled exactly as the caller supplies it.
			    return ResponseCode.ErrorInvalidOperation;
		    }
		    else if (value == "ErrorInvalidPagingMaxRows")
		    {
			    return ResponseCode.ErrorInvalidPagingMaxRows;
		    }
		    else if (value == "ErrorInvalidParentFolder")
		    {
			    return ResponseCode.ErrorInvalidParentFolder;
		    }
		    else if (value == "ErrorInvalidPercentCompleteValue")
		    {
			    return ResponseCode.ErrorInvalidPercentCompleteValue;
		    }
		    else if (value == "ErrorInvalidPermissionSettings")
		    {
			    return ResponseCode.ErrorInvalidPermissionSettings;
		    }
		    else if (value == "ErrorInvalidPropertyAppend")
		    {
			    return ResponseCode.ErrorInvalidPropertyAppend;
		    }
		    else if (value == "ErrorInvalidPropertyDelete")
		    {
			    return ResponseCode.ErrorInvalidPropertyDelete;
		    }
		    else if (value == "ErrorInvalidPropertyForExists")
		    {
			    return ResponseCode.ErrorInvalidPropertyForExists;
		    }
		    else if (value == "ErrorInvalidPropertyForOperation")
		    {
			    return ResponseCode.ErrorInvalidPropertyForOperation;
		    }
		    else if (value == "ErrorInvalidPropertyRequest")
		    {
			    return ResponseCode.ErrorInvalidPropertyRequest;
		    }
		    else if (value == "ErrorInvalidPropertySet")
		    {
			    return ResponseCode.ErrorInvalidPropertySet;
		    }
		    else if (value == "ErrorInvalidPropertyUpdateSentMessage")
		    {
			    return ResponseCode.ErrorInvalidPropertyUpdateSentMessage;
		    }
		    else if (value == "ErrorInvalidProxySecurityContext")
		    {
			    return ResponseCode.ErrorInvalidProxySecurityContext;
		    }
		    else if (value == "ErrorInvalidPullSubscriptionId")
		    {
			    return ResponseCode.ErrorInvalidPullSubscriptionId;
		    }
		    else if (value == "ErrorInvalidPushSubscriptionUrl")
		    {
			    return ResponseCode.ErrorInvalidPushSubscriptionUrl;
		    }
		    else if (value == "ErrorInvalidRecipients")
		    {
			    // "ErrorInvalidRecipients" ends with s, while the four literals after it continue
			    // "Recipient" with "Subfilter". Neither form is a prefix of the other, and each
			    // input is matched only to its own full text. "ErrorInvalidRecipient" with no
			    // ending matches none of these five and returns the fallback.
			    return ResponseCode.ErrorInvalidRecipients;
		    }
		    else if (value == "ErrorInvalidRecipientSubfilter")
		    {
			    // "ErrorInvalidRecipientSubfilter" returns here at the 162nd test.
			    // "ErrorInvalidRecipientSubfilterOrder" is not equal to it, so it also fails the
			    // 163rd test, against the Comparison variant, and matches at the 164th. The three
			    // suffixed variants are kept apart from their shorter stem only by full-string
			    // equality.
			    return ResponseCode.ErrorInvalidRecipientSubfilter;
		    }
		    else if (value == "ErrorInvalidRecipientSubfilterComparison")
		    {
			    return ResponseCode.ErrorInvalidRecipientSubfilterComparison;
		    }
		    else if (value == "ErrorInvalidRecipientSubfilterOrder")
		    {
			    return ResponseCode.ErrorInvalidRecipientSubfilterOrder;
		    }
		    else if (value == "ErrorInvalidRecipientSubfilterTextFilter")
		    {
			    return ResponseCode.ErrorInvalidRecipientSubfilterTextFilter;
		    }
		    else if (value == "ErrorInvalidReferenceItem")
		    {
			    return ResponseCode.ErrorInvalidReferenceItem;
		    }
		    else if (value == "ErrorInvalidRequest")
		    {
			    return ResponseCode.ErrorInvalidRequest;
		    }
		    else if (value == "ErrorInvalidRestriction")
		    {
			    return ResponseCode.ErrorInvalidRestriction;
		    }
		    else if (value == "ErrorInvalidRoutingType")
		    {
			    return ResponseCode.ErrorInvalidRoutingType;
		    }
		    else if (value == "ErrorInvalidScheduledOofDuration")
		    {
			    return ResponseCode.ErrorInvalidScheduledOofDuration;
		    }
		    else if (value == "ErrorInvalidSecurityDescriptor")
		    {
			    return ResponseCode.ErrorInvalidSecurityDescriptor;
		    }
		    else if (value == "ErrorInvalidSendItemSaveSettings")
		    {
			    return ResponseCode.ErrorInvalidSendItemSaveSettings;
		    }
		    else if (value == "ErrorInvalidSerializedAccessToken")
		    {
			    return ResponseCode.ErrorInvalidSerializedAccessToken;
		    }
		    else if (value == "ErrorInvalidServerVersion")
		    {
			    // "ErrorInvalidServerVersion" and "ErrorWrongServerVersion" both mention the
			    // server version, but each returns its own member. A "ErrorWrongServerVersion"
			    // input fails this 174th test and is matched only at the 392nd, in the later part
			    // of the chain.
			    return ResponseCode.ErrorInvalidServerVersion;
		    }
		    else if (value == "ErrorInvalidSid")
		    {
			    return ResponseCode.ErrorInvalidSid;
		    }
		    else if (value == "ErrorInvalidSmtpAddress")
		    {
			    return ResponseCode.ErrorInvalidSmtpAddress;
		    }
		    else if (value == "ErrorInvalidSubfilterType")
		    {
			    // "ErrorInvalidSubfilterType" is the stem of the two literals that follow. The
			    // bare text returns here. "ErrorInvalidSubfilterTypeNotAttendeeType" fails this
			    // test and returns at the next one, and the NotRecipientType variant fails two
			    // tests before it returns.
			    return ResponseCode.ErrorInvalidSubfilterType;
		    }
		    else if (value == "ErrorInvalidSubfilterTypeNotAttendeeType")
		    {
			    return ResponseCode.ErrorInvalidSubfilterTypeNotAttendeeType;
		    }
		    else if (value == "ErrorInvalidSubfilterTypeNotRecipientType")
		    {
			    return ResponseCode.ErrorInvalidSubfilterTypeNotRecipientType;
		    }
		    else if (value == "ErrorInvalidSubscription")
		    {
			    // "ErrorInvalidSubscription" returns here, and "ErrorInvalidSubscriptionRequest"
			    // fails this test and returns at the next one. The later literal
			    // "ErrorInvalidPullSubscriptionId", tested above, contains "Subscription" in its
			    // middle and likewise matches only its own full text.
			    return ResponseCode.ErrorInvalidSubscription;
		    }
		    else if (value == "ErrorInvalidSubscriptionRequest")
		    {
			    return ResponseCode.ErrorInvalidSubscriptionRequest;
		    }
		    else if (value == "ErrorInvalidSyncStateData")
		    {
			    return ResponseCode.ErrorInvalidSyncStateData;
		    }
		    else if (value == "ErrorInvalidTimeInterval")
		    {
			    return ResponseCode.ErrorInvalidTimeInterval;
		    }
		    else if (value == "ErrorInvalidUserInfo")
		    {
			    return ResponseCode.ErrorInvalidUserInfo;
		    }
		    else if (value == "ErrorInvalidUserOofSettings")
		    {
			    return ResponseCode.ErrorInvalidUserOofSettings;
		    }
		    else if (value == "ErrorInvalidUserPrincipalName")
		    {
			    return ResponseCode.ErrorInvalidUserPrincipalName;
		    }
		    else if (value == "ErrorInvalidUserSid")
		    {
			    // "ErrorInvalidUserSid" returns here at the 187th test.
			    // "ErrorInvalidUserSidMissingUPN" fails it and returns at the 188th. The suffix
			    // must be written UPN in capitals: an input ending in "Upn" equals neither literal
			    // and returns the fallback.
			    return ResponseCode.ErrorInvalidUserSid;
		    }
		    else if (value == "ErrorInvalidUserSidMissingUPN")
		    {
			    return ResponseCode.ErrorInvalidUserSidMissingUPN;
		    }
		    else if (value == "ErrorInvalidValueForProperty")
		    {
			    return ResponseCode.ErrorInvalidValueForProperty;
		    }
		    else if (value == "ErrorInvalidWatermark")
		    {
			    return ResponseCode.ErrorInvalidWatermark;
		    }
		    else if (value == "ErrorIrresolvableConflict")
		    {
			    return ResponseCode.ErrorIrresolvableConflict;
		    }
		    else if (value == "ErrorItemCorrupt")
		    {
			    return ResponseCode.ErrorItemCorrupt;
		    }
		    else if (value == "ErrorItemNotFound")
		    {
			    return ResponseCode.ErrorItemNotFound;
		    }
		    else if (value == "ErrorItemPropertyRequestFailed")
		    {
			    return ResponseCode.ErrorItemPropertyRequestFailed;
		    }
		    else if (value == "ErrorItemSave")
		    {
			    // "ErrorItemSave" returns at the 195th test, and "ErrorItemSavePropertyError"
			    // fails it and returns at the 196th. These two mirror the FolderSave pair above
			    // but are separate literals with separate members, so a folder code never maps to
			    // an item member or the other way round.
			    return ResponseCode.ErrorItemSave;
		    }
		    else if (value == "ErrorItemSavePropertyError")
		    {
			    return ResponseCode.ErrorItemSavePropertyError;
		    }
		    else if (value == "ErrorLegacyMailboxFreeBusyViewTypeNotMerged")
		    {
			    return ResponseCode.ErrorLegacyMailboxFreeBusyViewTypeNotMerged;
		    }
		    else if (value == "ErrorLocalServerObjectNotFound")
		    {
			    return ResponseCode.ErrorLocalServerObjectNotFound;
		    }
		    else if (value == "ErrorLogonAsNetworkServiceFailed")
		    {
			    return ResponseCode.ErrorLogonAsNetworkServiceFailed;
		    }
		    else if (value == "ErrorMailboxConfiguration")
		    {
			    return ResponseCode.ErrorMailboxConfiguration;
		    }
		    else if (value == "ErrorMailboxDataArrayEmpty")
		    {
			    return ResponseCode.ErrorMailboxDataArrayEmpty;
		    }
		    else if (value == "ErrorMailboxDataArrayTooBig")
		    {
			    return ResponseCode.ErrorMailboxDataArrayTooBig;
		    }
		    else if (value == "ErrorMailboxLogonFailed")
		    {
			    return ResponseCode.ErrorMailboxLogonFailed;
		    }
		    else if (value == "ErrorMailboxMoveInProgress")
		    {
			    return ResponseCode.ErrorMailboxMoveInProgress;
		    }
		    else if (value == "ErrorMailboxStoreUnavailable")
		    {
			    return ResponseCode.ErrorMailboxStoreUnavailable;
		    }
		    else if (value == "ErrorMailRecipientNotFound")
		    {
			    return ResponseCode.ErrorMailRecipientNotFound;
		    }
		    else if (value == "ErrorManagedFolderAlreadyExists")
		    {
			    return ResponseCode.ErrorManagedFolderAlreadyExists;
		    }
		    else if (value == "ErrorManagedFolderNotFound")
		    {
			    return ResponseCode.ErrorManagedFolderNotFound;
		    }
		    else if (value == "ErrorManagedFoldersRootFailure")
		    {
			    return ResponseCode.ErrorManagedFoldersRootFailure;
		    }
		    else if (value == "ErrorMeetingSuggestionGenerationFailed")
		    {
			    return ResponseCode.ErrorMeetingSuggestionGenerationFailed;
		    }
		    else if (value == "ErrorMessageDispositionRequired")
		    {
			    return ResponseCode.ErrorMessageDispositionRequired;
		    }
		    else if (value == "ErrorMessageSizeExceeded")
		    {
			    return ResponseCode.ErrorMessageSizeExceeded;
		    }
		    else if (value == "ErrorMimeContentConversionFailed")
		    {
			    return ResponseCode.ErrorMimeContentConversionFailed;
		    }
		    else if (value == "ErrorMimeContentInvalid")
		    {
			    // "ErrorMimeContentInvalid" returns here. "ErrorMimeContentInvalidBase64String"
			    // fails this test and returns at the next one. The same prefix-free rule as
			    // elsewhere decides between the pair: only equality of the whole text counts.
			    return ResponseCode.ErrorMimeContentInvalid;
		    }
		    else if (value == "ErrorMimeContentInvalidBase64String")
		    {
			    return ResponseCode.ErrorMimeContentInvalidBase64String;
		    }
		    else if (value == "ErrorMissingArgument")
		    {
			    return ResponseCode.ErrorMissingArgument;
		    }
		    else if (value == "ErrorMissingEmailAddress")
		    {
			    // The words "EmailAddress" appear in several literals, including this one, the
			    // ForManagedFolder variant after it, the MissingInformation one two branches later
			    // and "ErrorInvalidContactEmailAddress" much further down. None of them is found
			    // by searching for the word; each input must equal one literal in full to get its
			    // member.
			    return ResponseCode.ErrorMissingEmailAddress;
		    }
		    else if (value == "ErrorMissingEmailAddressForManagedFolder")
		    {
			    return ResponseCode.ErrorMissingEmailAddressForManagedFolder;
		    }
		    else if (value == "ErrorMissingInformationEmailAddress")
		    {
			    return ResponseCode.ErrorMissingInformationEmailAddress;
		    }
		    else if (value == "ErrorMissingInformationReferenceItemId")
		    {
			    return ResponseCode.ErrorMissingInformationReferenceItemId;
		    }
		    else if (value == "ErrorMissingItemForCreateItemAttachment")
		    {
			    return ResponseCode.ErrorMissingItemForCreateItemAttachment;
		    }
		    else if (value == "ErrorMissingManagedFolderId")
		    {
			    return ResponseCode.ErrorMissingManagedFolderId;
		    }
		    else if (value == "ErrorMissingRecipients")
		    {
			    return ResponseCode.ErrorMissingRecipients;
		    }
		    else if (value == "ErrorMissingUserIdInformation")
		    {
			    return ResponseCode.ErrorMissingUserIdInformation;
		    }
		    else if (value == "ErrorMoreThanOneAccessModeSpecified")
		    {
			    return ResponseCode.ErrorMoreThanOneAccessModeSpecified;
		    }
		    else if (value == "ErrorMoveCopyFailed")
		    {
			    return ResponseCode.ErrorMoveCopyFailed;
		    }
		    else if (value == "ErrorMoveDistinguishedFolder")
		    {
			    return ResponseCode.ErrorMoveDistinguishedFolder;
		    }
		    else if (value == "ErrorNameResolutionMultipleResults")
		    {
			    return ResponseCode.ErrorNameResolutionMultipleResults;
		    }
		    else if (value == "ErrorNameResolutionNoMailbox")
		    {
			    return ResponseCode.ErrorNameResolutionNoMailbox;
		    }
		    else if (value == "ErrorNameResolutionNoResults")
		    {
			    return ResponseCode.ErrorNameResolutionNoResults;
		    }
		    else if (value == "ErrorNoCalendar")
		    {
			    return ResponseCode.ErrorNoCalendar;
		    }
		    else if (value == "ErrorNoDestinationCASDueToKerberosRequirements")
		    {
			    // The CAS literals are written with upper-case CAS, and the SSL one also with
			    // upper-case SSL. "ErrorNoDestinationCASDueToSSLRequirements" returns at the 233rd
			    // test. A text such as "ErrorNoDestinationCasDueToSslRequirements" fails all 439
			    // tests and returns the fallback member.
			    return ResponseCode.ErrorNoDestinationCASDueToKerberosRequirements;
		    }
		    else if (value == "ErrorNoDestinationCASDueToSSLRequirements")
		    {
			    return ResponseCode.ErrorNoDestinationCASDueToSSLRequirements;
		    }
		    else if (value == "ErrorNoDestinationCASDueToVersionMismatch")
		    {
			    return ResponseCode.ErrorNoDestinationCASDueToVersionMismatch;
		    }
		    else if (value == "ErrorNoFolderClassOverride")
		    {
			    return ResponseCode.ErrorNoFolderClassOverride;
		    }
		    else if (value == "ErrorNoFreeBusyAccess")
		    {
			    return ResponseCode.ErrorNoFreeBusyAccess;
		    }
		    else if (value == "ErrorNonExistentMailbox")
		    {
			    return ResponseCode.ErrorNonExistentMailbox;
		    }
		    else if (value == "ErrorNonPrimarySmtpAddress")
		    {
			    return ResponseCode.ErrorNonPrimarySmtpAddress;
		    }
		    else if (value == "ErrorNoPropertyTagForCustomProperties")
		    {
			    return ResponseCode.ErrorNoPropertyTagForCustomProperties;
		    }
		    else if (value == "ErrorNoPublicFolderReplicaAvailable")
		    {
			    return ResponseCode.ErrorNoPublicFolderReplicaAvailable;
		    }
		    else if (value == "ErrorNoRespondingCASInDestinationSite")
		    {
			    return ResponseCode.ErrorNoRespondingCASInDestinationSite;
		    }
		    else if (value == "ErrorNotDelegate")
		    {
			    return ResponseCode.ErrorNotDelegate;
		    }
		    else if (value == "ErrorNotEnoughMemory")
		    {
			    return ResponseCode.ErrorNotEnoughMemory;
		    }
		    else if (value == "ErrorObjectTypeChanged")
		    {
			    return ResponseCode.ErrorObjectTypeChanged;
		    }
		    else if (value == "ErrorOccurrenceCrossingBoundary")
		    {
			    return ResponseCode.ErrorOccurrenceCrossingBoundary;
		    }
		    else if (value == "ErrorOccurrenceTimeSpanTooBig")
		    {
			    return ResponseCode.ErrorOccurrenceTimeSpanTooBig;
		    }
		    else if (value == "ErrorOperationNotAllowedWithPublicFolderRoot")
		    {
			    return ResponseCode.ErrorOperationNotAllowedWithPublicFolderRoot;
		    }
		    else if (value == "ErrorParentFolderIdRequired")
		    {
			    return ResponseCode.ErrorParentFolderIdRequired;
		    }
		    else if (value == "ErrorParentFolderNotFound")
		    {
			    return ResponseCode.ErrorParentFolderNotFound;
		    }
		    else if (value == "ErrorPasswordChangeRequired")
		    {
			    return ResponseCode.ErrorPasswordChangeRequired;
		    }
		    else if (value == "ErrorPasswordExpired")
		    {
			    return ResponseCode.ErrorPasswordExpired;
		    }
		    else if (value == "ErrorPropertyUpdate")
		    {
			    return ResponseCode.ErrorPropertyUpdate;
		    }
		    else if (value == "ErrorPropertyValidationFailure")
		    {
			    return ResponseCode.ErrorPropertyValidationFailure;
		    }
		    else if (value == "ErrorProxiedSubscriptionCallFailure")
		    {
			    return ResponseCode.ErrorProxiedSubscriptionCallFailure;
		    }
		    else if (value == "ErrorProxyCallFailed")
		    {
			    return ResponseCode.ErrorProxyCallFailed;
		    }
		    else if (value == "ErrorProxyGroupSidLimitExceeded")
		    {
			    return ResponseCode.ErrorProxyGroupSidLimitExceeded;
		    }
		    else if (value == "ErrorProxyRequestNotAllowed")
		    {
			    return ResponseCode.ErrorProxyRequestNotAllowed;
		    }
		    else if (value == "ErrorProxyRequestProcessingFailed")
		    {
			    return ResponseCode.ErrorProxyRequestProcessingFailed;
		    }
		    else if (value == "ErrorProxyTokenExpired")
		    {
			    return ResponseCode.ErrorProxyTokenExpired;
		    }
		    else if (value == "ErrorPublicFolderRequestProcessingFailed")
		    {
			    return ResponseCode.ErrorPublicFolderRequestProcessingFailed;
		    }
		    else if (value == "ErrorPublicFolderServerNotFound")
		    {
			    return ResponseCode.ErrorPublicFolderServerNotFound;
		    }
		    else if (value == "ErrorQueryFilterTooLong")
		    {
			    return ResponseCode.ErrorQueryFilterTooLong;
		    }
		    else if (value == "ErrorQuotaExceeded")
		    {
			    return ResponseCode.ErrorQuotaExceeded;
		    }
		    else if (value == "ErrorReadEventsFailed")
		    {
			    return ResponseCode.ErrorReadEventsFailed;
		    }
		    else if (value == "ErrorReadReceiptNotPending")
		    {
			    return ResponseCode.ErrorReadReceiptNotPending;
		    }
		    else if (value == "ErrorRecurrenceEndDateTooBig")
		    {
			    return ResponseCode.ErrorRecurrenceEndDateTooBig;
		    }
		    else if (value == "ErrorRecurrenceHasNoOccurrence")
		    {
			    return ResponseCode.ErrorRecurrenceHasNoOccurrence;
		    }
		    else if (value == "ErrorRemoveDelegatesFailed")
		    {
			    return ResponseCode.ErrorRemoveDelegatesFailed;
		    }
		    else if (value == "ErrorRequestAborted")
		    {
			    return ResponseCode.ErrorRequestAborted;
		    }
		    else if (value == "ErrorRequestStreamTooBig")
		    {
			    return ResponseCode.ErrorRequestStreamTooBig;
		    }
		    else if (value == "ErrorRequiredPropertyMissing")
		    {
			    return ResponseCode.ErrorRequiredPropertyMissing;
		    }
		    else if (value == "ErrorResolveNamesInvalidFolderType")
		    {
			    return ResponseCode.ErrorResolveNamesInvalidFolderType;
		    }
		    else if (value == "ErrorResolveNamesOnlyOneContactsFolderAllowed")
		    {
			    return ResponseCode.ErrorResolveNamesOnlyOneContactsFolderAllowed;
		    }
		    else if (value == "ErrorResponseSchemaValidation")
		    {
			    // "ErrorResponseSchemaValidation" returns here at the 274th test.
			    // "ErrorSchemaValidation" is a suffix of that literal, not equal to it, so it
			    // fails this test and returns at the 279th. Suffixes, like prefixes, play no part
			    // in the match.
			    return ResponseCode.ErrorResponseSchemaValidation;
		    }
		    else if (value == "ErrorRestrictionTooComplex")
		    {
			    return ResponseCode.ErrorRestrictionTooComplex;
		    }
		    else if (value == "ErrorRestrictionTooLong")
		    {
			    return ResponseCode.ErrorRestrictionTooLong;
		    }
		    else if (value == "ErrorResultSetTooBig")
		    {
			    return ResponseCode.ErrorResultSetTooBig;
		    }
		    else if (value == "ErrorSavedItemFolderNotFound")
		    {
			    return ResponseCode.ErrorSavedItemFolderNotFound;
		    }
		    else if (value == "ErrorSchemaValidation")
		    {
			    return ResponseCode.ErrorSchemaValidation;
		    }
		    else if (value == "ErrorSearchFolderNotInitialized")
		    {
			    return ResponseCode.ErrorSearchFolderNotInitialized;
		    }
		    else if (value == "ErrorSendAsDenied")
		    {
			    return ResponseCode.ErrorSendAsDenied;
		    }
		    else if (value == "ErrorSendMeetingCancellationsRequired")
		    {
			    return ResponseCode.ErrorSendMeetingCancellationsRequired;
		    }
		    else if (value == "ErrorSendMeetingInvitationsOrCancellationsRequired")
		    {
			    // Three similar meeting literals sit side by side: Cancellations,
			    // InvitationsOrCancellations and Invitations, each followed by "Required". Each
			    // input returns only the member named by its full text, so
			    // "ErrorSendMeetingInvitationsRequired" is compared against the other two first
			    // and matches at the third branch of the group.
			    return ResponseCode.ErrorSendMeetingInvitationsOrCancellationsRequired;
		    }
		    else if (value == "ErrorSendMeetingInvitationsRequired")
		    {
			    return ResponseCode.ErrorSendMeetingInvitationsRequired;
		    }
		    else if (value == "ErrorSentMeetingRequestUpdate")
		    {
			    return ResponseCode.ErrorSentMeetingRequestUpdate;
		    }
		    else if (value == "ErrorSentTaskRequestUpdate")
		    {
			    return ResponseCode.ErrorSentTaskRequestUpdate;
		    }
		    else if (value == "ErrorServerBusy")
		    {
			    return ResponseCode.ErrorServerBusy;
		    }
		    else if (value == "ErrorServiceDiscoveryFailed")
		    {
			    return ResponseCode.ErrorServiceDiscoveryFailed;
		    }
		    else if (value == "ErrorStaleObject")
		    {
			    return ResponseCode.ErrorStaleObject;
		    }
		    else if (value == "ErrorSubscriptionAccessDenied")
		    {
			    return ResponseCode.ErrorSubscriptionAccessDenied;
		    }
		    else if (value == "ErrorSubscriptionDelegateAccessNotSupported")
		    {
			    return ResponseCode.ErrorSubscriptionDelegateAccessNotSupported;
		    }
		    else if (value == "ErrorSubscriptionNotFound")
		    {
			    return ResponseCode.ErrorSubscriptionNotFound;
		    }
		    else if (value == "ErrorSyncFolderNotFound")
		    {
			    return ResponseCode.ErrorSyncFolderNotFound;
		    }
		    else if (value == "ErrorTimeIntervalTooBig")
		    {
			    return ResponseCode.ErrorTimeIntervalTooBig;
		    }
		    else if (value == "ErrorTimeoutExpired")
		    {
			    return ResponseCode.ErrorTimeoutExpired;
		    }
		    else if (value == "ErrorToFolderNotFound")
		    {
			    return ResponseCode.ErrorToFolderNotFound;
		    }
		    else if (value == "ErrorTokenSerializationDenied")
		    {
			    return ResponseCode.ErrorTokenSerializationDenied;
		    }
		    else if (value == "ErrorUnableToGetUserOofSettings")
		    {
			    return ResponseCode.ErrorUnableToGetUserOofSettings;
		    }
		    else if (value == "ErrorUnsupportedCulture")
		    {
			    return ResponseCode.ErrorUnsupportedCulture;
		    }
		    else if (value == "ErrorUnsupportedMapiPropertyType")
		    {
			    return ResponseCode.ErrorUnsupportedMapiPropertyType;
		    }
		    else if (value == "ErrorUnsupportedMimeConversion")
		    {
			    return ResponseCode.ErrorUnsupportedMimeConversion;
		    }
		    else if (value == "ErrorUnsupportedPathForQuery")
		    {
			    return ResponseCode.ErrorUnsupportedPathForQuery;
		    }
		    else if (value == "ErrorUnsupportedPathForSortGroup")
		    {
			    return ResponseCode.ErrorUnsupportedPathForSortGroup;
		    }
		    else if (value == "ErrorUnsupportedPropertyDefinition")
		    {
			    return ResponseCode.ErrorUnsupportedPropertyDefinition;
		    }
		    else if (value == "ErrorUnsupportedQueryFilter")
		    {
			    return ResponseCode.ErrorUnsupportedQueryFilter;
		    }
		    else if (value == "ErrorUnsupportedRecurrence")
		    {
			    return ResponseCode.ErrorUnsupportedRecurrence;
		    }
		    else if (value == "ErrorUnsupportedSubFilter")
		    {
			    return ResponseCode.ErrorUnsupportedSubFilter;
		    }
		    else if (value == "ErrorUnsupportedTypeForConversion")
		    {
			    return ResponseCode.ErrorUnsupportedTypeForConversion;
		    }
		    else if (value == "ErrorUpdateDelegatesFailed")
		    {
			    return ResponseCode.ErrorUpdateDelegatesFailed;
		    }
		    else if (value == "ErrorUpdatePropertyMismatch")
		    {
			    return ResponseCode.ErrorUpdatePropertyMismatch;
		    }
		    else if (value == "ErrorVirusDetected")
		    {
			    return ResponseCode.ErrorVirusDetected;
		    }
		    else if (value == "ErrorVirusMessageDeleted")
		    {
			    return ResponseCode.ErrorVirusMessageDeleted;
		    }
		    else if (value == "ErrorVoiceMailNotImplemented")
		    {
			    return ResponseCode.ErrorVoiceMailNotImplemented;
		    }
		    else if (value == "ErrorWebRequestInInvalidState")
		    {
			    return ResponseCode.ErrorWebRequestInInvalidState;
		    }
		    else if (value == "ErrorWin32InteropError")
		    {
			    return ResponseCode.ErrorWin32InteropError;
		    }
		    else if (value == "ErrorWorkingHoursSaveFailed")
		    {
			    return ResponseCode.ErrorWorkingHoursSaveFailed;
		    }
		    else if (value == "ErrorWorkingHoursXmlMalformed")
		    {
			    return ResponseCode.ErrorWorkingHoursXmlMalformed;
		    }
		    else if (value == "ErrorArchiveFolderPathCreation")
		    {
				// From this branch on, the literals no longer follow the largely alphabetical
				// order above. Archive, Calendar and other names start again near the beginning of
				// the alphabet, so looking up a name means scanning both parts. A new branch can
				// go anywhere before the final return, since its position changes only the
				// comparison count. Any text in this part costs at least 318 comparisons.
				return ResponseCode.ErrorArchiveFolderPathCreation;
		    }
		    else if (value == "ErrorArchiveMailboxNotEnabled")
		    {
				return ResponseCode.ErrorArchiveMailboxNotEnabled;
		    }
		    else if (value == "ErrorArchiveMailboxServiceDiscoveryFailed")
		    {
				return ResponseCode.ErrorArchiveMailboxServiceDiscoveryFailed;
		    }
		    else if (value == "ErrorCalendarIsCancelledForAccept")
		    {
				// The IsCancelledFor literals look like the IsDelegatedFor and IsOrganizerFor ones
				// near the start of the chain. "ErrorCalendarIsCancelledForAccept" fails all 320
				// earlier tests, including those similar texts, and returns here at the 321st,
				// because only full equality counts.
				return ResponseCode.ErrorCalendarIsCancelledForAccept;
		    }
		    else if (value == "ErrorCalendarIsCancelledForDecline")
		    {
				return ResponseCode.ErrorCalendarIsCancelledForDecline;
		    }
		    else if (value == "ErrorCalendarIsCancelledForRemove")
		    {
				return ResponseCode.ErrorCalendarIsCancelledForRemove;
		    }
		    else if (value == "ErrorCalendarIsCancelledForTentative")
		    {
				return ResponseCode.ErrorCalendarIsCancelledForTentative;
		    }
		    else if (value == "ErrorCallerIsInvalidADAccount")
		    {
				return ResponseCode.ErrorCallerIsInvalidADAccount;
		    }
		    else if (value == "ErrorCannotArchiveCalendarContactTaskFolderException")
		    {
				// The word "Exception" is part of this literal. Input text without that ending
				// does not equal it and, as no other literal matches either, returns the fallback
				// member. The literal and the enum member name must stay identical to the text
				// being parsed for this branch to be reached.
				return ResponseCode.ErrorCannotArchiveCalendarContactTaskFolderException;
		    }
		    else if (value == "ErrorCannotArchiveItemsInPublicFolders")
		    {
				return ResponseCode.ErrorCannotArchiveItemsInPublicFolders;
		    }
		    else if (value == "ErrorCannotArchiveItemsInArchiveMailbox")
		    {
				return ResponseCode.ErrorCannotArchiveItemsInArchiveMailbox;
		    }
		    else if (value == "ErrorCannotDisableMandatoryExtension")
		    {
				return ResponseCode.ErrorCannotDisableMandatoryExtension;
		    }
		    else if (value == "ErrorCannotGetSourceFolderPath")
		    {
				return ResponseCode.ErrorCannotGetSourceFolderPath;
		    }
		    else if (value == "ErrorCannotGetExternalEcpUrl")
		    {
				return ResponseCode.ErrorCannotGetExternalEcpUrl;
		    }
		    else if (value == "ErrorCannotEmptyFolder")
		    {
				return ResponseCode.ErrorCannotEmptyFolder;
		    }
		    else if (value == "ErrorCannotSpecifySearchFolderAsSourceFolder")
		    {
				return ResponseCode.ErrorCannotSpecifySearchFolderAsSourceFolder;
		    }
		    else if (value == "ErrorClientDisconnected")
		    {
				return ResponseCode.ErrorClientDisconnected;
		    }
		    else if (value == "ErrorClientIntentInvalidStateDefinition")
		    {
				return ResponseCode.ErrorClientIntentInvalidStateDefinition;
		    }
		    else if (value == "ErrorClientIntentNotFound")
		    {
				return ResponseCode.ErrorClientIntentNotFound;
		    }
		    else if (value == "ErrorContainsFilterWrongType")
		    {
				return ResponseCode.ErrorContainsFilterWrongType;
		    }
		    else if (value == "ErrorContentIndexingNotEnabled")
		    {
				return ResponseCode.ErrorContentIndexingNotEnabled;
		    }
		    else if (value == "ErrorCrossSiteRequest")
		    {
				return ResponseCode.ErrorCrossSiteRequest;
		    }
		    else if (value == "ErrorDeleteUnifiedMessagingPromptFailed")
		    {
				return ResponseCode.ErrorDeleteUnifiedMessagingPromptFailed;
		    }
		    else if (value == "ErrorDistributionListMemberNotExist")
		    {
				return ResponseCode.ErrorDistributionListMemberNotExist;
		    }
		    else if (value == "ErrorExceededConnectionCount")
		    {
				// The three Exceeded literals, for connection count, subscription count and find
				// count limit, each return a separate member. "ErrorExceededFindCountLimit" is
				// compared against the two before it and matches at the third, and nothing here
				// maps a partly matching Exceeded text to any of them.
				return ResponseCode.ErrorExceededConnectionCount;
		    }
		    else if (value == "ErrorExceededSubscriptionCount")
		    {
				return ResponseCode.ErrorExceededSubscriptionCount;
		    }
		    else if (value == "ErrorExceededFindCountLimit")
		    {
				return ResponseCode.ErrorExceededFindCountLimit;
		    }
		    else if (value == "ErrorExtensionNotFound")
		    {
				return ResponseCode.ErrorExtensionNotFound;
		    }
		    else if (value == "ErrorImContactLimitReached")
		    {
				return ResponseCode.ErrorImContactLimitReached;
		    }
		    else if (value == "ErrorImGroupDisplayNameAlreadyExists")
		    {
				return ResponseCode.ErrorImGroupDisplayNameAlreadyExists;
		    }
		    else if (value == "ErrorImGroupLimitReached")
		    {
				return ResponseCode.ErrorImGroupLimitReached;
		    }
		    else if (value == "ErrorInvalidArgument")
		    {
				// "ErrorInvalidArgument" is tested well after "ErrorMissingArgument" and
				// "ErrorInvalidOperation" in the first part of the chain. Its position does not
				// affect the result for any other input, because the literals are compared for
				// equality only and a string can be equal to at most one distinct literal.
				return ResponseCode.ErrorInvalidArgument;
		    }
		    else if (value == "ErrorInvalidContactEmailAddress")
		    {
				return ResponseCode.ErrorInvalidContactEmailAddress;
		    }
		    else if (value == "ErrorInvalidContactEmailIndex")
		    {
				return ResponseCode.ErrorInvalidContactEmailIndex;
		    }
		    else if (value == "ErrorInvalidImContactId")
		    {
				return ResponseCode.ErrorInvalidImContactId;
		    }
		    else if (value == "ErrorInvalidImDistributionGroupSmtpAddress")
		    {
				return ResponseCode.ErrorInvalidImDistributionGroupSmtpAddress;
		    }
		    else if (value == "ErrorInvalidImGroupId")
		    {
				return ResponseCode.ErrorInvalidImGroupId;
		    }
		    else if (value == "ErrorInvalidItemForOperationArchiveItem")
		    {
				return ResponseCode.ErrorInvalidItemForOperationArchiveItem;
		    }
		    else if (value == "ErrorInvalidLogonType")
		    {
				return ResponseCode.ErrorInvalidLogonType;
		    }
		    else if (value == "ErrorInvalidMailbox")
		    {
				return ResponseCode.ErrorInvalidMailbox;
		    }
		    else if (value == "ErrorInvalidPhoneCallId")
		    {
				return ResponseCode.ErrorInvalidPhoneCallId;
		    }
		    else if (value == "ErrorInvalidPhoneNumber")
		    {
				return ResponseCode.ErrorInvalidPhoneNumber;
		    }
		    else if (value == "ErrorInvalidRetentionTagTypeMismatch")
		    {
				// Four RetentionTag literals are grouped here: TypeMismatch, Invisible,
				// Inheritance and IdGuid. A fifth, "ErrorInvalidRetentionTagNone", is the very
				// last test in the chain. So a None input is compared against every other literal,
				// 438 of them, before it returns its member.
				return ResponseCode.ErrorInvalidRetentionTagTypeMismatch;
		    }
		    else if (value == "ErrorInvalidRetentionTagInvisible")
		    {
				return ResponseCode.ErrorInvalidRetentionTagInvisible;
		    }
		    else if (value == "ErrorInvalidRetentionTagInheritance")
		    {
				return ResponseCode.ErrorInvalidRetentionTagInheritance;
		    }
		    else if (value == "ErrorInvalidRetentionTagIdGuid")
		    {
				return ResponseCode.ErrorInvalidRetentionTagIdGuid;
		    }
		    else if (value == "ErrorInvalidSIPUri")
		    {
				// The SIP part of "ErrorInvalidSIPUri" is upper-case while "Uri" is mixed case.
				// This branch returns at the 364th test only for that exact casing.
				// "ErrorInvalidSipUri" or "ErrorInvalidSIPURI" equals none of the literals and
				// ends at the fallback.
				return ResponseCode.ErrorInvalidSIPUri;
		    }
		    else if (value == "ErrorIPGatewayNotFound")
		    {
				return ResponseCode.ErrorIPGatewayNotFound;
		    }
		    else if (value == "ErrorMailboxHoldNotFound")
		    {
				return ResponseCode.ErrorMailboxHoldNotFound;
		    }
		    else if (value == "ErrorMailTipsDisabled")
		    {
				return ResponseCode.ErrorMailTipsDisabled;
		    }
		    else if (value == "ErrorMultiLegacyMailboxAccess")
		    {
				return ResponseCode.ErrorMultiLegacyMailboxAccess;
		    }
		    else if (value == "ErrorNoPublicFolderServerAvailable")
		    {
				return ResponseCode.ErrorNoPublicFolderServerAvailable;
		    }
		    else if (value == "ErrorPhoneNumberNotDialable")
		    {
				return ResponseCode.ErrorPhoneNumberNotDialable;
		    }
		    else if (value == "ErrorPromptPublishingOperationFailed")
		    {
				return ResponseCode.ErrorPromptPublishingOperationFailed;
		    }
		    else if (value == "ErrorPublicFolderMailboxDiscoveryFailed")
		    {
				return ResponseCode.ErrorPublicFolderMailboxDiscoveryFailed;
		    }
		    else if (value == "ErrorPublicFolderOperationFailed")
		    {
				return ResponseCode.ErrorPublicFolderOperationFailed;
		    }
		    else if (value == "ErrorPublicFolderSyncException")
		    {
				return ResponseCode.ErrorPublicFolderSyncException;
		    }
		    else if (value == "ErrorSubmissionQuotaExceeded")
		    {
				return ResponseCode.ErrorSubmissionQuotaExceeded;
		    }
		    else if (value == "ErrorSubscriptionUnsubscribed")
		    {
				return ResponseCode.ErrorSubscriptionUnsubscribed;
		    }
		    else if (value == "ErrorTeamMailboxNotFound")
		    {
				// Seven TeamMailbox literals follow, including one whose own text ends in
				// "ErrorUnknown". That branch returns only for its exact text. A TeamMailbox text
				// not in this list is not mapped to the ErrorUnknown member; like any other
				// unmatched input it falls through to the final fallback return.
				return ResponseCode.ErrorTeamMailboxNotFound;
		    }
		    else if (value == "ErrorTeamMailboxNotLinkedToSharePoint")
		    {
				return ResponseCode.ErrorTeamMailboxNotLinkedToSharePoint;
		    }
		    else if (value == "ErrorTeamMailboxUrlValidationFailed")
		    {
				return ResponseCode.ErrorTeamMailboxUrlValidationFailed;
		    }
		    else if (value == "ErrorTeamMailboxNotAuthorizedOwner")
		    {
				return ResponseCode.ErrorTeamMailboxNotAuthorizedOwner;
		    }
		    else if (value == "ErrorTeamMailboxActiveToPendingDelete")
		    {
				return ResponseCode.ErrorTeamMailboxActiveToPendingDelete;
		    }
		    else if (value == "ErrorTeamMailboxFailedSendingNotifications")
		    {
				return ResponseCode.ErrorTeamMailboxFailedSendingNotifications;
		    }
		    else if (value == "ErrorTeamMailboxErrorUnknown")
		    {
				return ResponseCode.ErrorTeamMailboxErrorUnknown;
		    }
		    else if (value == "ErrorUnifiedMessagingDialPlanNotFound")
		    {
				// The UnifiedMessaging literals here are only part of the related codes:
				// "ErrorDeleteUnifiedMessagingPromptFailed" and
				// "ErrorUserNotUnifiedMessagingEnabled" sit elsewhere, and
				// "ErrorUMServerUnavailable" uses the short form UM. Each input returns only the
				// member named by its own full text, wherever in the chain that literal sits.
				return ResponseCode.ErrorUnifiedMessagingDialPlanNotFound;
		    }
		    else if (value == "ErrorUnifiedMessagingReportDataNotFound")
		    {
				return ResponseCode.ErrorUnifiedMessagingReportDataNotFound;
		    }
		    else if (value == "ErrorUnifiedMessagingPromptNotFound")
		    {
				return ResponseCode.ErrorUnifiedMessagingPromptNotFound;
		    }
		    else if (value == "ErrorUnifiedMessagingRequestFailed")
		    {
				return ResponseCode.ErrorUnifiedMessagingRequestFailed;
		    }
		    else if (value == "ErrorUnifiedMessagingServerNotFound")
		    {
				return ResponseCode.ErrorUnifiedMessagingServerNotFound;
		    }
		    else if (value == "ErrorUnableToRemoveImContactFromGroup")
		    {
				return ResponseCode.ErrorUnableToRemoveImContactFromGroup;
		    }
		    else if (value == "ErrorUserNotUnifiedMessagingEnabled")
		    {
				return ResponseCode.ErrorUserNotUnifiedMessagingEnabled;
		    }
		    else if (value == "ErrorValueOutOfRange")
		    {
				return ResponseCode.ErrorValueOutOfRange;
		    }
		    else if (value == "ErrorWrongServerVersion")
		    {
				// "ErrorWrongServerVersion" returns at the 392nd test.
				// "ErrorWrongServerVersionDelegate" is not equal to it, fails that test and
				// returns at the 393rd. The shorter literal coming first does not capture the
				// longer text, since no branch tests for a prefix.
				return ResponseCode.ErrorWrongServerVersion;
		    }
		    else if (value == "ErrorWrongServerVersionDelegate")
		    {
				return ResponseCode.ErrorWrongServerVersionDelegate;
		    }
		    else if (value == "ErrorMissingInformationSharingFolderId")
		    {
				return ResponseCode.ErrorMissingInformationSharingFolderId;
		    }
		    else if (value == "ErrorDuplicateSOAPHeader")
		    {
				// SOAP must be written in capitals for this branch to return at the 395th test.
				// "ErrorDuplicateSoapHeader" matches no literal and returns the fallback member.
				// This has nothing in common with "ErrorDuplicateUserIdsSpecified" or
				// "ErrorDuplicateInputFolderNames", which return their own members earlier.
				return ResponseCode.ErrorDuplicateSOAPHeader;
		    }
		    else if (value == "ErrorSharingSynchronizationFailed")
		    {
				return ResponseCode.ErrorSharingSynchronizationFailed;
		    }
		    else if (value == "ErrorSharingNoExternalEwsAvailable")
		    {
				return ResponseCode.ErrorSharingNoExternalEwsAvailable;
		    }
		    else if (value == "ErrorFreeBusyDLLimitReached")
		    {
				return ResponseCode.ErrorFreeBusyDLLimitReached;
		    }
		    else if (value == "ErrorInvalidGetSharingFolderRequest")
		    {
				return ResponseCode.ErrorInvalidGetSharingFolderRequest;
		    }
		    else if (value == "ErrorNotAllowedExternalSharingByPolicy")
		    {
				return ResponseCode.ErrorNotAllowedExternalSharingByPolicy;
		    }
		    else if (value == "ErrorUserNotAllowedByPolicy")
		    {
				return ResponseCode.ErrorUserNotAllowedByPolicy;
		    }
		    else if (value == "ErrorPermissionNotAllowedByPolicy")
		    {
				return ResponseCode.ErrorPermissionNotAllowedByPolicy;
		    }
		    else if (value == "ErrorOrganizationNotFederated")
		    {
				return ResponseCode.ErrorOrganizationNotFederated;
		    }
		    else if (value == "ErrorMailboxFailover")
		    {
				return ResponseCode.ErrorMailboxFailover;
		    }
		    else if (value == "ErrorInvalidExternalSharingInitiator")
		    {
				return ResponseCode.ErrorInvalidExternalSharingInitiator;
		    }
		    else if (value == "ErrorMessageTrackingPermanentError")
		    {
				// The three MessageTracking literals, Permanent, Transient and NoSuchDomain, map
				// to three separate members. As with the internal-server pair, this method draws
				// no line between permanent and transient codes; any such distinction has to be
				// made on the enum value the caller receives.
				return ResponseCode.ErrorMessageTrackingPermanentError;
		    }
		    else if (value == "ErrorMessageTrackingTransientError")
		    {
				return ResponseCode.ErrorMessageTrackingTransientError;
		    }
		    else if (value == "ErrorMessageTrackingNoSuchDomain")
		    {
				return ResponseCode.ErrorMessageTrackingNoSuchDomain;
		    }
		    else if (value == "ErrorUserWithoutFederatedProxyAddress")
		    {
				return ResponseCode.ErrorUserWithoutFederatedProxyAddress;
		    }
		    else if (value == "ErrorInvalidOrganizationRelationshipForFreeBusy")
		    {
				return ResponseCode.ErrorInvalidOrganizationRelationshipForFreeBusy;
		    }
		    else if (value == "ErrorInvalidFederatedOrganizationId")
		    {
				return ResponseCode.ErrorInvalidFederatedOrganizationId;
		    }
		    else if (value == "ErrorInvalidExternalSharingSubscriber")
		    {
				return ResponseCode.ErrorInvalidExternalSharingSubscriber;
		    }
		    else if (value == "ErrorInvalidSharingData")
		    {
				return ResponseCode.ErrorInvalidSharingData;
		    }
		    else if (value == "ErrorInvalidSharingMessage")
		    {
				return ResponseCode.ErrorInvalidSharingMessage;
		    }
		    else if (value == "ErrorNotSupportedSharingMessage")
		    {
				return ResponseCode.ErrorNotSupportedSharingMessage;
		    }
		    else if (value == "ErrorApplyConversationActionFailed")
		    {
				return ResponseCode.ErrorApplyConversationActionFailed;
		    }
		    else if (value == "ErrorInboxRulesValidationError")
		    {
				return ResponseCode.ErrorInboxRulesValidationError;
		    }
		    else if (value == "ErrorOutlookRuleBlobExists")
		    {
				return ResponseCode.ErrorOutlookRuleBlobExists;
		    }
		    else if (value == "ErrorRulesOverQuota")
		    {
				return ResponseCode.ErrorRulesOverQuota;
		    }
		    else if (value == "ErrorNewEventStreamConnectionOpened")
		    {
				return ResponseCode.ErrorNewEventStreamConnectionOpened;
		    }
		    else if (value == "ErrorMissedNotificationEvents")
		    {
				return ResponseCode.ErrorMissedNotificationEvents;
		    }
		    else if (value == "ErrorDuplicateLegacyDistinguishedName")
		    {
				return ResponseCode.ErrorDuplicateLegacyDistinguishedName;
		    }
		    else if (value == "ErrorInvalidClientAccessTokenRequest")
		    {
				return ResponseCode.ErrorInvalidClientAccessTokenRequest;
		    }
		    else if (value == "ErrorNoSpeechDetected")
		    {
				return ResponseCode.ErrorNoSpeechDetected;
		    }
		    else if (value == "ErrorUMServerUnavailable")
		    {
				// "ErrorUMServerUnavailable" needs upper-case UM and returns at the 425th test.
				// "ErrorUmServerUnavailable" fails every test and gets the fallback. The similar
				// "ErrorUnifiedMessagingServerNotFound" is a different literal with a different
				// member, and neither text maps to the other.
				return ResponseCode.ErrorUMServerUnavailable;
		    }
		    else if (value == "ErrorRecipientNotFound")
		    {
				return ResponseCode.ErrorRecipientNotFound;
		    }
		    else if (value == "ErrorRecognizerNotInstalled")
		    {
				return ResponseCode.ErrorRecognizerNotInstalled;
		    }
		    else if (value == "ErrorSpeechGrammarError")
		    {
				return ResponseCode.ErrorSpeechGrammarError;
		    }
		    else if (value == "ErrorInvalidManagementRoleHeader")
		    {
				return ResponseCode.ErrorInvalidManagementRoleHeader;
		    }
		    else if (value == "ErrorLocationServicesDisabled")
		    {
				return ResponseCode.ErrorLocationServicesDisabled;
		    }
		    else if (value == "ErrorLocationServicesRequestTimedOut")
		    {
				return ResponseCode.ErrorLocationServicesRequestTimedOut;
		    }
		    else if (value == "ErrorLocationServicesRequestFailed")
		    {
				return ResponseCode.ErrorLocationServicesRequestFailed;
		    }
		    else if (value == "ErrorLocationServicesInvalidRequest")
		    {
				return ResponseCode.ErrorLocationServicesInvalidRequest;
		    }
		    else if (value == "ErrorMailboxScopeNotAllowedWithoutQueryString")
		    {
				return ResponseCode.ErrorMailboxScopeNotAllowedWithoutQueryString;
		    }
		    else if (value == "ErrorArchiveMailboxSearchFailed")
		    {
				return ResponseCode.ErrorArchiveMailboxSearchFailed;
		    }
		    else if (value == "ErrorInvalidPhotoSize")
		    {
				return ResponseCode.ErrorInvalidPhotoSize;
		    }
		    else if (value == "ErrorSearchQueryHasTooManyKeywords")
		    {
				return ResponseCode.ErrorSearchQueryHasTooManyKeywords;
		    }
		    else if (value == "ErrorSearchTooManyMailboxes")
		    {
				return ResponseCode.ErrorSearchTooManyMailboxes;
		    }
		    else if (value == "ErrorInvalidRetentionTagNone")
		    {
				// This is the last literal tested, the 439th. A matching input pays the full
				// length of the chain. Every input that reaches this test and fails it, whatever
				// its value, goes on to the fallback return that follows.
				return ResponseCode.ErrorInvalidRetentionTagNone;
		    }

		    // Null, empty, misspelled, wrongly cased, padded and unknown texts all end here, after
		    // 439 failed comparisons. The text "ErrorDiscoverySearchesDisabled" has no branch of
		    // its own and gets this member only through this return. So the return value alone
		    // does not show whether the input was that text or matched nothing. A ResponseCode
		    // member added without a branch above is never produced from its text.
		    return ResponseCode.ErrorDiscoverySearchesDisabled;
	    }
    }
