// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Namespace
	{
		internal const string Autodiscover = "http://schemas.microsoft.com/exchange/2010/Autodiscover";
		internal const string schemas_microsoft_com_exchange_autodiscover_responseschema_2006 = "http://schemas.microsoft.com/exchange/2010/Autodiscover";
		internal const string Exchange = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string NS_TYPE = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string t = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string Message = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string Type = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string Types = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string Messages = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string MESSAGES = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string TYPES = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string T = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string MSEXCHWEBSERVICES = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string T1 = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string TypeType = "t";
		internal const string MessageType = "m";
	}
}
