/*
 * Turns a delegate-operation reply stream into an object, with all the work done in the
 * constructor. Parse walks the XML once and picks up server version information. For the response
 * element named by tagName in the messages namespace, it reads the response class, code, message
 * text, descriptive link key and message XML into the inherited response fields. It also reads
 * each DelegateUser entry and the meeting-request delivery setting into the two fields declared
 * here, which are exposed read-only.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the response information for a delegate request.
    /// </summary>
    public class DelegateResponse : Response
    {
        /// <summary>
        /// Filled in document order, one entry per DelegateUser element; stays an empty list, not
        /// null, when the reply contains none.
        /// </summary>
        private IList<DelegateUserResponse> delegateUserResponse = new List<DelegateUserResponse>();
        /// <summary>
        /// Remains None unless a DeliverMeetingRequests element appears inside the response
        /// element.
        /// </summary>
        private DeliverMeetingRequests deliverMeetingRequests    = DeliverMeetingRequests.None;

        /// <summary>
        /// Leaves the stream constructor as the only way to create an instance, so every object has
        /// been filled by Parse.
        /// </summary>
        private DelegateResponse()
        {
        }

        internal DelegateResponse(Stream stream, String tagName)
        {
            Parse(stream, tagName);
        }

        private void Parse(Stream stream, String tagName)
        {
            String responseCodeString = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external DTDs or entities that the reply
            // refers to.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // The outer loop visits every node of the stream, so a ServerVersionInfo element
                // is recognised wherever it appears outside the response element.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == tagName && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String responseClass = reader.GetAttribute("ResponseClass");

                    // An absent or empty ResponseClass attribute leaves responseType at whatever
                    // value it already held.
                    if (responseClass != null && responseClass.Length > 0)
                    {
                        responseType = Mapper.GetResponseType(responseClass);
                    }

                    // Begins on the response element itself, which matches none of the child
                    // branches; each pass handles the current node, then tests for the end, then
                    // advances one node.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            responseCodeString = reader.ReadString();
                            responseCode = Mapper.GetResponseCode(responseCodeString);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DelegateUser" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            DelegateUserResponse responseItem = new DelegateUserResponse(reader);

                            // Every DelegateUser element adds an entry, so a stream with several
                            // matching response elements accumulates all their users in one list.
                            delegateUserResponse.Add(responseItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DeliverMeetingRequests" && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            String deliverMeetingRequestsString = reader.ReadString();
                            deliverMeetingRequests = Mapper.GetDeliverMeetingRequests(deliverMeetingRequestsString);
                        }

                        // Stops at the response element's closing tag, or on the first pass when
                        // that element is self-closing and has no children to read.
                        if (reader.LocalName == tagName && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the information about the delegate users. 
        /// </summary>
        public IList<DelegateUserResponse> DelegateUserResponses
        {
            get
            {
                return delegateUserResponse;
            }
        }

        /// <summary>
        /// Indicates whether copies of meeting messages, such as meeting requests and cancellations, are sent to delegates and their delegates. 
        /// </summary>
        public DeliverMeetingRequests DeliverMeetingRequests
        {
            get
            {
                return deliverMeetingRequests;
            }
        }
    }
}
