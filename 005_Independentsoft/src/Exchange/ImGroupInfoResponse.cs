/*
 * Reads one IM group response message from a reader the caller has already placed on the response
 * element named by startElement. The status comes from that element's response class attribute
 * before the reader moves. The loop then fills the inherited response fields and hands any ImGroup
 * child to ImGroup's own parser. It stops on the closing or self-closing form of startElement in
 * the messages namespace, leaving the reader on that node.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    ///   Represents an instant message group response.
    /// </summary>
    public class ImGroupInfoResponse : Response
    {
        private ImGroup imGroup;

        /// <summary>
        ///   Represents an instant message group response.
        /// </summary>
        private ImGroupInfoResponse()
        {
        }

        internal ImGroupInfoResponse(XmlTextReader reader, string startElement)
        {
            Parse(reader, startElement);
        }

        private void Parse(XmlTextReader reader, string startElement)
        {
            // GetAttribute only sees the current element's attributes, so this must run before the
            // loop moves the reader.
            string responseClass = reader.GetAttribute(Constants.ResponseClass);

            // A null or empty class leaves the inherited status as it was.
            if (responseClass != null)
            {
                string status = responseClass;

                if (status.Length > 0)
                {
                    responseStatus = Utilities.ParseResponseStatus(status);
                }
            }

            // The first pass tests the starting element itself. If it is self-closing, the exit
            // check ends the loop without reading past it.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    messageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string responseCodeString = reader.ReadString();
                    responseCode = Utilities.ParseMessageResponseCode(responseCodeString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKey && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    messageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ImGroup && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // ImGroup is told to stop on an ImGroup element in the messages namespace,
                    // matching the element just found. This loop resumes from that end node.
                    imGroup = new ImGroup(reader, Constants.MessagesNamespace);
                }

                // The end test needs both the startElement name and the messages namespace. A
                // like-named element in another namespace does not stop parsing.
                if ((reader.NodeType == XmlNodeType.EndElement && reader.LocalName == startElement && reader.NamespaceURI == Constants.MessagesNamespace) || (reader.IsEmptyElement && reader.LocalName == startElement && reader.NamespaceURI == Constants.MessagesNamespace))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets IM group.
        /// </summary>
        public ImGroup ImGroup
        {
            get { return imGroup; }
        }
    }
}
