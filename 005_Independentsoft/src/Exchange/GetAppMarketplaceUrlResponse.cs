/*
 * Reads a GetAppMarketplaceUrl reply from a stream. The internal constructor passes the stream to
 * Parse, which scans the XML once. It fills the status fields inherited from Response, plus one
 * string taken from the AppMarketplaceUrl element. Each element is matched by local name and
 * namespace, and each handled case moves straight on to the next read.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class GetAppMarketplaceUrlResponse : Response
    {
        /// <summary>
        /// Stays null when the reply has no AppMarketplaceUrl element. If several appear, the last
        /// one read wins.
        /// </summary>
        private string appMarketplaceUrl;

        /// <summary>
        /// Private, so the only way to create an instance is from a stream.
        /// </summary>
        private GetAppMarketplaceUrlResponse()
        { }

        internal GetAppMarketplaceUrlResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Prevents resolution of external DTDs or entities referenced in the reply.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string responseClassString = reader.GetAttribute("ResponseClass");

                    // A missing or empty attribute leaves responseClass as it was.
                    if (responseClassString != null && responseClassString.Length > 0)
                    {
                        responseClass = Util.ParseResponseClass(responseClassString);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    messageText = reader.ReadString();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string responseCodeString = reader.ReadString();
                    responseCode = Util.ParseResponseCode(responseCodeString);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    descriptiveLinkKey = reader.ReadString();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Stores the element's content as raw markup rather than parsing it.
                    messageXml = reader.ReadInnerXml();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "AppMarketplaceUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Takes only the element's text. For a text-only element the reader then sits
                    // on its end tag.
                    appMarketplaceUrl = reader.ReadString();
                    continue;
                }
            }
        }

        public string AppMarketplaceUrl
        {
            get
            {
                // Null unless Parse met an AppMarketplaceUrl element.
                return appMarketplaceUrl;
            }
        }
    }
}
