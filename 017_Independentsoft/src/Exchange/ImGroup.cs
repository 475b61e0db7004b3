using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies members of a managed instant messaging (IM) group.
    /// </summary>
    public class ImGroup
    {
        private ItemId groupId;
        private string displayName;
        private string groupType;
        private IList<ItemId> memberCorrelationKey = new List<ItemId>();
        private string smtpAddress;
        private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();

        /// <summary>
        /// Creates new IM group object.
        /// </summary>
        public ImGroup()
        { 
        }

        /// <summary>
        /// Creates new ImGroup object with specified display name.
        /// </summary>
        /// <param name="displayName">Display name of the managed IM group.</param>
        public ImGroup(string displayName)
        {
            this.displayName = displayName;
        }

	    internal ImGroup(XmlTextReader reader, string missileUri)
	    {
		    Parse(reader, missileUri);
	    }

	    /// <summary>
	    /// Reads fields until the ImGroup end tag in the namespace missileUri, which is passed in
	    /// because the element can appear in different namespaces. If that tag never comes, parsing
	    /// runs to the end of the stream.
	    /// </summary>
	    private void Parse(XmlTextReader reader, string missileUri) 
	    {
		    do 
	        {
                if(reader.IsStartElement() && reader.LocalName == "GroupId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    groupId = new ItemId(reader, "GroupId");
                }
                else if(reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    displayName = reader.ReadString();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "GroupType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    groupType = reader.ReadString();
			    }
                else if(reader.IsStartElement() && reader.LocalName == "MemberCorrelationKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    // Inner loop collects every CorrelationKeyValue until MemberCorrelationKey
				    // closes. Keys are added to the list, so parsing twice would add duplicates.
				    // An empty MemberCorrelationKey element ends the loop at once.
				    do
				    {
					    if(reader.IsStartElement() && reader.LocalName == "CorrelationKeyValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					    {
						    ItemId itemId = new ItemId(reader, "CorrelationKeyValue");
						    memberCorrelationKey.Add(itemId);
					    }

					    // This test runs on the same node as the start-element check, so a
					    // self-closing element exits without reading further.
					    if(reader.LocalName == "MemberCorrelationKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
					    }
				    }
				    while(reader.Read());
			    }
                else if(reader.IsStartElement() && reader.LocalName == "SmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
			    {
				    smtpAddress = reader.ReadString();
			    }

                // After the inner loop the reader sits on the MemberCorrelationKey end, which is
                // not the ImGroup end, so the outer loop keeps going.
                if(reader.LocalName == "ImGroup" && reader.NamespaceURI == missileUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) 
			    {
				    break;
			    }
		    }
		    while(reader.Read());	 
	    }

        /// <summary>
        /// Get a string that represents ImGroup object.
        /// </summary>
        /// <returns>Display name of the IM group, or a value of ToString() if the display name is empty..</returns>
        public override string ToString()
        {
          	// Returns the type name while no display name is set.
          	if(displayName != null)
            {
                return displayName;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets the unique identifier for the IM group.
        /// </summary>
        public ItemId GroupId
        {
            get{return groupId;}
        }

        /// <summary>
        /// Gets the name of the IM group.
        /// </summary>
        public string DisplayName
        {
            get{return displayName;}     
        }

        /// <summary>
        /// Gets the value that indicates the IM group type.
        /// </summary>
        public string GroupType
        {
            get{return groupType;}
        }

        /// <summary>
        /// Gets the correlation key for IM group members. The correlation key is a unique identifier that can be used to determine when one IM group member that is referenced by different IM groups is the same member.
        /// </summary>
        public IList<ItemId> MemberCorrelationKey
        {
            get{return memberCorrelationKey;}
        }

        /// <summary>
        /// Gets a value that indicates the SMTP address of the IM group.
        /// </summary>
        public string SmtpAddress
        {
            get{return smtpAddress;}
        }

        /// <summary>
        /// Gets extended properties for the IM group.
        /// </summary>
        public ExtendedPropertyList ExtendedProperties
        {
            get{return extendedProperties;}
        }
    }
}
