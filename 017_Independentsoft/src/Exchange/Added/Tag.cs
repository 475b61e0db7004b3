// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Tag
	{
		internal const string GET_USER_PHOTO_RESPONSE = "GET_USER_PHOTO_RESPONSE";
		internal const string MESSAGE_TEXT = "MESSAGE_TEXT";
		internal const string RESPONSE_CODE = "RESPONSE_CODE";
		internal const string DESCRIPTIVE_LINK_KEY = "DESCRIPTIVE_LINK_KEY";
		internal const string MESSAGE_XML = "MESSAGE_XML";
		internal const string HAS_CHANGED = "HAS_CHANGED";
		internal const string PICTURE_DATA = "PICTURE_DATA";
		internal const string GET_USER_RETENTION_POLICY_TAGS_RESPONSE = "GET_USER_RETENTION_POLICY_TAGS_RESPONSE";
		internal const string RESPONSES = "RESPONSES";
	}
}
