// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class MessageElement
	{
		internal const string Folder = "Folder";
		internal const string ReferenceItemId = "t:ReferenceItemId";
	}
}
