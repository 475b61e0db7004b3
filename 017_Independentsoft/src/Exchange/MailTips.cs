using System.Xml;
using System.Globalization;


namespace Independentsoft.Exchange
{		
	///	<summary>	
	///	Represents mail tips.	
	///	</summary>	
	public class MailTips 
	{	
		Mailbox recipient;
		MailTipType pendingMailTips;
		OutOfOfficeMailTip outOfOffice;
		bool mailboxFull;
		string customMailTip;
		int totalMemberCount;
		int externalMemberCount;
		int maxMessageSize;
		bool deliveryRestricted;
		bool moderated;
		bool invalidRecipient;

		internal MailTips()
		{
		}
		
        internal MailTips(XmlTextReader reader)
		{			
			Parse(reader);
		}

		/// <summary>
		/// Reads one recipient's tips until the closing or empty MailTips element. That end element
		/// is matched in the messages namespace, while its children are matched in the types
		/// namespace.
		/// </summary>
		void Parse( XmlTextReader reader)
		{	
			while (true)
			{				
				if(reader.IsStartElement() && reader.LocalName == Constants.Recipient && reader.NamespaceURI == Constants.Types)
				{		
					// The Mailbox constructor is given the element name so that it knows where its
					// own subtree ends.
					recipient = new Mailbox(reader, Constants.Recipient);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.PendingMailTips && reader.NamespaceURI == Constants.Types)
				{					
					string type = reader.ReadString();
					
					// An empty PendingMailTips element leaves the default enum value in place.
					if(type != null && type.Length > 0)
					{
						pendingMailTips = EnumUtil.ParseMailTipType(type);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.OutOfOffice && reader.NamespaceURI == Constants.Types)
				{		
					outOfOffice = new OutOfOfficeMailTip(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.MailboxFull && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						// bool.Parse accepts only "True" or "False", ignoring case and surrounding
						// white space. The XML forms "1" and "0" throw FormatException.
						mailboxFull = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.CustomMailTip && reader.NamespaceURI == Constants.Types)
				{					
					customMailTip = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.TotalMemberCount && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						// Counts are parsed with the invariant culture, unlike the count fields in
						// MailTipsConfiguration, so the server's digits are read the same way on
						// any machine.
						totalMemberCount = int.Parse(val, NumberFormatInfo.InvariantInfo);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ExternalMemberCount && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						externalMemberCount = int.Parse(val, NumberFormatInfo.InvariantInfo);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.MaxMessageSize && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						maxMessageSize = int.Parse(val, NumberFormatInfo.InvariantInfo);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.DeliveryRestricted && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						deliveryRestricted = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.Moderated && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						moderated = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.InvalidRecipient && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						invalidRecipient = bool.Parse(val);
					}
				}

				// A missing or empty value leaves numeric fields at zero and flags false, so zero
				// here can also mean that the server sent nothing.
				if(reader.LocalName == Constants.MailTips && reader.NamespaceURI == Constants.Messages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
                
				reader.Read();
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Gets the recipient the mail tips apply to.
		///	</summary>	
		public Mailbox Recipient
		{			
			get
			{				
				return recipient;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Returns information about pending mail tips.
		///	</summary>	
		public MailTipType PendingMailTips
		{			
			get
			{				
				return pendingMailTips;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	An OutOfOfficeMailTip object that contains information about the recipient's out-of-office status.
		///	</summary>	
		public OutOfOfficeMailTip OutOfOffice
		{			
			get
			{				
				return outOfOffice;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	True if the recipient's mailbox is full; otherwise, false.
		///	</summary>	
		public bool IsMailboxFull
		{			
			get
			{				
				return mailboxFull;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Gets the custom mail tip message.
		///	</summary>	
		public string CustomMailTip
		{			
			get
			{				
				return customMailTip;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Returns the total number of recipients.
		///	</summary>	
		public int TotalMemberCount
		{			
			get
			{				
				return totalMemberCount;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Returns the number of external recipients specified in the request.
		///	</summary>	
		public int ExternalMemberCount
		{			
			get
			{				
				return externalMemberCount;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Returns the maximum allowable message size in bytes.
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
		///	True if delivery restrictions have been configured on the recipient's mailbox; otherwise, false.
		///	</summary>	
		public bool DeliveryRestricted
		{			
			get
			{				
				return deliveryRestricted;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	True if the list of moderated recipients for the recipient's mailbox has been configured; otherwise, false.
		///	</summary>	
		public bool IsModerated
		{			
			get
			{				
				return moderated;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	True if the email address of the specified recipient could not be verified; otherwise, false.
		///	</summary>	
		public bool InvalidRecipient
		{			
			get
			{				
				return invalidRecipient;			
			}		
		}
		//----------------------------------------------
	}
}
