/*
 * Converts web-service failures into exceptions, turns SOAP response streams into typed response
 * objects, and builds small XML fragments for outgoing requests. Each parser reads the stream
 * forward with an XmlTextReader whose XmlResolver is null, so external references are not
 * resolved. While reading, it remembers the latest ServerVersionInfo element from the types
 * namespace and attaches it to each matching response element from the messages namespace.
 * Single-response parsers keep only the last match, while list parsers collect every match in
 * document order. The fragment builders join per-item XML with no wrapping element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Picks the most informative exception for a failed call. A 500 response with an XML body
        /// becomes a ServiceRequestException read from that XML, and an HTML body of any status
        /// becomes one read as text. Anything else returns the original exception unchanged,
        /// including no response, a non-HTTP response or a missing content type. The action string
        /// is passed through to the new exception.
        /// </summary>
        private static Exception ParseWebException(WebException webException, string action)
        {
            HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse;
            if (httpWebResponse != null)
            {
                // IndexOf matches anywhere in the header, so "text/xml; charset=utf-8" qualifies.
                // The null test must come before IndexOf inside the same condition.
                if (httpWebResponse.StatusCode == HttpStatusCode.InternalServerError && httpWebResponse.ContentType != null && httpWebResponse.ContentType.IndexOf("text/xml") > -1)
                {
                    // The using block disposes the stream as soon as the constructor returns, so
                    // the constructor has to read everything it needs while it runs.
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        XmlTextReader reader = new XmlTextReader(stream);
                        reader.XmlResolver = null;
                        return new ServiceRequestException(reader, action, webException);
                    }
                }
                // A 500 response with no content type, or any response without one, stops here,
                // because the IndexOf below would throw on null.
                if (httpWebResponse.ContentType == null)
                {
                    return webException;
                }
                // Unlike the XML case, this branch does not check the status code.
                if (httpWebResponse.ContentType.IndexOf("text/html") > -1)
                {
                    using (Stream stream2 = httpWebResponse.GetResponseStream())
                    {
                        StreamReader reader2 = new StreamReader(stream2);
                        return new ServiceRequestException(reader2, action, webException);
                    }
                }
            }
            return webException;
        }
        /// <summary>
        /// Returns null when no FindPeopleResponse element appears. If several appear, each later
        /// one replaces the earlier one. ServerVersionInfo is attached only if it comes before the
        /// response element in the stream; otherwise the response gets null.
        /// </summary>
        private static FindPeopleResponse ParseResponse(Stream stream)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            FindPeopleResponse findPeopleResponse = null;
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                }
                else
                {
                    // Any node that is not a FindPeopleResponse start element in the messages
                    // namespace is skipped.
                    if (!xmlTextReader.IsStartElement() || xmlTextReader.LocalName != "FindPeopleResponse" || xmlTextReader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        continue;
                    }
                    findPeopleResponse = new FindPeopleResponse(xmlTextReader);
                    findPeopleResponse.ServerVersionInfo = serverVersionInfo;
                }
            }
            return findPeopleResponse;
        }
        /// <summary>
        /// Same scan as the FindPeople parser, but responseXml supplies the element's local name
        /// and is also handed to the PersonaInfoResponse constructor. Returns null when nothing
        /// matches, and the last match wins.
        /// </summary>
        private static PersonaInfoResponse ParseResponse(Stream stream, string responseXml)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            PersonaInfoResponse personaInfoResponse = null;
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                }
                else
                {
                    if (!xmlTextReader.IsStartElement() || xmlTextReader.LocalName != responseXml || xmlTextReader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        continue;
                    }
                    personaInfoResponse = new PersonaInfoResponse(xmlTextReader, responseXml);
                    personaInfoResponse.ServerVersionInfo = serverVersionInfo;
                }
            }
            return personaInfoResponse;
        }
        /// <summary>
        /// Always returns a list, which is empty when no FindItemResponseMessage elements appear.
        /// Each element becomes its own response carrying the ServerVersionInfo seen most recently
        /// before it. For example, a stream holding version info followed by two messages yields
        /// two items that share that one version object.
        /// </summary>
        private static IList<FindItemResponse> ParseFindItemResponses(Stream stream)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            FindItemResponse item = null;
            IList<FindItemResponse> list = new List<FindItemResponse>();
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                    // The element has already been consumed as version info, so the message test
                    // below is skipped for this node.
                    continue;
                }
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "FindItemResponseMessage" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    item = new FindItemResponse(xmlTextReader);
                    item.ServerVersionInfo = serverVersionInfo;
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// Collects every CreateAttachmentResponseMessage in order, giving each the preceding
        /// ServerVersionInfo. The list is empty, not null, when none are found.
        /// </summary>
        private static IList<CreateAttachmentResponse> ParseCreateAttachmentResponses(Stream stream)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            CreateAttachmentResponse item = null;
            IList<CreateAttachmentResponse> list = new List<CreateAttachmentResponse>();
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                    continue;
                }
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CreateAttachmentResponseMessage" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    item = new CreateAttachmentResponse(xmlTextReader);
                    item.ServerVersionInfo = serverVersionInfo;
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// Collects every ConvertIdResponseMessage in order, giving each the preceding
        /// ServerVersionInfo. The list is empty when none are found.
        /// </summary>
        private static IList<ConvertIdResponse> ParseConvertIdResponses(Stream stream)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            ConvertIdResponse item = null;
            IList<ConvertIdResponse> list = new List<ConvertIdResponse>();
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                    continue;
                }
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ConvertIdResponseMessage" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    item = new ConvertIdResponse(xmlTextReader);
                    item.ServerVersionInfo = serverVersionInfo;
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// Generic list parser: responseXml is both the local name to match and the name passed to
        /// each Response. For example, passing "XResponseMessage" with three such elements yields
        /// three Response objects in document order.
        /// </summary>
        private static IList<Response> ParseResponses(Stream stream, string responseXml)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;
            Response response = null;
            IList<Response> list = new List<Response>();
            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ServerVersionInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(xmlTextReader);
                    continue;
                }
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == responseXml && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    response = new Response(xmlTextReader, responseXml);
                    response.ServerVersionInfo = serverVersionInfo;
                    list.Add(response);
                }
            }
            return list;
        }
        /// <summary>
        /// Concatenates the ToXml output of each FolderId in order. An empty list gives an empty
        /// string, and a null list throws when Count is read.
        /// </summary>
        private static string ParseFolderPathXml(IList<FolderId> folders)
        {
            int i = 0;
            string text = "";
            while (i < folders.Count)
            {
                text += folders[i].ToXml();
                i++;
            }
            return text + "";
        }
        /// <summary>
        /// Its body is the same as the FolderId overload of ParseFolderPathXml, so both produce
        /// identical output for the same list.
        /// </summary>
        private static string ParseFolderPathExtendedXml(IList<FolderId> folders)
        {
            int i = 0;
            string text = "";
            while (i < folders.Count)
            {
                text += folders[i].ToXml();
                i++;
            }
            return text + "";
        }
        /// <summary>
        /// Overload for Folder objects that joins each folder's ToXml output in order.
        /// </summary>
        private static string ParseFolderPathXml(IList<Folder> folders)
        {
            int i = 0;
            string text = "";
            while (i < folders.Count)
            {
                text += folders[i].ToXml();
                i++;
            }
            return text + "";
        }
        /// <summary>
        /// Wraps each id in a t:SourceId element. The t prefix is not declared here, so the
        /// enclosing request must bind it. For example, ["x","y"] gives
        /// "&lt;t:SourceId&gt;x&lt;/t:SourceId&gt;&lt;t:SourceId&gt;y&lt;/t:SourceId&gt;", and an
        /// empty list gives an empty string.
        /// </summary>
        private static string ParseConvertIdXml(IList<string> sourceIds)
        {
            int i = 0;
            string text = "";
            while (i < sourceIds.Count)
            {
                // Each id is XML-escaped so characters such as < or & cannot break the fragment;
                // for example "a&b" becomes "a&amp;b".
                text = text + "<t:SourceId>" + System.Security.SecurityElement.Escape(sourceIds[i]) + "</t:SourceId>";
                i++;
            }
            return text + "";
        }
    }
}
