// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class ExchangeConstants
	{
		internal const string ExcludesStartTag = "<t:Excludes>";
		internal const string ExcludesEndTag = "</t:Excludes>";
		internal const string ExistsStartTag = "<t:Exists>";
		internal const string ExistsEndTag = "</t:Exists>";
		internal const string ServerVersionInfoStart = "ServerVersionInfo";
		internal const string TypesNamespace = "http://schemas.microsoft.com/exchange/services/2006/types";
		internal const string ExpandDistributionListResponseMessageEnd = "ExpandDistributionListResponseMessageEnd";
		internal const string MessagesNamespace = "http://schemas.microsoft.com/exchange/services/2006/messages";
		internal const string ResponseClassAttribute = "ResponseClass";
		internal const string MessageTextStart = "MessageText";
		internal const string ResponseCodeStart = "ResponseCode";
		internal const string DescriptiveLinkKeyStart = "DescriptiveLinkKey";
		internal const string MessageXmlStart = "MessageXml";
		internal const string ExpandDistributionListStart = "ExpandDistributionList";
		internal const string IndexedPagingOffsetAttribute = "IndexedPagingOffset";
		internal const string NumeratorOffsetAttribute = "NumeratorOffset";
		internal const string AbsoluteDenominatorAttribute = "AbsoluteDenominator";
		internal const string IncludesLastItemInRangeAttribute = "IncludesLastItemInRange";
		internal const string TotalItemsInViewAttribute = "TotalItemsInView";
		internal const string MailboxStart = "Mailbox";
		internal const string ItemIdStart = "ItemId";
		internal const string IdAttribute = "Id";
		internal const string ChangeKeyAttribute = "ChangeKey";
		internal const string DataStart = "Data";
		internal const string ExportItemsResponseMessageEnd = "ExportItemsResponseMessageEnd";
	}
}
