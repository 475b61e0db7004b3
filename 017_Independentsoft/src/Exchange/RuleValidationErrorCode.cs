// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum RuleValidationErrorCode
	{
		ADOperationFailure,
		ConnectedAccountNotFound,
		CreateWithRuleId,
		EmptyValueFound,
		DuplicatedPriority,
		DuplicatedOperationOnTheSameRule,
		FolderDoesNotExist,
		InvalidAddress,
		InvalidDateRange,
		InvalidFolderId,
		InvalidSizeRange,
		InvalidValue,
		MessageClassificationNotFound,
		MissingAction,
		MissingParameter,
		MissingRangeValue,
		NotSettable,
		RecipientDoesNotExist,
		RuleNotFound,
		SizeLessThanZero,
		StringValueTooBig,
		UnsupportedAddress,
		UnexpectedError,
		UnsupportedRule
	}
}
