/*
 * Reads an Exchange Web Services GetInboxRules reply from a stream into server version details,
 * the response class, code, message, error details, a flag for the Outlook rule blob and a list of
 * Rule objects. The internal constructor passes the stream straight to ParseResponse, so an
 * instance is either fully read or the exception thrown while reading reaches the caller.
 * ParseResponse makes one forward pass over the document. Outside the GetInboxRulesResponse
 * element it picks up only ServerVersionInfo. Inside that element a nested loop reads child nodes
 * until the element ends, and a further loop gathers the Rules container. The two public
 * properties only return what parsing stored.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents response of GetRules request.
    /// </summary>
    public class GetRulesResponse : Response
    {
        /// <summary>
        /// Text of the ErrorCode element; stays null when the reply has none.
        /// </summary>
        internal string suggestedValue;
        /// <summary>
        /// Raw inner markup of InnerErrorInfo, kept as an XML string and not parsed further.
        /// </summary>
        internal string innerErrorInfo;

        /// <summary>
        /// Defaults to false and stays false when OutlookRuleBlobExists is missing or empty.
        /// </summary>
        private bool outlookRuleBlobExists;
        /// <summary>
        /// Created empty up front, so Rules is never null, even when the reply has no Rules
        /// element.
        /// </summary>
        private IList<Rule> rules = new List<Rule>();

        /// <summary>
        /// Private, so code outside the class can create an instance only through the stream
        /// constructor.
        /// </summary>
        private GetRulesResponse()
        {

        }

        internal GetRulesResponse(System.IO.Stream streamResponse)
        {
            ParseResponse(streamResponse);
        }

        private void ParseResponse(System.IO.Stream streamResponse)
        {
            // Holds the raw ResponseCode text; the parsed value goes to the field of the same
            // name, which is reached through this because the local shadows it.
            string responseCode = null;

            XmlTextReader reader = new XmlTextReader(streamResponse);
            // With no resolver, external DTDs and entities referenced by the document are not
            // fetched while reading.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // IsStartElement first moves to the next content node, so whitespace and comments
                // left after Read are skipped before the name checks.
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                    }
                    else if (reader.LocalName == "GetInboxRulesResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // The attribute is read while the reader still sits on the start tag,
                        // before the inner loop moves it on.
                        string responseClass = reader.GetAttribute("ResponseClass");

                        if (responseClass != null && responseClass.Length > 0)
                        {
                            this.responseClass = Enums.GetResponseClass(responseClass);
                        }

                        // Each pass tests the current node, and the Read at the bottom advances
                        // one node. The loop ends on this element's end tag or, for a self-closing
                        // element, at once.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                responseCode = reader.ReadString();
                                this.responseCode = EnumUtil.ParseResponseCode(responseCode);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                message = reader.ReadString();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "InnerErrorInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                innerErrorInfo = reader.ReadInnerXml();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // The ErrorCode element fills suggestedValue, not the response code;
                                // the response code comes only from ResponseCode.
                                suggestedValue = reader.ReadString();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "OutlookRuleBlobExists" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                string outlookRuleBlobExistsString = reader.ReadString();

                                if (outlookRuleBlobExistsString != null && outlookRuleBlobExistsString.Length > 0)
                                {
                                    // Boolean.Parse accepts only true or false, ignoring case and
                                    // surrounding white space; any other text throws
                                    // FormatException and ends parsing.
                                    this.outlookRuleBlobExists = Boolean.Parse(outlookRuleBlobExistsString);
                                }
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "Rules" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // Gathers each Rule child until the container ends. For a
                                // self-closing <Rules/> the first pass finds no Rule, fails the
                                // EndElement test, passes the IsEmptyElement test and breaks
                                // without reading, since no end tag would follow.
                                while (true)
                                {
                                    if (reader.IsStartElement() && reader.LocalName == "Rule" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        // The Rule constructor reads from the same reader, so the
                                        // end-tag checks below see the node where it leaves the
                                        // reader.
                                        Rule rule = new Rule(reader);
                                        rules.Add(rule);
                                    }

                                    if (reader.LocalName == "Rules" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        if (reader.LocalName == "Rules" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement == true)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }

                            // Both tests are needed: a normal element ends on its EndElement node,
                            // while a self-closing GetInboxRulesResponse never produces one and is
                            // caught by IsEmptyElement.
                            if (reader.LocalName == "GetInboxRulesResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else
                            {
                                if (reader.LocalName == "GetInboxRulesResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement == true)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether blob is available.
        /// </summary>
        public bool OutlookRuleBlobExists
        {
            get
            {
                return outlookRuleBlobExists;
            }
        }

        /// <summary>
        /// Gets rules.
        /// </summary>
        public IList<Rule> Rules
        {
            get
            {
                return rules;
            }
        }
    }
}
