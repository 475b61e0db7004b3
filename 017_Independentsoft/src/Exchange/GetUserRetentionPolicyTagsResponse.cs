/*
 * Parses a retention policy tags response from an XML stream at construction, setting the
 * inherited status fields and collecting tag objects. The outer loop handles the flat status
 * elements by local name and namespace. When it meets the Responses element, an inner loop steps
 * node by node through its contents and hands each RetentionPolicyTag element to that type's
 * reader-based constructor. The tags are appended in document order, and control returns to the
 * outer loop once the end of Responses is reached.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the <b>GetUserRetentionPolicyTags</b> response.
	/// </summary>
    public class GetUserRetentionPolicyTagsResponse : Response
    {
		/// <summary>
		/// The list is created up front, so a response with no tags yields an empty list rather
		/// than null.
		/// </summary>
		private IList<RetentionPolicyTag> retentionPolicyTags = new List<RetentionPolicyTag>();

        private GetUserRetentionPolicyTagsResponse()
        {
        }

        internal GetUserRetentionPolicyTagsResponse(Stream stream) 
        {
            Parse(stream);
        }

		/// <summary>
		/// List of retention policy tags.
		/// </summary>
		public IList<RetentionPolicyTag> RetentionPolicyTags
		{
			get{return retentionPolicyTags;}
		}

        private void Parse(Stream stream) 
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Disabling the resolver stops the reader from fetching external DTDs or entities
            // named in the document.
            reader.XmlResolver = null;
            
            while (reader.Read()) 
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Namespace.MESSAGES) 
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.GET_USER_RETENTION_POLICY_TAGS_RESPONSE && reader.NamespaceURI == Namespace.TYPES) 
                {
                    string responseClassAttribute = reader.GetAttribute("ResponseClass");

                    if (responseClassAttribute != null && responseClassAttribute.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(responseClassAttribute);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.RESPONSE_CODE && reader.NamespaceURI == Namespace.TYPES)
                {
                    // Unlike the photo response, the text is passed to the parser without checking
                    // it first.
                    responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.MESSAGE_TEXT && reader.NamespaceURI == Namespace.TYPES) 
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.DESCRIPTIVE_LINK_KEY && reader.NamespaceURI == Namespace.TYPES) 
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.MESSAGE_XML && reader.NamespaceURI == Namespace.TYPES) 
                {
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.RESPONSES && reader.NamespaceURI == Namespace.TYPES) 
                {
                    // The inner loop moves the reader itself with Read, so the outer loop resumes
                    // after the closing Responses node.
                    while (true)
                    {
                        // The tag elements sit in the messages namespace, even though their
                        // Responses container is in the types namespace.
                        if (reader.IsStartElement() && reader.LocalName == "RetentionPolicyTag" && reader.NamespaceURI == Namespace.MESSAGES) 
                        {
							RetentionPolicyTag retentionPolicyTag = new RetentionPolicyTag(reader);
							retentionPolicyTags.Add(retentionPolicyTag);
                        }

                        // This check also runs on the first pass, so a self-closing Responses
                        // element exits at once with no tags added.
                        if (reader.LocalName == Tag.RESPONSES && reader.NamespaceURI == Namespace.TYPES && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }      
    }
}
