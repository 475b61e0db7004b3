// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class NamespaceId
	{
		internal const string Types = "http://schemas.microsoft.com/exchange/services/2006/types";
	}
}
