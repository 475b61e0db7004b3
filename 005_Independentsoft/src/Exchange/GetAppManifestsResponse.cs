/*
 * Reads a GetAppManifests reply from a stream into a response object. The internal constructor
 * hands the stream to Parse, which walks the XML once with a forward-only reader. Status elements
 * fill the fields inherited from Response, and the text of each Manifest element in the messages
 * namespace is added to a list that the Manifests property exposes. Elements are matched by local
 * name plus namespace, so an element with the same name in another namespace is ignored.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class GetAppManifestsResponse : Response
    {
        /// <summary>
        /// Starts empty, so a reply with no Manifest elements gives an empty list rather than null.
        /// Two Manifest elements give two strings in document order.
        /// </summary>
        private IList<string> manifests = new List<string>();

        /// <summary>
        /// Private, so an instance can only be built from a stream through the internal
        /// constructor.
        /// </summary>
        private GetAppManifestsResponse()
        { }

        internal GetAppManifestsResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Stops the reader from fetching external DTDs or entities named in the reply.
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

                    // A missing or empty ResponseClass attribute leaves the inherited value
                    // unchanged.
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
                    // Keeps the element's content as raw markup text instead of parsing it
                    // further.
                    messageXml = reader.ReadInnerXml();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "Manifest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Reads from the Manifest start tag until its end tag or a self-closing tag,
                    // adding the element's text to the list. ReadString leaves the reader on the
                    // end tag of a text-only element, which lets the end-tag check below stop the
                    // loop.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Manifest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string manifest = reader.ReadString();
                            manifests.Add(manifest);
                        }

                        if (reader.LocalName == "Manifest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }

                        if (reader.LocalName == "Manifest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement)
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }

        public IList<string> Manifests
        {
            get
            {
                // Returns the field itself, so any change a caller makes to the list is seen by
                // this object.
                return manifests;
            }
        }
    }
}
