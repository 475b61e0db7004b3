// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class ItemElement
	{
		internal const string ItemId = "ItemId";
		internal const string ParentFolderId = "ParentFolderId";
		internal const string ItemClass = "ItemClass";
		internal const string Subject = "Subject";
		internal const string MimeContent = "MimeContent";
		internal const string Sensitivity = "Sensitivity";
		internal const string Body = "Body";
		internal const string Attachments = "Attachments";
		internal const string FileAttachment = "FileAttachment";
		internal const string ItemAttachment = "ItemAttachment";
		internal const string Size = "Size";
		internal const string Categories = "Categories";
		internal const string String = "String";
		internal const string Importance = "Importance";
		internal const string DateTimeReceived = "DateTimeReceived";
		internal const string HasAttachments = "HasAttachments";
		internal const string Culture = "Culture";
		internal const string DateTimeCreated = "DateTimeCreated";
		internal const string IsSubmitted = "IsSubmitted";
		internal const string ReminderMinutesBeforeStart = "ReminderMinutesBefore";
		internal const string ReferenceItemId = "ReferenceItemId";
		internal const string IsExpired = "IsExpired";
		internal const string InternetMessageId = "InternetMessageId";
		internal const string References = "References";
		internal const string ConversationId = "ConversationId";
		internal const string ConversationTopic = "ConversationTopic";
		internal const string UniqueBody = "UniqueBody";
		internal const string EffectiveRights = "EffectiveRights";
		internal const string LastModifiedName = "LastModifiedName";
		internal const string LastModifiedTime = "LastModifiedTime";
		internal const string Flag = "Flag";
		internal const string StoreEntryId = "StoreEntryId";
		internal const string PolicyTag = "PolicyTag";
		internal const string ArchiveTag = "ArchiveTag";
		internal const string RetentionDate = "RetentionDate";
		internal const string Preview = "Preview";
		internal const string StartDateTime = "StartDateTime";
		internal const string EndDateTime = "EndDateTime";
		internal const string IsAllDayEvent = "IsAllDayEvent";
		internal const string IsDraft = "IsDraft";
		internal const string AggregatedBody = "AggregatedBody";
		internal const string IconIndex = "IconIndex";
	}
}
