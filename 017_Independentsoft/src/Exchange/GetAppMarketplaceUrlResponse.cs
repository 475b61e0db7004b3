/*
 * Reads a GetAppMarketplaceUrl XML reply from a stream in one forward pass. It sets the inherited
 * status fields from ServerVersionInfo, the response element's ResponseClass attribute,
 * ResponseCode, DescriptiveLinkKey, MessageText and MessageXml, and stores the AppMarketplaceUrl
 * text. Parsing happens inside the internal constructor, so the object is fully populated once
 * built and AppMarketplaceUrl simply returns the stored string.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents GetAppMarketplaceUrl response.
    /// </summary>
    public class GetAppMarketplaceUrlResponse : Response
    {
        /// <summary>
        /// Stays null if the reply has no AppMarketplaceUrl element. A later such element
        /// overwrites an earlier one.
        /// </summary>
        private string marketplaceUrl;

        private GetAppMarketplaceUrlResponse()
        {

        }

        internal GetAppMarketplaceUrlResponse(System.IO.Stream stream)
        {
            Parse(stream);
        }

        private void Parse(System.IO.Stream stream)
        {                
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // Each branch ends in continue, so only one handler runs per node; the while
                // condition then advances the reader.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    ServerVersionInfo = new Exchange.ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "GetAppMarketplaceUrlResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.GetAttribute("ResponseClass");

                    // A missing or empty ResponseClass attribute leaves responseClass at whatever
                    // value it already had.
                    if (val != null && val.Length > 0)
                    {
                        responseClass = (Exchange.ResponseClass)System.Enum.Parse(typeof(Exchange.ResponseClass), val);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // An unrecognised code string makes Enum.Parse throw ArgumentException out
                        // of the constructor.
                        responseCode = (Exchange.ResponseCode)System.Enum.Parse(typeof(Exchange.ResponseCode), val);
                    }

                    continue;
                }
                if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    descriptiveLinkKey = reader.ReadString();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.ReadString();

                    message = val;
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // ReadInnerXml returns the element's children as markup text and moves the
                    // reader past its end tag, so the next Read lands on the following node.
                    xmlMessage = reader.ReadInnerXml();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "AppMarketplaceUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Stored exactly as read, without any URI validation.
                    marketplaceUrl = reader.ReadString();
                    continue;
                }
            }
        }

        /// <summary>
        /// URL of the app marketplace.
        /// </summary>
        /// <value>
        /// URL.
        /// </value>
        public string AppMarketplaceUrl
        {
            get { return marketplaceUrl; }
        }
    }
}
