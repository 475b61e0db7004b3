// Missing in every copy: the element names of the Autodiscover (POX) account response, written
// from the Account reader that uses them.
namespace Independentsoft.Exchange.Autodiscover
{
	internal static class Index
	{
		internal static readonly AccountElementNames Account = new AccountElementNames();

		internal class AccountElementNames
		{
			internal readonly string ASUrl = "ASUrl";
			internal readonly string Account = "Account";
			internal readonly string AccountType = "AccountType";
			internal readonly string Action = "Action";
			internal readonly string ActiveDirectory = "ActiveDirectory";
			internal readonly string AuthPackage = "AuthPackage";
			internal readonly string EcpUrl = "EcpUrl";
			internal readonly string EcpUrlAggr = "EcpUrl-aggr";
			internal readonly string EcpUrlMt = "EcpUrl-mt";
			internal readonly string EcpUrlProcessing = "EcpUrl-processing";
			internal readonly string EcpUrlTextMessaging = "EcpUrl-sms";
			internal readonly string EcpUrlUM = "EcpUrl-um";
			internal readonly string EmwsUrl = "EmwsUrl";
			internal readonly string Error = "Error";
			internal readonly string ExternalAccess = "ExternalAccess";
			internal readonly string ImagePath = "ImagePath";
			internal readonly string InternalAccess = "InternalAccess";
			internal readonly string MdbDN = "MdbDN";
			internal readonly string OabUrl = "OabUrl";
			internal readonly string OofUrl = "OofUrl";
			internal readonly string Protocol = "Protocol";
			internal readonly string PublicFolderServer = "PublicFolderServer";
			internal readonly string RedirectEmailAddress = "RedirectEmailAddress";
			internal readonly string RedirectUrl = "RedirectUrl";
			internal readonly string SSL = "SSL";
			internal readonly string Server = "Server";
			internal readonly string ServerDN = "ServerDN";
			internal readonly string ServerVersion = "ServerVersion";
			internal readonly string ServiceHomeUrl = "ServiceHomeUrl";
			internal readonly string Type = "Type";
			internal readonly string UMUrl = "UMUrl";
		}
	}
}
