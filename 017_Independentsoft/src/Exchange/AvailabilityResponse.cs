/*
 * Reads an Exchange availability reply from a stream into server version info, a list of free/busy
 * responses and an optional suggestions block. The internal constructor scans the whole stream
 * once with a single XmlTextReader. It hands each recognized start element to the matching child
 * type's reader constructor, passing the same reader positioned on that element. After parsing,
 * the data is exposed only through read-only getters.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an availability response.
    /// </summary>
    public class AvailabilityResponse
    {
        /// <summary>
        /// Created at declaration, so FreeBusyResponses is empty rather than null when the reply
        /// has no FreeBusyResponseArray or the public constructor is used.
        /// </summary>
        private IList<FreeBusyResponse> freeBusyResponses=new List<FreeBusyResponse>();
        private SuggestionsResponse suggestionsResponse;
        private ServerVersionInfo serverVersionInfo;
        
        /// <summary>
        /// Leaves SuggestionsResponse and ServerVersionInfo null and the free/busy list empty.
        /// </summary>
        public AvailabilityResponse()
        {
	    }

	    internal AvailabilityResponse(Stream content)
        {
            Parse(content);
        }
	
	    private void Parse(Stream content)
        {
		    XmlTextReader reader= new XmlTextReader(content);
		    // A null resolver stops the reader from fetching external resources, such as DTDs,
		    // that the reply refers to.
		    reader.XmlResolver = null;
		
		    while(reader.Read())
            {
			    // ServerVersionInfo is matched in the types namespace, while the availability
			    // elements use the messages namespace; a same-named element in another namespace
			    // is ignored.
			    if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
				    serverVersionInfo = new ServerVersionInfo(reader);
			    }
                else if(reader.IsStartElement() && reader.LocalName == "GetUserAvailabilityResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
			    {
                    // Walks the nodes inside GetUserAvailabilityResponse until its end or empty element, collecting
                    // free/busy entries and the suggestions block.
                    while(true)
				    {
					    if(reader.IsStartElement() && reader.LocalName == "FreeBusyResponseArray" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					    {
                            // Stops on the array's end tag, or at once on an empty
                            // FreeBusyResponseArray start tag, so an empty array adds no entries.
                            while(true)
                            {
                                if(reader.IsStartElement() && reader.LocalName == "FreeBusyResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
						            FreeBusyResponse val = new FreeBusyResponse(reader);
						            freeBusyResponses.Add(val);
                                }

                                if(reader.LocalName == "FreeBusyResponseArray" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Read();
                            }
					    }else if(reader.IsStartElement() && reader.LocalName == "SuggestionsResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					    {
						    // If several SuggestionsResponse elements appear, each replaces the
						    // previous one and only the last is kept.
						    suggestionsResponse = new SuggestionsResponse(reader);
					    }
						
					    if(reader.LocalName == "GetUserAvailabilityResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {		
						    break;
					    }

                        reader.Read();
				    }					
			    }
		    }
        }

        /// <summary>
        /// Gets a list of free busy responses.
        /// </summary>
        public IList<FreeBusyResponse> FreeBusyResponses
        {
            get{return freeBusyResponses;}
        }

        public SuggestionsResponse SuggestionsResponse
        {
            get{return suggestionsResponse;}
        }

        public ServerVersionInfo ServerVersionInfo
        {
            get{return serverVersionInfo;}
        }
    }
}
