/*
 * Turns one free/busy response element from a service reply into an object, by reading XML nodes
 * until that element closes. The status parts of the message are stored in fields declared outside
 * this class: response class, message text, response code, descriptive link key and raw message
 * XML. The free/busy payload is handed to FreeBusyView, which reads its own subtree from the same
 * reader.
 */
#region Imports

using Independentsoft.Webdav;
using System.Xml;

#endregion

namespace Independentsoft.Exchange
{
    /// <summary>
    ///  Capable of storing a free/busy response.
    /// </summary>
    public class FreeBusyResponse : Response
    {
        private FreeBusyView freeBusyView;

        /// <summary>
        /// The private parameterless constructor leaves the internal reader constructor as the only
        /// way to create an instance outside this class.
        /// </summary>
        private FreeBusyResponse()
        {
            
        }

        internal FreeBusyResponse(XmlTextReader reader)
        {
            Read(reader);
        }

        private void Read(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == NodeName.RESPONSE_MESSAGE && reader.NamespaceURI == Constants.NS)
                {
                    // The response class comes from an attribute rather than from element text. A
                    // missing or empty attribute leaves the current value unchanged.
                    string responseClassValue = reader.GetAttribute(NodeName.RESPONSE_CLASS);

                    if (responseClassValue != null && responseClassValue.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(responseClassValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.MESSAGE_TEXT && reader.NamespaceURI == Constants.NS)
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.RESPONSE_CODE && reader.NamespaceURI == Constants.NS)
                {
                    string responseCodeValue = reader.ReadString();
                    // The code text is converted through EnumUtil.ParseResponseCode instead of
                    // being stored as a string.
                    responseCode = EnumUtil.ParseResponseCode(responseCodeValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.DESCRIPTIVE_LINK_KEY && reader.NamespaceURI == Constants.NS)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.MESSAGE_XML && reader.NamespaceURI == Constants.NS)
                {
                    // The inner XML is kept as a raw string and is not parsed further.
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.FREE_BUSY_VIEW && reader.NamespaceURI == Constants.NS)
                {
                    // FreeBusyView advances the shared reader itself, so this loop resumes from
                    // wherever that parser stops.
                    freeBusyView = new FreeBusyView(reader);
                }

                // Both the closing tag and a self-closing free/busy response element end the loop.
                if (reader.LocalName == NodeName.FREE_BUSY_RESPONSE && reader.NamespaceURI == Constants.NS && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == NodeName.FREE_BUSY_RESPONSE && reader.NamespaceURI == Constants.NS && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>Gets free/busy information for a meeting participant.</summary>	
        public FreeBusyView FreeBusyView
        {
            get{ return freeBusyView; }
        }
    }
}
