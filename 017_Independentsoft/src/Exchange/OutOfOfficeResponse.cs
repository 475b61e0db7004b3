/*
 * Builds an out-of-office response by streaming over a service reply with an XML reader. Parsing
 * fills the server version, response class, message, response code, descriptive link key and
 * message XML fields of the Response base, plus the reply and external audience held here. Outside
 * code cannot create an instance directly; the internal stream constructor parses at once, so both
 * properties expose state fixed at construction. Inside the element named by VersionElement, a
 * second loop walks nodes until that element closes.
 */
using System.IO; 
using System.Xml;

namespace Independentsoft.Exchange
{
    public class OutOfOfficeResponse : Response
    {
        private OutOfOffice outOfOffice;
        /// <summary>
        /// Keeps its enum default when the external audience element is absent or has empty text.
        /// </summary>
        private ExternalAudience externalAudience;

        /// <summary>
        /// Stops outside code from creating an instance that holds no parsed data.
        /// </summary>
        private OutOfOfficeResponse()
        {

        }

        internal OutOfOfficeResponse(Stream stream)
        {
            // Parsing runs immediately and reads the stream forward to its end.
            Parse(stream);
        }
        
        private void Parse(Stream stream)
        {
            string textOutHasRead = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, external resources such as DTDs referenced by the reply are not
            // fetched.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfoElement && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.VersionElement && reader.NamespaceURI == Constants.ServicesNamespace)
                {
                    // The attribute is read from the start tag before the inner loop moves the
                    // reader off it.
                    string versionInfoAttribute = reader.GetAttribute(Constants.VersionAdjectiveAttribute);
                    // An absent or empty ResponseClass attribute leaves the class at its default
                    // instead of passing an empty string to the parser.
                    if (versionInfoAttribute != null && versionInfoAttribute.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(versionInfoAttribute);
                    }

                    // The current node is tested before each advance, so the version start element
                    // itself is checked first, and an empty version element ends the loop at once.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.MessageTextElement && reader.NamespaceURI == Constants.ServicesNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCodeElement && reader.NamespaceURI == Constants.ServicesNamespace)
                        {
                            textOutHasRead = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(textOutHasRead);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKeyElement && reader.NamespaceURI == Constants.ServicesNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXmlElement && reader.NamespaceURI == Constants.ServicesNamespace)
                        {
                            // Takes the element's whole inner markup as one string instead of
                            // parsing it.
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.OutOfOfficeReplyElement && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            outOfOffice = new OutOfOffice(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ExternalAudienceElement && reader.NamespaceURI == Constants.ServicesNamespace)
                        {
                            string textExternalAudience = reader.ReadString();
                            if (textExternalAudience != null && textExternalAudience.Length > 0)
                            {
                                externalAudience = EnumUtil.ParseExternalAudience(textExternalAudience);
                            }
                        }

                        // The loop stops only on this element's end tag or on its start tag when
                        // it is empty. Any other node, including a child's end tag left by
                        // ReadString, falls through to a single Read.
                        if (reader.LocalName == Constants.VersionElement && reader.NamespaceURI == Constants.ServicesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
            }
        }

        public OutOfOffice OutOfOffice
        {
            // Stays null when the reply contained no out-of-office reply element.
            get { return outOfOffice;}
        }

        public ExternalAudience ExternalAudience
        {
            get { return externalAudience; }
        }

    }
}
