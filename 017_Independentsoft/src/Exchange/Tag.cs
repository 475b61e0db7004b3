// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Tag
	{
		internal const string GET_USER_PHOTO_RESPONSE = "GetUserPhotoResponse";
		internal const string MESSAGE_TEXT = "MessageText";
		internal const string RESPONSE_CODE = "ResponseCode";
		internal const string DESCRIPTIVE_LINK_KEY = "DescriptiveLinkKey";
		internal const string MESSAGE_XML = "MessageXml";
		internal const string HAS_CHANGED = "HasChanged";
		internal const string PICTURE_DATA = "PictureData";
		internal const string GET_USER_RETENTION_POLICY_TAGS_RESPONSE = "GetUserRetentionPolicyTagsResponse";
		internal const string RESPONSES = "RetentionPolicyTags";
	}
}
