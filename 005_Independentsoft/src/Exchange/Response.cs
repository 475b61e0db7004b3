/*
 * Holds the status of one service reply (class, code, text, raw MessageXml and link key) and can
 * read these values from XML. Subclasses either call the reader constructor with the name of their
 * wrapping element or, as ConversationItemResponse does, use the parameterless constructor and
 * assign the internal fields themselves. All properties are read-only except ServerVersionInfo,
 * whose public setter lets the value be attached after parsing.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
        public class Response
        {
                /// <summary>
                /// These fields are internal rather than private so that subclass parsers in this
                /// assembly can assign them directly.
                /// </summary>
                internal ResponseClass responseClass;
                internal ResponseCode responseCode;
                internal string message;
                internal string xmlMessage;
                internal string descriptiveLinkKey;
                internal ServerVersionInfo serverVersionInfo;

                internal Response()
                {
                }

                /// <summary>
                /// The loop advances one node per pass and stops at an element named by name in the
                /// messages namespace that is either an end tag or self-closing. Elements of
                /// interest are matched anywhere before that point, whatever their depth.
                /// </summary>
                internal Response(System.Xml.XmlTextReader reader, string name)
                {
                        // Taken from the element the reader starts on; a later ResponseMessage
                        // attribute overwrites it.
                        string value = reader.GetAttribute("ResponseClass");

                        if (value != null && value.Length > 0)
                        {
                                responseClass = Util.Parse(value);
                        }

                        while (true)
                        {
                                // A nested ResponseMessage carries its own ResponseClass, which
                                // replaces the outer value when present; a missing or empty
                                // attribute keeps the value read before.
                                if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                        value = reader.GetAttribute("ResponseClass");

                                        if (value != null && value.Length > 0)
                                        {
                                                responseClass = Util.Parse(value);
                                        }
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                        message = reader.ReadString();
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                        string code = reader.ReadString();
                                        responseCode = Util.ConvertToResponseCode(code);
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                        descriptiveLinkKey = reader.ReadString();
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                        // ReadInnerXml keeps the child markup as a raw string
                                        // instead of parsing it.
                                        xmlMessage = reader.ReadInnerXml();
                                }

                                // IsEmptyElement covers a self-closing element of that name, which
                                // has no separate end tag to wait for.
                                if (reader.LocalName == name && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                        break;
                                }

                                reader.Read();
                        }
                }

                public ResponseClass ResponseClass
                {
                        get { return responseClass; }
                }

                public ResponseCode ResponseCode
                {
                        get { return responseCode; }
                }

                public string Message
                {
                        get { return message; }
                }

                public string XmlMessage
                {
                        get { return xmlMessage; }
                }

                public string DescriptiveLinkKey
                {
                        get { return descriptiveLinkKey; }
                }

                public ServerVersionInfo ServerVersionInfo
                {
                        get { return serverVersionInfo; }
                        set { serverVersionInfo = value; }
                }
        }
}
