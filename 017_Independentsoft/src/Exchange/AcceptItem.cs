/*
 * Reads and writes the XML form of a response that accepts a message received through a meeting
 * registration system. The internal reader constructor hands off to Load, which walks the reader
 * forward and fills the fields inherited from MeetingRegistrationResponse and ResponseItem until
 * it reaches the closing or self-closing AcceptItem element. ToXml goes the other way and builds a
 * "t:"-prefixed string from the fields that are set, in a fixed element order. The two directions
 * cover different fields: Load fills receivedBy, receivedRepresenting, the message headers and the
 * attachments list, which ToXml does not write. ToXml writes attachmentsToCreate, which Load does
 * not fill.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>Specifies the format for a response to an e-mail message. AcceptItem is the main class for accepting the e-mail message using a meeting registration system.</summary>
	public class AcceptItem : MeetingRegistrationResponse
	{
		/// <summary>
		/// Attachments to send with the response; ToXml writes each one using its ToString output,
		/// after the reference item id. Attachments parsed by Load go into the inherited
		/// attachments list, not here.
		/// </summary>
		internal System.Collections.Generic.IList<Attachment> attachmentsToCreate = new System.Collections.Generic.List<Attachment>();

		/// <summary>Initializes a new instance of the AcceptItem class.</summary>
		public AcceptItem()
            :base()
		{
		}

		/// <summary>Initializes a new instance of the AcceptItem class using the specified reference item identifier.</summary>
		/// <param name="referenceItemId">The reference item identifier.</param>
		public AcceptItem(ItemId referenceItemId)
		{
            // ToXml writes this identifier as the ReferenceItemId element.
            this.referenceItemId = referenceItemId;
		}

		internal AcceptItem(XmlTextReader reader)
		{
			// The reader must be at or before the AcceptItem element. When Load returns, the
			// reader sits on that element's end tag, or on the tag itself if it is self-closing.
			Load(reader);
		}

		/// <summary>
		/// Makes one forward pass over the nodes. Each pass checks the current node against the
		/// known child elements, then stops at the AcceptItem end, otherwise it reads the next
		/// node. Unknown elements are stepped through node by node, so a known element name nested
		/// inside one is still picked up.
		/// </summary>
		private void Load(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == Constants.SubjectElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					subject = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.SensitivityElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string elementText = reader.ReadString();

					// Empty or missing text leaves the current sensitivity unchanged.
					if(elementText != null && elementText.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(elementText);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.BodyElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					body = new Body(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.AttachmentsElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Collects FileAttachment and ItemAttachment children and skips any other
					// element. It stops at the Attachments end tag.
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == Constants.FileAttachmentElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(reader);
								attachments.Add(fileAttachmentInfo);
							}
							else if(reader.LocalName == Constants.ItemAttachmentElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(reader);
								attachments.Add(itemAttachmentInfo);
							}
						}
						
						// The IsEmptyElement test handles a self-closing Attachments element,
						// which produces no separate end node and would otherwise never match.
						if((reader.LocalName == Constants.AttachmentsElement && reader.NamespaceURI == Constants.TypesNamespace)  && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.InternetMessageHeadersElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == Constants.InternetMessageHeaderElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								InternetMessageHeader header = new InternetMessageHeader();

								header.Name = reader.GetAttribute(Constants.HeaderNameAttribute);
								// The attribute has to be read before ReadString, because
								// ReadString moves the reader past the start tag.
								header.Value = reader.ReadString();

								internetMessageHeaders.Add(header);
							}
						}
						
						if((reader.LocalName == Constants.InternetMessageHeadersElement && reader.NamespaceURI == Constants.TypesNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.SenderElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					sender = new Mailbox(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ToRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Follows the same pattern as the attachment loop: only Mailbox children are
					// added, and the loop ends at the ToRecipients end tag or a self-closing
					// ToRecipients.
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								Mailbox recipient = new Mailbox(reader);
								toRecipients.Add(recipient);
							}
						}
						if((reader.LocalName == Constants.ToRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)  && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.CcRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								Mailbox recipient = new Mailbox(reader);
								ccRecipients.Add(recipient);
							}
						}
						if((reader.LocalName == Constants.CcRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)  && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.BccRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypesNamespace)
							{
								Mailbox recipient = new Mailbox(reader);
								bccRecipients.Add(recipient);
							}
						}
						if((reader.LocalName == Constants.BccRecipientsElement && reader.NamespaceURI == Constants.TypesNamespace)  && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.IsReadReceiptRequestedElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string elementValue = reader.ReadString();

					if(elementValue != null && elementValue.Length > 0)
					{
						// Boolean.Parse accepts "true" or "false" in any case and throws
						// FormatException for other text such as "1".
						isReadReceiptRequested = Boolean.Parse(elementValue);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.IsDeliveryReceiptRequestedElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string elementValue = reader.ReadString();

					if(elementValue != null && elementValue.Length > 0)
					{
						isDeliveryReceiptRequested = Boolean.Parse(elementValue);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.FromElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					from = new Mailbox(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ReceivedByElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					receivedBy = new Mailbox(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ReceivedRepresentingElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					receivedRepresenting = new Mailbox(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.ItemIdElement && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The identifier is read from an ItemId element here but written as
					// ReferenceItemId by ToXml, so the element name differs between the two
					// directions.
					referenceItemId = new ItemId(reader, Constants.ItemIdElement);
				}

				// This check runs after every branch, so an empty AcceptItem element ends the loop
				// on the first pass.
				if(reader.LocalName == Constants.AcceptItemElement && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Builds the XML by string concatenation and leaves out every element whose value is
		/// unset. The t prefix relies on the surrounding request binding it to the types namespace.
		/// </summary>
		internal override string ToXml()
		{
			string xml = "<t:" + Constants.AcceptItemElement + ">";

			if(subject != null)
			{
				// The subject is escaped here, while Body and Mailbox produce their own markup.
				xml += "<t:" + Constants.SubjectElement + ">" + Util.EscapeXml(subject) + "</t:" + Constants.SubjectElement + ">";
			}

			// Sensitivity.None is treated as "not set", so an explicit None is never written.
			if(sensitivity != Sensitivity.None)
			{
				xml += "<t:" + Constants.SensitivityElement + ">" + EnumConverter.FormatSensitivity(sensitivity) + "</t:" + Constants.SensitivityElement + ">";
			}

			if(body != null)
			{
				xml += body.ToXml();
			}

			if(sender != null)
			{
				// Each Mailbox is written as a Mailbox element wrapped in the outer Sender
				// element; the recipient lists below use the same inner name.
				xml += "<t:" + Constants.SenderElement + ">" + sender.ToXml(Constants.MailboxElement) + "</t:" + Constants.SenderElement + ">";
			}
			
			// An empty recipient list is left out entirely rather than written as an empty
			// container. For example, with two To recipients and no Cc recipients, only
			// ToRecipients appears.
			if(toRecipients.Count > 0)
			{
				xml += "<t:" + Constants.ToRecipientsElement + ">";
				
				for(int i = 0; i < toRecipients.Count; i++)
				{
					xml += toRecipients[i].ToXml(Constants.MailboxElement);
				}
				
				xml += "</t:" + Constants.ToRecipientsElement + ">";
			}

			if(ccRecipients.Count > 0)
			{
				xml += "<t:" + Constants.CcRecipientsElement + ">";

				for(int i = 0; i < ccRecipients.Count; i++)
				{
					xml += ccRecipients[i].ToXml(Constants.MailboxElement);
				}
				
				xml += "</t:" + Constants.CcRecipientsElement + ">";
			}

			if(bccRecipients.Count > 0)
			{
				xml += "<t:" + Constants.BccRecipientsElement + ">";

				for(int i = 0; i < bccRecipients.Count; i++)
				{
					xml += bccRecipients[i].ToXml(Constants.MailboxElement);
				}
				
				xml += "</t:" + Constants.BccRecipientsElement + ">";
			}

			// Only true is written. False is the default and is omitted, so an explicit false is
			// not distinguishable in the output.
			if(isReadReceiptRequested == true)
			{
				xml += "<t:" + Constants.IsReadReceiptRequestedElement + ">true</t:" + Constants.IsReadReceiptRequestedElement + ">";
			}

			if(isDeliveryReceiptRequested == true)
			{
				xml += "<t:" + Constants.IsDeliveryReceiptRequestedElement + ">true</t:" + Constants.IsDeliveryReceiptRequestedElement + ">";
			}

			if(from != null)
			{
				xml += "<t:" + Constants.FromElement + ">" + from.ToXml(Constants.MailboxElement) + "</t:" + Constants.FromElement + ">";
			}

			if(referenceItemId != null)
			{
				// GetItemString wraps the identifier in the element name passed to it, here
				// ReferenceItemId.
				xml += referenceItemId.GetItemString(Constants.ReferenceItemIdElement);
			}
			
			for(int i = 0; i < attachmentsToCreate.Count; i++)
			{
				// Each attachment's ToString result is inserted as-is, with no escaping applied
				// here.
				xml+= attachmentsToCreate[i].ToString();
			}

			xml += "</t:" + Constants.AcceptItemElement + ">";

			return xml;
		}
	}
}
