// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class FolderElement
	{
		internal const string FolderId = "FolderId";
		internal const string ParentFolderId = "ParentFolderId";
		internal const string FolderClass = "FolderClass";
		internal const string DisplayName = "DisplayName";
		internal const string ManagedFolderInformation = "ManagedFolderInformation";
		internal const string EffectiveRights = "EffectiveRights";
		internal const string PermissionSet = "PermissionSet";
		internal const string HasRules = "HasRules";
		internal const string PolicyTag = "PolicyTag";
		internal const string ArchiveTag = "ArchiveTag";
		internal const string ItemCount = "TotalCount";
		internal const string UnreadCount = "UnreadCount";
		internal const string ExtendedProperty = "ExtendedProperty";
	}
}
