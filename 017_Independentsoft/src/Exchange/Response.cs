/*
 * Holds the status fields common to web service responses and can parse them from an XML reader.
 * The parsing constructor reads the ResponseClass attribute from the current element. It then
 * scans forward, picking up MessageText, ResponseCode, DescriptiveLinkKey and MessageXml in the
 * messages namespace, until it reaches the end of the named element. The fields are internal so
 * derived responses can fill them with their own parsers.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a generic web service response.
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Keeps its default value when the ResponseClass attribute is absent or empty.
        /// </summary>
        internal ResponseClass responseClass;
        internal ResponseCode responseCode;
        internal string message;
        internal string xmlMessage;
        internal string descriptiveLinkKey;
        /// <summary>
        /// Neither Parse nor the constructors assign this; it is filled only through the setter.
        /// </summary>
        internal ServerVersionInfo serverVersionInfo;

        /// <summary>
        /// Leaves every field at its default; derived classes such as ConversationItemResponse use
        /// it and assign the internal fields themselves.
        /// </summary>
        internal Response()
        {
        }

        /// <summary>
        /// name is the local name of the element the reader is on, and the loop stops only at that
        /// element's end tag, or at the element itself if it is empty.
        /// </summary>
        internal Response(XmlTextReader reader, string name)
        {
            Parse(reader, name);
        }

        private void Parse(XmlTextReader reader, string name)
        {
            // Must be read before the loop, while the reader is still on the element carrying the
            // attribute.
            string responseClassString = reader.GetAttribute("ResponseClass");

            if (responseClassString != null)
            {
                if (responseClassString.Length > 0)
                {
                    responseClass = Enums.GetResponseClass(responseClassString);
                }
            }

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "MessageText")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        message = reader.ReadString();
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseCode")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        string responseCodeString = reader.ReadString();
                        // The text is converted to the enum by EnumUtil; this class does not check
                        // the result.
                        responseCode = EnumUtil.ParseResponseCode(responseCodeString);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        descriptiveLinkKey = reader.ReadString();
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageXml")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {                      
                        xmlMessage = reader.ReadInnerXml();
                    }
                }
                
                // Only a matching name in the messages namespace ends the loop. Same-named
                // elements from other namespaces are read past.
                if (reader.LocalName == name && reader.NamespaceURI == Constants.MessagesNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // For a self-closing element such as <m:X ResponseClass="Error"/> with name "X",
                // this stops on the first pass, right after the attribute is read, leaving
                // message, descriptive link key and XML message null.
                if (reader.LocalName == name && reader.NamespaceURI == Constants.MessagesNamespace && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the response class.
        /// </summary>
        public ResponseClass ResponseClass
        {
            get 
            {
                return responseClass;
            }
        }

        /// <summary>
        /// Gets the response code.
        /// </summary>
        public ResponseCode ResponseCode
        {
            get 
            {
                return responseCode;
            } 
        }

        /// <summary>
        /// Gets the response message.
        /// </summary>
        public string Message
        {
            get 
            {
                return message;
            }            
        }

        /// <summary>
        /// Gets the XML message.
        /// </summary>
        public string XmlMessage
        {
            get 
            {
                return xmlMessage;
            }            
        }
        
        /// <summary>
        /// Gets the descriptive link key.
        /// </summary>
        public string DescriptiveLinkKey
        {
            get 
            {
                return descriptiveLinkKey;
            }            
        }

        /// <summary>
        /// Gets or sets the server version information.
        /// </summary>
        public ServerVersionInfo ServerVersionInfo
        {
            get
            {
                return serverVersionInfo;
            }
            set 
            {
                serverVersionInfo = value;
            }
        }
    }
}
