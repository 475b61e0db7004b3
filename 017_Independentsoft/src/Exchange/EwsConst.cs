// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class EwsConst
	{
		internal const string ResponseClass = "ResponseClass";
		internal const string MessageText = "MessageText";
		internal const string MessageUri = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string ResponseCode = "ResponseCode";
		internal const string DescriptiveLinkKey = "DescriptiveLinkKey";
		internal const string MessageXml = "MessageXml";
		internal const string MailTips = "MailTips";
		internal const string GetMailTipsResponse = "GetMailTipsResponse";
		internal const string CanDeleteField = "CanDeleteField";
		internal const string TypeUri = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string CanRenameField = "CanRenameField";
		internal const string MustDisplayCommentField = "MustDisplayCommentField";
		internal const string HasQuotaField = "HasQuotaField";
		internal const string IsRootField = "IsRootField";
		internal const string FolderIdField = "FolderIdField";
		internal const string CommentField = "CommentField";
		internal const string StorageQuotaField = "StorageQuotaField";
		internal const string SizeField = "SizeField";
		internal const string HomePageField = "HomePageField";
		internal const string ManagedFolderInformationField = "ManagedFolderInformationField";
	}
}
