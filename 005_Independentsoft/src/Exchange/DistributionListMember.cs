/*
 * Holds one member of a distribution list: an optional key, a mailbox and a status. Members are
 * either built directly or read from XML through the internal reader constructor, and ToXml writes
 * them back out. Parse reads forward from the reader's position, picking up Mailbox and Status
 * children, until it reaches the Member element's end. ToXml writes Key only when it is set and
 * Status only when it is not None.
 */
namespace Independentsoft.Exchange
{
	public class DistributionListMember
	{
	
		private string key;
		private Mailbox mailbox;
		/// <summary>
		/// None is the default and means "not set"; ToXml leaves the Status element out for it.
		/// </summary>
		private DistributionListMemberStatus status = DistributionListMemberStatus.None;
	    
		public DistributionListMember()
		{
			
		}
	
		public DistributionListMember(Mailbox mailbox)
		{
			this.mailbox = mailbox;           
		}
	
		public DistributionListMember(Mailbox mailbox, DistributionListMemberStatus status)
		{
			this.mailbox = mailbox;  
			this.status = status; 
		}

		/// <summary>
		/// The reader should be positioned on the Member start element, because the Key attribute
		/// is read from the current node.
		/// </summary>
		internal DistributionListMember(System.Xml.XmlTextReader reader)
		{
			Parse(reader);
		}

	    private void Parse(System.Xml.XmlTextReader reader)
	    {
			key = reader.GetAttribute("Key");	            
	
			while (true)
			{
				// The Mailbox constructor is given the reader at this child element to build the
				// mailbox from it.
				if(reader.IsStartElement() && reader.LocalName == "Mailbox"  && reader.NamespaceURI == Types.NamespaceUri)
				{
	                mailbox = new Mailbox(reader, "Mailbox");  
				}
				else if (reader.IsStartElement() && reader.LocalName == "Status"  && reader.NamespaceURI == Types.NamespaceUri)
				{
					string text = reader.ReadString();
					
					// An empty Status element leaves the status at None instead of passing empty
					// text to the enum parser.
					if (text != null && text.Length > 0)
					{
						status = global::EnumStrings.ParseDistributionListMemberStatus(text);
					}				
				}
	
				// Stops on the Member end tag, or on Member itself when it is self-closing,
				// without reading past it.
				if (reader.LocalName == "Member" && reader.NamespaceURI == Types.NamespaceUri && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}	
	
				reader.Read();
			}
		}

		internal string ToXml()
		{          
			string xml = "";

			string keyAttribute = "";			
			
			if(key != null)
			{				
				// The key passes through Util.EscapeXml before it is quoted into the attribute.
				keyAttribute = " Key=\"" + Util.EscapeXml(key) + "\"";	 
			}			

			xml = "<Member" + keyAttribute + ">";
			                        
			if(mailbox != null)
			{     
				xml += mailbox.ToXml("Mailbox");  
			}
			if (status != DistributionListMemberStatus.None)
			{
				xml += "<Status>" + EnumUtil.ConvertDistributionListMemberStatus(status) + "</Status>";
			}

			xml += "</Member>";                       
			
			return xml;
		}

		public string Key 
		{
			get { return key; }
			set { key = value; }
		}

		public Mailbox Mailbox 
		{
			get { return mailbox; }
			set { mailbox = value; }
		}

		public DistributionListMemberStatus Status 
		{
			get { return status; }
			set { status = value; }
		}		
	}
}
