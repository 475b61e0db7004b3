/*
 * Builds a mail-tips reply from an XML response stream by walking it once with a forward-only
 * reader. The constructor runs Parse, which fills the status fields held by the Response base
 * class: server version, response class, code, message text and raw message XML. Parse also keeps
 * the Bias attribute as a time-zone string and hands each mail-tips message element to
 * MailTipsResponse, collecting the results in a list. The nested loops all advance the same
 * reader, so each loop must stop on its own end tag before the loop around it reads on.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class GetMailTipsResponse : Response
	{
        /// <summary>
        /// Holds the Bias attribute text exactly as received, for example "-60"; it stays null when
        /// the attribute is missing or empty.
        /// </summary>
        internal string timeZone;

        /// <summary>
        /// Created empty at construction, so MailTipsResponses returns an empty list rather than
        /// null when the reply has no messages; entries keep document order.
        /// </summary>
        private IList<MailTipsResponse> mailTips = new List<MailTipsResponse>();
        
        private GetMailTipsResponse()
        {
        }

        /// <summary>
        /// Parsing runs entirely inside the constructor, so every field is set before the object is
        /// returned.
        /// </summary>
        internal GetMailTipsResponse(Stream stream)
        {
            Parse(stream);
        }
        
        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, external resources referenced by the reply are not fetched.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // ServerVersionInfo is matched at any depth, outside the response element too;
                // continue skips the remaining checks for this node.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Constants.TypeNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                // Response fields are only read inside the message-namespace GetMailTipsResponse
                // element; anything outside it is ignored apart from ServerVersionInfo.
                if(reader.IsStartElement() && reader.LocalName == "GetMailTipsResponse" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    if (reader.GetAttribute("ResponseClass") != null)
                    {
                        // The attribute value is set first; a ResponseClass child element met in
                        // the inner loop overwrites it.
                        responseClass = Enums.GetResponseClass(reader.GetAttribute("ResponseClass"));
                    }

                    string dateTime = reader.GetAttribute("Bias");

                    if (dateTime != null)
                    {
                        // A present but empty Bias, as in Bias="", leaves timeZone unchanged
                        // rather than storing an empty string.
                        if (dateTime.Length > 0)
                        {
                            timeZone = dateTime;
                        }
                    }

                    // This inner loop ends only at the GetMailTipsResponse end tag, or at once when
                    // it is empty, then the outer Read loop resumes.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ResponseClass" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            // ReadString leaves the reader on this element's end tag, so the end
                            // check below does not match and the following Read moves on.
                            responseClass = Enums.GetResponseClass(reader.ReadString());
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            string code = reader.ReadString();

                            responseCode = EnumUtil.ParseResponseCode(code);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            // ReadInnerXml returns the child markup as a string and leaves the
                            // reader on the node after the MessageXml end tag.
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MailTipsResponseMessages" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            while (true)
                            {
                                // Each message element is handed to MailTipsResponse along with
                                // the shared reader, and the result is appended in the order the
                                // elements appear.
                                if (reader.IsStartElement() && reader.LocalName == "MailTipsResponseMessage" && reader.NamespaceURI == Constants.MessageNamespace)
                                {
                                    MailTipsResponse mailTip = new MailTipsResponse(reader);
                                    mailTips.Add(mailTip);
                                }

                                // An empty MailTipsResponseMessages element satisfies this test on
                                // the first pass, leaving the list empty.
                                if (reader.LocalName == "MailTipsResponseMessages" && reader.NamespaceURI == Constants.MessageNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // Without this end check the inner loop would read past GetMailTipsResponse and never
                        // stop until the reader failed.
                        if (reader.LocalName == "GetMailTipsResponse" && reader.NamespaceURI == Constants.MessageNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }
        
        public IList<MailTipsResponse> MailTipsResponses
        {
            get
            {
                return mailTips;
            }
        }
    }
}
