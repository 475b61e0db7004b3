/*
 * Reads a GetAppManifests XML reply from a stream in a single forward pass. It fills the inherited
 * status fields (server version, response class, response code, link key, message text and XML)
 * and collects the text of each Manifest element into a list. The internal constructor runs the
 * parse at once, so an instance is complete when the constructor returns, and the Manifests
 * property only exposes the filled list. Elements are matched by local name and namespace URI, so
 * unrelated elements are skipped without error.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents GetAppManifests response.
    /// </summary>
    public class GetAppManifestsResponse : Response
    {
        /// <summary>
        /// Filled only by Parse. It starts empty, so a reply with no Manifest elements yields an
        /// empty list rather than null.
        /// </summary>
        private System.Collections.Generic.IList<string> manifests = new System.Collections.Generic.List<string>();

        private GetAppManifestsResponse()
        {

        }

        internal GetAppManifestsResponse(System.IO.Stream stream)
        {
            Parse(stream);
        }

        private void Parse(System.IO.Stream stream)
        {                
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
            // With no resolver, external DTDs or entities referenced in the reply are not fetched.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    ServerVersionInfo = new Exchange.ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "GetAppManifestsResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.GetAttribute("ResponseClass");

                    if (val != null && val.Length > 0)
                    {
                        // Enum.Parse is case-sensitive here and throws ArgumentException for a
                        // value with no matching member, and that exception escapes the
                        // constructor.
                        responseClass = (Exchange.ResponseClass)System.Enum.Parse(typeof(Exchange.ResponseClass), val);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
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
                    xmlMessage = reader.ReadInnerXml();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "Manifests" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Inner scan over the Manifests subtree. Each pass checks the current node,
                    // then advances one node, until it reaches the closing Manifests tag or an
                    // empty <Manifests/>.
                    while(true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Manifest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // Each manifest is kept as the element's raw text content, and
                            // duplicates are kept in document order.
                            string val = reader.ReadString();

                            manifests.Add(val);
                        }

                        // For <Manifests/>, IsEmptyElement is true on the start node itself, so
                        // the loop exits without reading and the outer loop's Read moves on.
                        if (reader.LocalName == "Manifests" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }                    
                }
            }
        }

        /// <summary>
        /// List of manifests retrieved.
        /// </summary>
        /// <value>
        /// List of manifests.
        /// </value>
        public System.Collections.Generic.IList<string> Manifests
        {
            get { return manifests; }
        }
    }
}
