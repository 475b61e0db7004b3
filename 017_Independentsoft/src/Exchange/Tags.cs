// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Tags
	{
		internal const string ResponseClass = "ResponseClass";
		internal const string MessageText = "MessageText";
		internal const string ResponseCode = "ResponseCode";
		internal const string DescriptiveLinkKey = "DescriptiveLinkKey";
		internal const string MessageXml = "MessageXml";
		internal const string HighlightTerms = "HighlightTerms";
		internal const string HighlightTerm = "HighlightTerm";
		internal const string RootFolder = "RootFolder";
		internal const string indexedPagingOffset = "IndexedPagingOffset";
		internal const string numeratorOffset = "NumeratorOffset";
		internal const string absoluteDenominator = "AbsoluteDenominator";
		internal const string includesLastItemInRange = "IncludesLastItemInRange";
		internal const string totalItemsInView = "TotalItemsInView";
		internal const string Items = "Items";
		internal const string Item = "Item";
		internal const string Message = "Message";
		internal const string Appointment = "CalendarItem";
		internal const string Contact = "Contact";
		internal const string DistributionList = "DistributionList";
		internal const string MeetingMessage = "MeetingMessage";
		internal const string MeetingRequest = "MeetingRequest";
		internal const string MeetingResponse = "MeetingResponse";
		internal const string MeetingCancellation = "MeetingCancellation";
		internal const string Task = "Task";
		internal const string Post = "PostItem";
		internal const string ReplyItem = "ReplyItem";
		internal const string ForwardItem = "ForwardItem";
		internal const string ReplyAllItem = "ReplyAllItem";
		internal const string AcceptItem = "AcceptItem";
		internal const string TentativelyAcceptItem = "TentativelyAcceptItem";
		internal const string DeclineItem = "DeclineItem";
		internal const string CancelItem = "CancelItem";
		internal const string RemoveItem = "RemoveItem";
		internal const string SuppressReadReceipt = "SuppressReadReceipt";
		internal const string PostReplyItem = "PostReplyItem";
		internal const string AcceptSharingInvitation = "AcceptSharingInvitation";
		internal const string Groups = "Groups";
		internal const string Group = "Group";
		internal const string ResponseMessage = "FindItemResponseMessage";
		internal const string FolderIdTag = "FolderId";
		internal const string TypesNamespace = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string ParentFolderIdTag = "ParentFolderId";
		internal const string FolderClassTag = "FolderClass";
		internal const string DisplayNameTag = "DisplayName";
		internal const string ManagedFolderInformationTag = "ManagedFolderInformation";
		internal const string EffectiveRightsTag = "EffectiveRights";
		internal const string PermissionSetTag = "PermissionSet";
		internal const string DistinguishedFolderIdTag = "DistinguishedFolderId";
		internal const string PolicyTagTag = "PolicyTag";
		internal const string ArchiveTagTag = "ArchiveTag";
		internal const string TotalCountTag = "TotalCount";
		internal const string ChildFolderCountTag = "ChildFolderCount";
		internal const string ExtendedPropertyTag = "ExtendedProperty";
		internal const string FolderTag = "Folder";
		internal const string CommentTag = "Comment";
	}
}
