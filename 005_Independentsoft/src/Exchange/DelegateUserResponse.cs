/*
 * Reads one delegate-user response message from an XML reader that is already positioned on its
 * wrapper element. It fills the status fields inherited from Response and, when present, a
 * DelegateUser. The internal constructor runs Parse at once, so the reader moves through the
 * wrapper's children and stops on its closing tag, or on the wrapper itself when it is
 * self-closing.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class DelegateUserResponse : Response
    {
        private DelegateUser delegateUser;

        /// <summary>
        /// Initializes a new instance of the DelegateUserResponse class.
        /// </summary>
        private DelegateUserResponse()
        {	
        }
        
        /// <summary>
        /// Initializes a new instance of the DelegateUserResponse class.
        /// </summary>
        internal DelegateUserResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Gets delegate user. Is null if you have not requested delegate user information.
        /// </summary>
        public DelegateUser DelegateUser
        {
            get{return delegateUser;}
        }

        /// <summary>
        /// Precondition: the reader sits on the wrapper's start element, because ResponseClass is
        /// read from the current node before the loop moves on. A missing or empty attribute leaves
        /// responseClass at its inherited value.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            string attribute = reader.GetAttribute("ResponseClass");

            if (attribute != null && attribute.Length > 0)
            {
                responseClass = EnumUtil.ParseResponseClass(attribute);
            }

            // Only children in the messages namespace are recognised. Unknown elements are stepped
            // over one node at a time by the Read at the bottom of the loop.
            while (!(reader.LocalName == "DelegateUserResponseMessageType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                       // ReadString consumes the text and leaves the reader on the element's end
                       // tag, so the next Read moves past it.
                       messageText = reader.ReadString();
                    }
                    else if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string store = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(store);
                        }
                        else if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                descriptiveLinkKey = reader.ReadString();
                            }
                            else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                messageXml = reader.ReadInnerXml();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "DelegateUser" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // The reader is handed to DelegateUser mid-stream. A later
                                // DelegateUser element in the same message would replace this one.
                                delegateUser = new DelegateUser(reader);
                            }
                        }
                    }
                }

                // A self-closing wrapper has no end tag, so without the IsEmptyElement check the
                // loop would not stop at this element and would read into whatever follows.
                if (reader.LocalName == "DelegateUserResponseMessageType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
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
}
