using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents email tips.
	/// </summary>
	public class MailTips
	{
		private Mailbox recipient;
		private MailTipType pendingMailTips;
		private OutOfOfficeMailTip outOfOffice;
		private bool isMailboxFull;
		private string customMailTip;
		private int totalMemberCount;
		private int externalMemberCount;
		private int maxMessageSize;
		private bool deliveryRestricted;
		private bool isModerated;
		private bool invalidRecipient;

		internal MailTips()
		{ 
		}

        internal MailTips(XmlTextReader reader)
		{
			Load(reader);			
		}

		/// <summary>
		/// Reads until the end of the MailTips element. Child elements are matched in the types
		/// namespace, but the closing MailTips tag is matched in the messages namespace, so a
		/// MailTips end tag in another namespace would not stop the loop. Unmatched children are
		/// skipped, and fields whose elements are absent keep their defaults (null, 0 or false).
		/// </summary>
		private void Load(XmlTextReader reader)
		{
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "RecipientAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{					
					// The element name is passed so the Mailbox reader knows which closing tag
					// ends the recipient.
					recipient = new Mailbox(reader, "RecipientAddress");
				}
				else if (reader.IsStartElement() && reader.LocalName == "PendingMailTips" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						// An empty element leaves PendingMailTips at the enum's default value
						// rather than at a parsed one.
						pendingMailTips = EnumValues.MailTipTypeEnumValue(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "OutOfOfficeMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					outOfOffice = new OutOfOfficeMailTip(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "MailboxFull" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						// Boolean.Parse accepts "true" or "false" in any letter case and with
						// surrounding white space. Any other text throws, so a malformed flag
						// aborts the whole load.
						isMailboxFull = Boolean.Parse(val);
					}
				}
                else if (reader.IsStartElement() && reader.LocalName == "CustomMailTip" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					customMailTip = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TotalMemberCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						// The counts and the size are parsed with the invariant culture, unlike
						// MailboxStatisticsItem. A value above Int32.MaxValue throws an
						// OverflowException.
						totalMemberCount = Int32.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExternalMemberCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						externalMemberCount = Int32.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MaxMessageSize" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						maxMessageSize = Int32.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DeliveryRestricted" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						deliveryRestricted = Boolean.Parse(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsModerated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						isModerated = Boolean.Parse(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InvalidRecipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					
					if (val != null && val.Length > 0)
					{
						invalidRecipient = Boolean.Parse(val);
					}
				}

				// Stops on the closing tag, or on a self-closing MailTips element, which then
				// yields an instance with all defaults.
				if (reader.LocalName == "MailTips" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{					
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the recipient to whom this message is addressed.
		/// </summary>
		public Mailbox Recipient
		{
			get
			{
				return recipient;
			}
		}

		/// <summary>
		/// Gets a value indicating the types of information available in this instance.
		/// </summary>
		public MailTipType PendingMailTips
		{
			get
			{
				return pendingMailTips;
			}
		}

		/// <summary>
		/// Gets out of office information.
		/// </summary>
		public OutOfOfficeMailTip OutOfOffice
		{
			get
			{
				return outOfOffice;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the recipient mailbox is full.
		/// </summary>
		public bool IsMailboxFull
		{
			get
			{
				return isMailboxFull;
			}
		}

		/// <summary>
		/// Gets a value indicating custom message that was specified for the email address of the recipient by the organization administrator.
		/// </summary>
		public string CustomMailTip
		{
			get
			{
				return customMailTip;
			}
		}

		/// <summary>
		/// Gets a value indicating the number of members in the recipient if the recipient is a group.
		/// </summary>
		public int TotalMemberCount
		{
			get
			{
				return totalMemberCount;
			}
		}

		/// <summary>
		/// Gets a value indicating the number of external members in the recipient if the recipient is a group.
		/// </summary>
		public int ExternalMemberCount
		{
			get
			{
				return externalMemberCount;
			}
		}

		/// <summary>
		/// Gets a value indicating the maximum size (including attachments) in bytes of email messages that can be delivered to the recipient. 
		/// </summary>
		public int MaxMessageSize
		{
			get
			{
				return maxMessageSize;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the delivery of messages to the recipient is restricted.
		/// </summary>
		public bool DeliveryRestricted
		{
			get
			{
				return deliveryRestricted;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the recipient is a distribution group to which membership must be moderated.
		/// </summary>
		public bool IsModerated
		{
			get
			{
				return isModerated;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the recipient is not valid.
		/// </summary>
		public bool InvalidRecipient
		{
			get
			{
				return invalidRecipient;
			}
		}
	}
}
