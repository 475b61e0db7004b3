/*
 * Reads one IM group info response from a reader that the caller has already positioned on the
 * response element. It fills the Response status fields and the ImGroup, then stops at that
 * element's end tag, leaving the shared reader for the caller to continue with.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the result of the operation of getting information about a managed IM group.
    /// </summary>
    public class ImGroupInfoResponse : Response
    {
        /// <summary>
        /// Null when the response carries no ImGroup element in the messages namespace.
        /// </summary>
        private ImGroup imGroup;

        private ImGroupInfoResponse() : base()
        { 
        }

	    internal ImGroupInfoResponse(XmlTextReader reader, string responseElementName) : base()
	    {
		    Parse(reader, responseElementName);
	    }

	    private void Parse(XmlTextReader reader, string responseElementName) 
	    {
            // Read before the loop because only the starting node is the response element. Once
            // the reader advances, this attribute is no longer on the current node.
            string result = reader.GetAttribute("ResponseClass");

            if(result != null && result.Length > 0)
            {
                responseClass = Enums.GetResponseClass(result);
            }

		    do 
	        {
                if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    result = reader.ReadString();
                    responseCode = ResponseCodeMessages.ParseResponseCode(result);
                }
                else if(reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages") 
			    {
				    message = reader.ReadString();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages") 
			    {
				    descriptiveLinkKey = reader.ReadString();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages") 
			    {
				    xmlMessage = reader.ReadInnerXml();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "ImGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Passing the messages namespace makes ImGroup stop at its own ImGroup end tag
                    // in that namespace, so this loop picks up just after the group.
                    imGroup = new ImGroup(reader, "http://schemas.microsoft.com/exchange/services/2006/messages");
                }

                // Ends at the closing response tag. If the response element is empty and carries
                // only a ResponseClass attribute, the loop ends on its first pass with only
                // responseClass set.
                if(reader.LocalName == responseElementName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) 
			    {
				    break;
			    }
		    }
		    while(reader.Read());	 
	    }

        /// <summary>
        /// Gets the information about managed IM group.
        /// </summary>
        public ImGroup ImGroup
        {
            get{return imGroup;}
        }
    }
}
