/*
 * Parses a FindMessageTrackingReport response from a stream, collecting diagnostic strings and
 * message tracking search results. Init reads every node in the stream and records the server
 * version header. Inside the response message element, a loop reads the status fields and hands
 * the Diagnostics and MessageTrackingSearchResults containers to nested loops, each of which runs
 * until its own container closes. The two lists are filled during parsing and then exposed through
 * properties.
 */
namespace Independentsoft.Exchange
{
    using System.Collections.Generic;
    using System.Xml;
    using System.IO;
    
    /// <summary>
    /// Represents a FindMessageTrackingReport response.
    /// </summary>
    public class FindMessageTrackingReportResponse : Response
    {
        /// <summary>
        /// Holds the MessageXmlCharacterReplacement attribute of the response message; it stays
        /// null when the attribute is absent or empty.
        /// </summary>
        internal string messageXmlEncoding;
           
        /// <summary>
        /// Created empty, so the property never returns null; items are appended in document order
        /// and never cleared, so a second response message in the stream would add to the same
        /// list.
        /// </summary>
        IList<MessageTrackingSearchResult> messageTrackingSearchResults = new List<MessageTrackingSearchResult>();
        /// <summary>
        /// Gets one entry per Types-namespace string element inside Diagnostics, in document order.
        /// </summary>
        IList<string> diagnostics = new List<string>();
        
        /// <summary>
        /// Outside the class, instances can only be built from a response stream through the
        /// internal constructor.
        /// </summary>
        private FindMessageTrackingReportResponse()
        {
        }
     
        internal FindMessageTrackingReportResponse(Stream stream)
        {
            Init(stream);
        }

        private void Init(Stream stream)
        {
            string code = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs
            // referenced by the response.
            reader.XmlResolver = null;

            while(reader.Read())
            {
                if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Namespace.Types)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    // Moves to the next node without running the message check, because this node
                    // was the version header.
                    continue;
                }

                if(reader.IsStartElement() && reader.LocalName== "FindMessageTrackingReportResponseMessage" && reader.NamespaceURI == Namespace.Messages)
                {
                    string messageCode = reader.GetAttribute("MessageXmlCharacterReplacement");
                
                    if(messageCode != null && messageCode.Length > 0)
                    {
                        messageXmlEncoding = messageCode;
                    }

                    // Reads the message's children node by node until the message element closes;
                    // IsStartElement skips whitespace and comments before each test.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Namespace.Messages)
                        {
                            code = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(code);
                        }
                        else if(reader.IsStartElement() && reader.LocalName =="MessageText" && reader.NamespaceURI == Namespace.Messages)
                        {
                            message = reader.ReadString();                    
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Namespace.Messages)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Namespace.Messages)
                        {
                            xmlMessage = reader.ReadInnerXml();
                        }else if(reader.IsStartElement() && reader.LocalName == "Diagnostics" && reader.NamespaceURI == Namespace.Messages)
                        {
                            // Collects the text of each string child until the Diagnostics
                            // container closes. For example, two string children "a" and "b" add
                            // "a" and then "b".
                            while(true)
                            {
                                if(reader.IsStartElement() && reader.LocalName == "string" && reader.NamespaceURI == Namespace.Types) 
                                {      
                                    string diagnostic = reader.ReadString();   
                                    diagnostics.Add(diagnostic);                            
                                }
                        
                                if(reader.LocalName == "Diagnostics" && reader.NamespaceURI == Namespace.Messages)
                                {                            
                                    // A self-closing Diagnostics element ends the loop on its
                                    // first pass and adds nothing.
                                    if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                                    {
                                        break;
                                    }
                                }
                        
                                reader.Read();               
                            }                    
                        }else if(reader.IsStartElement() && reader.LocalName == "MessageTrackingSearchResults" && reader.NamespaceURI == Namespace.Messages)
                        {
                            // Builds one MessageTrackingSearchResult per matching child element,
                            // which reads that element from the shared reader, and stops when the
                            // container element closes.
                            while(true)
                            {     
                                // Only elements in the Types namespace are taken; other children
                                // are stepped over by the Read at the bottom of the loop.
                                if(reader.IsStartElement() && reader.LocalName == "MessageTrackingSearchResult" && reader.NamespaceURI == Namespace.Types) 
                                {                                                        
                                    MessageTrackingSearchResult result = new MessageTrackingSearchResult(reader);
                                    messageTrackingSearchResults.Add(result);
                                }
                        
                                if(reader.LocalName == "MessageTrackingSearchResults" && reader.NamespaceURI == Namespace.Messages)
                                {                            
                                    // An empty MessageTrackingSearchResults element exits
                                    // immediately and leaves the list empty.
                                    if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                                    {
                                        break;
                                    }
                                }
                        
                                reader.Read();                           
                            }                    
                        }
                
                        if(reader.LocalName == "FindMessageTrackingReportResponseMessage" && reader.NamespaceURI == Namespace.Messages)
                        {
                            // Ends parsing of the message on its closing tag, or immediately when
                            // the message element is self-closing.
                            if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
            }
        }
     
        /// <summary>
        /// Gets diagnostics.
        /// </summary>
        public IList<string> Diagnostics
        {
            get
            {
                // Returns the list itself, so changes made by the caller show up in this response
                // object.
                return diagnostics;
            }
        }

        /// <summary>
        /// Gets result.
        /// </summary>
        public IList<MessageTrackingSearchResult> MessageTrackingSearchResults
        {
            get
            {
                // Returns the live list; it is empty if the response held no tracking results.
                return messageTrackingSearchResults;
            }
        }
    }
}
