/*
 * Reads an Exchange Web Services SOAP reply from a stream once, at construction, and exposes the
 * password expiration date it carries. Parse walks the whole document with a forward-only XML
 * reader. It takes the server version info from the types namespace, and within the response
 * element of the messages namespace it reads the response class, code, message text, link key,
 * message XML and the date. The status fields it sets are not declared here and come from the
 * Response base class. The date property is read-only and keeps its default when the reply holds
 * no date.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a GetPasswordExpirationDate response.
	/// </summary>
	public class GetPasswordExpirationDateResponse : Response
	{
        /// <summary>
        /// DateTime.MaxValue is what the property returns when the reply has no
        /// PasswordExpirationDate element or that element is empty.
        /// </summary>
        private DateTime passwordExpirationDate = DateTime.MaxValue;

        /// <summary>
        /// Being private, this constructor leaves parsing a stream as the only way for other code
        /// to get an instance.
        /// </summary>
        private GetPasswordExpirationDateResponse()
        { 
        
        }

        internal GetPasswordExpirationDateResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With DTD processing prohibited, the reader throws on a DOCTYPE declaration instead
            // of processing it.
            reader.DtdProcessing = DtdProcessing.Prohibit;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "GetPasswordExpirationDateResponse" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    string class1 = reader.GetAttribute("ResponseClass");

                    if (class1 != null && class1.Length > 0)
                    {
                        // Parsing ignores case, and a value that names no ResponseClass member
                        // throws an ArgumentException out of the constructor.
                        responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), class1, true);
                    }

                    // The status fields and the date are read only inside the response element, and
                    // the loop runs until it closes.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Service.MessagesNamespace)
                        {
                            messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Service.MessagesNamespace)
                        {
                            string value = reader.ReadString();
                            // Like the response class, the code is matched without regard to case,
                            // and an unknown name throws.
                            responseCode = (ResponseCode)Enum.Parse(typeof(ResponseCode), value, true);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Service.MessagesNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Service.MessagesNamespace)
                        {
                            // ReadInnerXml keeps the child markup as a raw string and moves the
                            // reader past the element.
                            messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PasswordExpirationDate" && reader.NamespaceURI == Service.MessagesNamespace)
                        {
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                // Invariant culture keeps the parse independent of the machine's
                                // regional settings.
                                passwordExpirationDate = DateTime.Parse(value, CultureInfo.InvariantCulture);
                            }
                        }

                        // Stops on the response end tag or a self-closing response, so an empty one
                        // leaves every field at its default.
                        if (reader.LocalName == "GetPasswordExpirationDateResponse" && reader.NamespaceURI == Service.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // One node per pass, so every descendant of the response is tested against
                        // the names above.
                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the password expiration date.
        /// </summary>
        public DateTime PasswordExpirationDate
        {
            get
            {
                // Returns MaxValue if the reply set no date.
                return passwordExpirationDate;
            }
        }
	}
}
