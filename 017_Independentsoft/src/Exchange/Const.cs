// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Const
	{
		internal const string FolderTimeformat = "yyyy-MM-ddTHH:mm:ssZ";
		internal const string ExtendedFieldURI = "ExtendedFieldURI";
		internal const string ExchangeTypesNamespace = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string PropertyTagAttribute = "PropertyTag";
		internal const string DistinguishPropertySetIDAttribute = "DistinguishedPropertySetId";
		internal const string PropertySetIDAttribute = "PropertySetId";
		internal const string PropertyNameAttribute = "PropertyName";
		internal const string PropertyIDAttribute = "PropertyId";
		internal const string PropertyTypeAttribute = "PropertyType";
		internal const string Value = "Value";
		internal const string Values = "Values";
		internal const string ExtendedProperty = "ExtendedProperty";
		internal const string GetXmlPrefix = "<t:SetItemField>";
		internal const string GetXmlSuffix = "</t:SetItemField>";
		internal const string DeleteXmlPrefix = "<t:DeleteItemField>";
		internal const string DeleteXmlSuffix = "</t:DeleteItemField>";
		internal const string Attributions = "Attributions";
		internal const string Attribution = "Attribution";
		internal const string Attributed = "Attributed";
		internal const string Mailbox = "Mailbox";
		internal const string ErrorCode = "ErrorCode";
		internal const string ErrorMessage = "ErrorMessage";
		internal const string IsArchive = "IsArchive";
		internal const string FailedMailbox = "FailedMailbox";
	}
}
