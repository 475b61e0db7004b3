/*
 * Reads an Exchange Web Services GetUserAvailability SOAP response from a stream into a list of
 * free/busy responses, an optional suggestions response and the server version info. The internal
 * constructor runs Parse once, which moves forward through the XML a node at a time. When Parse
 * meets the GetUserAvailabilityResponse element, it enters nested loops that pass the reader to
 * the FreeBusyResponse and SuggestionsResponse constructors at their start elements. Each loop
 * stops at its element's end tag or when the element is empty. The public constructor builds an
 * instance with no parsed content.
 */
using System.IO;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class AvailabilityResponse
    {
        /// <summary>
        /// Set at declaration, so FreeBusyResponses is an empty list rather than null when no
        /// FreeBusyResponseArray is present or the public constructor is used.
        /// </summary>
        private IList<FreeBusyResponse> freeBusyResponses = new List<FreeBusyResponse>();
        /// <summary>
        /// This field and serverVersionInfo stay null unless their elements appear in the stream.
        /// </summary>
        private SuggestionsResponse     suggestionsResponse;
        private ServerVersionInfo       serverVersionInfo;

        public AvailabilityResponse()
        { 
        }        

        internal AvailabilityResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources, such as a DTD, that
            // the document refers to.
            reader.XmlResolver = null;

            while (reader.Read())
            { 
                if (reader.IsStartElement() && (reader.LocalName == "ServerVersionInfo") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {   
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && (reader.LocalName == "GetUserAvailabilityResponse") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {
                    // Runs until the GetUserAvailabilityResponse end tag. The exit check comes
                    // before reader.Read, so an empty response element ends the loop at once.
                    while (true)
                    {
                        if (reader.IsStartElement() && (reader.LocalName == "FreeBusyResponseArray") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                        {
                            while (true)
                            {
                                if (reader.IsStartElement())
                                {
                                    if ((reader.LocalName == "FreeBusyResponse") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                                    {
                                        FreeBusyResponse freeBusyResponse = new FreeBusyResponse(reader);
                                        freeBusyResponses.Add(freeBusyResponse);
                                    }
                                }

                                // Tested after any FreeBusyResponse is built, so the check applies
                                // to wherever that constructor left the reader. An empty array
                                // element ends the loop without reading further.
                                if ((reader.LocalName == "FreeBusyResponseArray") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                                {                        
                                    if (reader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                    if (reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                }

                                reader.Read();
                            }
                        }
                        else if (reader.IsStartElement() && (reader.LocalName == "SuggestionsResponse") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                        {
                            suggestionsResponse = new SuggestionsResponse(reader);
                        }

                        if ((reader.LocalName == "GetUserAvailabilityResponse") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                        { 
                            if (reader.NodeType == XmlNodeType.EndElement) 
                            { 
                                break; 
                            } 
                            if (reader.IsEmptyElement) 
                            { 
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
            }
        }

        public IList<FreeBusyResponse> FreeBusyResponses
        {
            // Returns the stored list itself, not a copy, so adding or removing items through this
            // property changes this response.
            get { return freeBusyResponses; }
        }

        public SuggestionsResponse SuggestionsResponse
        {
            get { return suggestionsResponse; }
        }

        public ServerVersionInfo ServerVersionInfo
        {
            get { return serverVersionInfo; }
        }
    }
}
