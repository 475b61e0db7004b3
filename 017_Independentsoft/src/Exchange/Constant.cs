// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Constant
	{
		internal const string ResponseClass = "ResponseClass";
		internal const string DateFormat = "yyyy-MM-ddTHH:mm:ssZ";

		/// <summary>Namespace URI for the prefix that Namespace.TypeType ("t") or Namespace.MessageType ("m") names.</summary>
		internal static string GetSchema(string prefix)
		{
			return prefix == "m" ? "http://schemas.microsoft.com/exchange/services/2006/messages" : "http://schemas.microsoft.com/exchange/services/2006/types";
		}
	}
}
