using System.Collections;
using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Exchange
{		
	///	<summary>	
	///	Represents a mail tips configuration.	
	///	</summary>	
	public class MailTipsConfiguration 
	{
        private bool mailTipsEnabled;
        private int maxRecipients;
        private int maxMessageSize;
        private int largeAudienceThreshold;
        private bool showExternalRecipientCount;
        /// <summary>
        /// Created with the object, so InternalDomains is never null and is empty when the reply
        /// lists no domains. Callers receive the live list, not a copy.
        /// </summary>
        IList<SmtpDomain> internalDomains = new List<SmtpDomain>();
                
		private MailTipsConfiguration()
		{			
		}		

        internal MailTipsConfiguration(XmlTextReader reader)
		{			
			Parse(reader);
		}

		/// <summary>
		/// Reads until the closing or empty MailTipsConfiguration element in the messages
		/// namespace. The integer fields here are parsed with the current culture.
		/// </summary>
		void Parse( XmlTextReader reader)
		{	
			while (true)
			{				
				if(reader.IsStartElement() && reader.LocalName == Constants.IsMailTipsEnabled && reader.NamespaceURI == Constants.Types)
				{					
					string isMailTipsEnabledString = reader.ReadString();
					
					if(isMailTipsEnabledString != null && isMailTipsEnabledString.Length > 0)
					{
						mailTipsEnabled = bool.Parse(isMailTipsEnabledString);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.MaxRecipients && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						maxRecipients = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.MaxMessageSize && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						maxMessageSize = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.LargeAudienceThreshold && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						largeAudienceThreshold = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ShowExternalRecipientCount && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						showExternalRecipientCount = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.InternalDomains && reader.NamespaceURI == Constants.Types)
				{					
					// Inner loop collecting each SmtpDomain until the InternalDomains element
					// closes. An empty InternalDomains element stops it on the first pass, and
					// duplicates are kept in order.
					while (true)
					{				
						if(reader.IsStartElement() && reader.LocalName == Constants.SmtpDomain && reader.NamespaceURI == Constants.Types)
						{
							SmtpDomain smtpDomain = new SmtpDomain(reader);
							internalDomains.Add(smtpDomain);
						}
						
						// When this loop breaks, the outer loop's end check sees the
						// InternalDomains node, which does not match, and then reads past it.
						if(reader.LocalName == Constants.InternalDomains && reader.NamespaceURI == Constants.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
                
						reader.Read();
					}
				}

				if(reader.LocalName == Constants.MailTipsConfiguration && reader.NamespaceURI == Constants.Messages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

                reader.Read();
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	True if mail tips are enabled.
		///	</summary>	
		public bool IsMailTipsEnabled
		{			
			get
			{				
				return mailTipsEnabled;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	specifies the maximum number of recipients to whom the server can return mail tip information.
		///	</summary>	
		public int MaxRecipients
		{			
			get
			{				
				return maxRecipients;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Represents the maximum message size to use in calculating mail tip values. This element is optional.
		///	</summary>	
		public int MaxMessageSize
		{			
			get
			{				
				return maxMessageSize;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Represents the maximum number of group members to query in order to determine the total member count displayed in the large audience mail tip.
		///	</summary>	
		public int LargeAudienceThreshold
		{			
			get
			{				
				return largeAudienceThreshold;			
			}		
		}
        //----------------------------------------------
        ///	<summary>	
		///	True if the external recipient count should be shown instead of the total recipient count.
		///	</summary>	
		public bool ShowExternalRecipientCount
		{			
			get
			{				
				return showExternalRecipientCount;			
			}		
		}
        //----------------------------------------------
        ///	<summary>	
		///	Represents a list of SMTP domains that will be considered within the same organization.
		///	</summary>	
		public IList<SmtpDomain> InternalDomains
		{			
			get
			{				
				return internalDomains;			
			}		
		}
		//----------------------------------------------
	}
}
