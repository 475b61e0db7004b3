// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Resource
	{
		internal const string ErrorCode = "ErrorCode";
		internal const string ErrorMessage = "ErrorMessage";
		internal const string RedirectTarget = "RedirectTarget";
		internal const string DomainSettingErrors = "DomainSettingErrors";
		internal const string DomainSettingError = "DomainSettingError";
		internal const string DomainSettings = "DomainSettings";
		internal const string DomainSetting = "DomainSetting";
		internal const string Response = "Response";
		internal const string Type = "type";
		internal const string Name = "Name";
		internal const string Value = "Value";
		internal const string WebClientUrls = "WebClientUrls";
		internal const string WebClientUrl = "WebClientUrl";
		internal const string PreviewDeliveryConnections = "PreviewDeliveryConnections";
		internal const string ProtocolConnection = "ProtocolConnection";
		internal const string SettingName = "Setting";
		internal const string Id = "Id";
		internal const string Time = "Time";
		internal const string Message = "Message";
		internal const string DebugData = "DebugData";
		internal const string Error = "Error";
	}
}
