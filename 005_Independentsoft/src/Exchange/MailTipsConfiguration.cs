/*
 * Builds a read-only snapshot of mail tips settings from an XML reader positioned in a
 * MailTipsConfiguration element. The internal constructor hands the reader to Parse, which steps
 * node by node. Parse copies the text of each recognised child into a field and collects the
 * SmtpDomain entries found under InternalDomains. Absent or empty children leave their field at
 * false, 0 or an empty list. Parsing stops at the MailTipsConfiguration end tag, or at once if
 * that element is self-closing.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MailTipsConfiguration
	{
		private bool isMailTipsEnabled;
		private int maxRecipients;
		private int maxMessageSize;
		private int largeAudienceThreshold;
		private bool showExternalRecipientCount;
		/// <summary>
		/// Created up front so InternalDomains never returns null when the XML lists no domains.
		/// </summary>
		private IList<SmtpDomain> internalDomains = new List<SmtpDomain>();

		/// <summary>
		/// Private, and the class has no setters, so instances come only from parsing.
		/// </summary>
		private MailTipsConfiguration()
		{
		}

		internal MailTipsConfiguration(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{        
			while (true)
			{
				// Children are matched in the 2006 types namespace, while the enclosing element is
				// matched further down in the Autodiscover namespace; a same-named element in
				// another namespace is skipped.
				if(reader.IsStartElement() && reader.LocalName == "IsMailTipsEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					// Empty text keeps the default false; text that bool.Parse rejects, such as
					// yes, throws FormatException out of the constructor.
					if(val != null && val.Length > 0)
					{
						isMailTipsEnabled = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "MaxRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						// For example, <MaxRecipients>500</MaxRecipients> gives 500; a number
						// beyond the int range makes int.Parse throw OverflowException.
						maxRecipients = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "MaxMessageSize" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						maxMessageSize = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "LargeAudienceThreshold" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						largeAudienceThreshold = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "ShowExternalRecipientCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						showExternalRecipientCount = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "InternalDomains" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Collects each SmtpDomain child in document order, duplicates included; a
					// self-closing <InternalDomains/> breaks on the first pass and leaves the list
					// empty.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "SmtpDomain" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							SmtpDomain internalDomain = new SmtpDomain(reader);
							internalDomains.Add(internalDomain);
						}

						if(reader.LocalName == "InternalDomains" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							if(reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}

							if(reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}

				if (reader.LocalName == "MailTipsConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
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

		public bool IsMailTipsEnabled
		{
			 get{return isMailTipsEnabled;}
		}

		public int MaxRecipients
		{
			 get{return maxRecipients;}
		}

		public int MaxMessageSize
		{
			 get{return maxMessageSize;}
		}

		public int LargeAudienceThreshold
		{
			 get{return largeAudienceThreshold;}
		}

		public bool ShowExternalRecipientCount
		{
			 get{return showExternalRecipientCount;}
		}

		/// <summary>
		/// Returns the stored list itself, so items added or removed through it change this object.
		/// </summary>
		public IList<SmtpDomain> InternalDomains
		{
			 get{return internalDomains;}
		}
	}
}
