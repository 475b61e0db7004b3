namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: the XML namespaces, header names and argument messages that its
    /// requests and parsers name through Constants.
    /// </summary>
    internal class Constants
    {
        internal const string DavNamespace = "DAV:";
        internal const string ContactsNamespace = "urn:schemas:contacts:";
        internal const string ExchangeNamespace = "http://schemas.microsoft.com/exchange/";
        internal const string NamespaceProp = "urn:schemas:calendar:";
        internal const string MSG_CDATA_START = "<![CDATA[";
        internal const string MultiStatus = "207";
        internal const string ForwardSlashString = "/";

        internal const string Depth = "Depth";
        internal const string subscriptionID = "Subscription-ID";
        internal const string subscriptionIDCamel = "Subscription-Id";
        internal const string group = "Group";
        internal const string SubscriptionExpires = "Subscription-Lifetime";
        internal const string NotificationType = "Notification-Type";
        internal const string NotificationDelay = "Notification-Delay";
        internal const string NotificationURL = "Call-Back";

        internal const string address = "address";
        internal const string fileNames = "fileNames";
        internal const string SubscriptionID = "subscriptionID";
        internal const string AddressIsNotSpecified = "Address is not specified.";
        internal const string TheArrayCannotBeEmpty = "The array cannot be empty.";
        internal const string CollectionCannotBeEmpty = "The collection cannot be empty.";
    }
}
