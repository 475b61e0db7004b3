/*
 * Turns the XML body of a message tracking search reply into an object. The constructor runs a
 * single forward-only pass over the stream. Server version details and the status fields of the
 * base Response are stored as their elements are met. Diagnostic strings and tracking search
 * results are appended to two lists that start empty, and the two properties return those lists
 * once parsing is done.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FindMessageTrackingReportResponse:Response
    {
        /// <summary>
        /// Created empty so Diagnostics is never null; one entry is added per Diagnostic element in
        /// document order, and entries from several ResponseMessage elements all gather in this one
        /// list.
        /// </summary>
        private IList<string> diagnostics = new List<string>();
        /// <summary>
        /// Also starts empty and gains one entry per MessageTrackingSearchResult element, in the
        /// order they appear in the stream.
        /// </summary>
        private IList<MessageTrackingSearchResult> messageTrackingSearchResults = new List<MessageTrackingSearchResult>();

        /// <summary>
        /// Hidden so instances only come from parsing a stream.
        /// </summary>
        private FindMessageTrackingReportResponse()
        {
        }

        internal FindMessageTrackingReportResponse(Stream stream)
        {
            // Parsing runs during construction; an ill-formed stream throws from the reader before
            // the constructor returns.
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            string tempValue = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs named in
            // the document.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        this.serverVersionInfo = new ServerVersionInfo(reader);
                        continue;
                    }
                    else if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        string tempResponseClass = reader.GetAttribute("ResponseClass");

                        // A missing or empty ResponseClass attribute leaves responseClass as it
                        // was.
                        if (tempResponseClass != null && tempResponseClass.Length > 0)
                        {
                            this.responseClass = Enum.ParseResponseClass(tempResponseClass);
                        }

                        // Walks the children of ResponseMessage one node at a time, starting on
                        // its own start tag, until the matching end tag or a self-closing
                        // ResponseMessage is reached.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.messageText = reader.ReadString();
                                }
                                else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    // ReadString leaves the reader on the ResponseCode end tag,
                                    // and the Read at the loop bottom steps past it.
                                    tempValue = reader.ReadString();
                                    this.responseCode = Enum.ParseResponseCode(tempValue);
                                }
                                else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.descriptiveLinkKey = reader.ReadString();
                                }
                                else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.messageXml = reader.ReadInnerXml();
                                }
                                else if (reader.LocalName == "Diagnostics" && reader.NamespaceURI ==  "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    // Starts on the Diagnostics start tag and reads forward until
                                    // its end tag, or stops at once if Diagnostics is
                                    // self-closing. Each Diagnostic child in the types namespace
                                    // is read as text and added, so an empty Diagnostic adds an
                                    // empty string. For example, two Diagnostic elements holding a
                                    // and b leave the list as [a, b].
                                    while (true)
                                    {
                                        if (reader.IsStartElement())
                                        {
                                            if (reader.LocalName == "Diagnostic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                            {
                                                tempValue = reader.ReadString();
                                                this.diagnostics.Add(tempValue);
                                            }
                                        }

                                        // The name test alone also matches the start tag, so
                                        // NodeType and IsEmptyElement decide whether the
                                        // Diagnostics element is really finished.
                                        if (reader.LocalName == "Diagnostics" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                        {
                                            if (reader.NodeType == XmlNodeType.EndElement)
                                            {
                                                break;
                                            }
                                            else if (reader.IsEmptyElement)
                                            {
                                                break;
                                            }
                                        }

                                        reader.Read();
                                    }
                                }
                                else if (reader.LocalName == "MessageTrackingSearchResults" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    // Uses the same pattern as the Diagnostics loop: the reader is
                                    // handed to each MessageTrackingSearchResult child in the
                                    // types namespace to build the result, which is then added to
                                    // the list.
                                    while (true)
                                    {
                                        if (reader.IsStartElement())
                                        {
                                            if (reader.LocalName == "MessageTrackingSearchResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                            {
                                                MessageTrackingSearchResult result = new MessageTrackingSearchResult(reader);
                                                this.messageTrackingSearchResults.Add(result);
                                            }
                                        }

                                        // As with Diagnostics, the start tag also matches by name,
                                        // so only an end tag or a self-closing element stops this
                                        // loop.
                                        if (reader.LocalName == "MessageTrackingSearchResults" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                        {
                                            if (reader.NodeType == XmlNodeType.EndElement)
                                            {
                                                break;
                                            }
                                            else if (reader.IsEmptyElement)
                                            {
                                                break;
                                            }
                                        }
                                        reader.Read();
                                    }
                                }
                            }

                            // Leaving at the ResponseMessage end tag returns control to the outer
                            // loop, which keeps reading in case more ResponseMessage elements
                            // follow.
                            if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            // A self-closing ResponseMessage has no end tag, so the loop ends on
                            // its start tag instead of reading into later content.
                            if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement)
                            {
                                break;
                            }
                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes a caller makes to it show up in this
        /// response.
        /// </summary>
        public IList<string> Diagnostics
        {
            get
            {
                return diagnostics;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; it is empty when the reply held no tracking results.
        /// </summary>
        public IList<MessageTrackingSearchResult> MessageTrackingSearchResults
        {
            get
            {
                return messageTrackingSearchResults;
            }
        }
    }
}
