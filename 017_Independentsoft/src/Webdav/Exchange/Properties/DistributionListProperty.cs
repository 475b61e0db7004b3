/*
 * Adds lowercase property names in Constants.ExchangeNamespace for distribution lists, alongside
 * any static fields reachable through its base, ItemProperty.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    public class DistributionListProperty : ItemProperty
    {        
        public static readonly PropertyName Members = new PropertyName("members", Constants.ExchangeNamespace);
        public static readonly PropertyName Name = new PropertyName("name", Constants.ExchangeNamespace);
        public static readonly PropertyName OneOffMembers = new PropertyName("oneoffmembers", Constants.ExchangeNamespace);
    }
}
