/*
 * Reads an accept response for a meeting request from an XML reader into fields inherited from
 * MeetingRegistrationResponse and ResponseItem, and writes those fields back out as a SOAP
 * fragment. Parse walks the reader one node at a time and chooses what to do by the element's
 * local name within Constants.TypeNamespace. For the list containers (attachments, headers and the
 * three recipient lists) it runs a nested loop that stops at that container's closing tag.
 * ToStringSoap12 builds the output by joining strings and writes only the fields that are set, in
 * a fixed order.
 */
using System;
using System.Security;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an accept meeting response item.
	/// </summary>
	public class AcceptItem : MeetingRegistrationResponse
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AcceptItem()
		{
		}

		/// <summary>
		/// Creates accept item with the specified reference identifier.
		/// </summary>
		/// <param name="referenceItemId">Reference item identifier.</param>
		public AcceptItem(ItemId referenceItemId)
		{
			// Only the inherited reference identifier is set, so the other fields keep their
			// defaults and the recipient and header lists stay empty.
			base.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader is expected to be at or before the AcceptItem start tag, and Parse reads up
		/// to its end tag.
		/// </summary>
		internal AcceptItem(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Each pass handles the current node, then checks whether it is the AcceptItem close,
			// then advances. Because the end check comes after the dispatch, a node that starts a
			// child element is never mistaken for the end.
			while (true)
			{
				if (reader.IsStartElement())
				{
					// The element must be in the types namespace as well as have the right name,
					// so an element with the same name in another namespace is skipped.
					if (reader.LocalName == Constants.Subject && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:Subject
						this.subject = reader.ReadString();
					}
					else if (reader.LocalName == Constants.Sensitivity && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:Sensitivity
						string sensitivityString = reader.ReadString();

						// Empty text leaves sensitivity at its current value rather than calling
						// ParseSensitivity.
						if (sensitivityString != null && sensitivityString.Length > 0)
						{
							this.sensitivity = Independentsoft.Exchange.Exchange.ParseSensitivity(sensitivityString);
						}
					}
					else if (reader.LocalName == Constants.Body && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:Body
						this.Body = new Body(reader);
					}
					else if (reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:Attachments
						while (true)
						{
							// The attachments loop follows the same pattern as the outer loop. An
							// empty <t:Attachments/> breaks on its first pass because
							// IsEmptyElement is true for it.
							if (reader.IsStartElement())
							{
								if (reader.LocalName == Constants.FileAttachment && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:FileAttachment
									FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
									// Attachments are added in document order, and file and item
									// attachments share one list.
									this.attachments.Add(fileAttachment);
								}
								else if (reader.LocalName == Constants.ItemAttachment && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:ItemAttachment
									ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
									this.attachments.Add(itemAttachment);
								}
							}

							// On the first pass the reader sits on the Attachments start tag,
							// which is neither an end tag nor empty, so the loop goes on into its
							// children.
							if (reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypeNamespace)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
					else if (reader.LocalName == Constants.InternetMessageHeaders && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:InternetMessageHeaders
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == Constants.InternetMessageHeader && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:InternetMessageHeader
									InternetMessageHeader header = new InternetMessageHeader();

									// The attribute has to be read before ReadString, because
									// ReadString moves the reader off the start tag where the
									// attributes can be read.
									header.Name = reader.GetAttribute(Constants.HeaderName);
									header.Value = reader.ReadString();

									this.internetMessageHeaders.Add(header);
								}
							}

							// After ReadString the reader is on the header's end tag, which is not
							// the container's end, so Read moves on to the next header.
							if (reader.LocalName == Constants.InternetMessageHeaders && reader.NamespaceURI == Constants.TypeNamespace)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
					else if (reader.LocalName == Constants.Sender && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:Sender
						sender = new Mailbox(reader);
					}
					else if (reader.LocalName == Constants.ToRecipients && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:ToRecipients
						while (true)
						{
							// Each Mailbox child is parsed by the Mailbox constructor and added in
							// order. The CcRecipients and BccRecipients loops below work the same
							// way with their own container names.
							if (reader.IsStartElement())
							{
								if (reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:Mailbox
									Mailbox mailbox = new Mailbox(reader);
									this.toRecipients.Add(mailbox);
								}
							}

							if (reader.LocalName == Constants.ToRecipients && reader.NamespaceURI == Constants.TypeNamespace)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
					else if (reader.LocalName == Constants.CcRecipients && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:CcRecipients
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:Mailbox
									Mailbox mailbox = new Mailbox(reader);
									this.ccRecipients.Add(mailbox);
								}
							}

							if (reader.LocalName == Constants.CcRecipients && reader.NamespaceURI == Constants.TypeNamespace)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
					else if (reader.LocalName == Constants.BccRecipients && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:BccRecipients
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypeNamespace)
								{
									//t:Mailbox
									Mailbox mailbox = new Mailbox(reader);
									this.bccRecipients.Add(mailbox);
								}
							}

							if (reader.LocalName == Constants.BccRecipients && reader.NamespaceURI == Constants.TypeNamespace)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
					else if (reader.LocalName == Constants.IsReadReceiptRequested && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:IsReadReceiptRequested
						string text = reader.ReadString();

						// Boolean.Parse accepts "true" or "false" in any case, with surrounding
						// whitespace allowed. Any other text throws FormatException. Empty text
						// leaves the flag unchanged.
						if (text != null && text.Length > 0)
						{
							this.isReadReceiptRequested = Boolean.Parse(text);
						}
					}
					else if (reader.LocalName == Constants.IsDeliveryReceiptRequested && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:IsDeliveryReceiptRequested
						string text = reader.ReadString();

						if (text != null && text.Length > 0)
						{
							this.isDeliveryReceiptRequested = Boolean.Parse(text);
						}
					}
					else if (reader.LocalName == Constants.From && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:From
						this.from = new Mailbox(reader);
					}
					else if (reader.LocalName == Constants.ReceivedBy && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:ReceivedBy
						this.receivedBy = new Mailbox(reader);
					}
					else if (reader.LocalName == Constants.ReceivedRepresenting && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:ReceivedRepresenting
						this.receivedRepresenting = new Mailbox(reader);
					}
					else if (reader.LocalName == Constants.ReferenceItemId && reader.NamespaceURI == Constants.TypeNamespace)
					{
						//t:ReferenceItemId
						referenceItemId = new ItemId(reader, Constants.ReferenceItemId);
					}
				}

				// An empty <t:AcceptItem/> ends the loop on its first pass. Otherwise the loop
				// ends only when the reader reaches the matching end tag.
				if (reader.LocalName == Constants.AcceptItem && reader.NamespaceURI == Constants.TypeNamespace)
				{
					//t:AcceptItem
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// No xmlns declarations are written, so the m and t prefixes must be bound by the document
		/// this fragment is placed into.
		/// </summary>
		internal override string ToStringSoap12()
		{
			string xml = "<m:" + Constants.AcceptItem + ">";
			
			if (Subject != null)
			{
				// SecurityElement.Escape replaces <, >, &, " and ' with entities, so a subject
				// such as "A & B" is written as "A &amp; B".
				xml = xml + "<t:" + Constants.Subject + ">"  + SecurityElement.Escape(Subject) + "</t:" + Constants.Subject + ">";
			}

			// Sensitivity.None serves as the "not set" marker, so no Sensitivity element is
			// written for it.
			if (sensitivity != Sensitivity.None)
			{
				xml = xml + "<t:" + Constants.Sensitivity + ">"  + Independentsoft.Exchange.Exchange.ConvertSensitivityToString(Sensitivity) + "</t:" + Constants.Sensitivity + ">";
			}

			if (Body != null)
			{
				// Body writes its own complete element, so no wrapper tag is added here.
				xml = xml + Body.ToString();
			}

			if (sender != null)
			{
				xml = xml + "<t:" + Constants.Sender + ">" + sender.ToString(Constants.Mailbox) + "</t:" + Constants.Sender + ">";
			}

			// An empty list produces no container element at all, not an empty one.
			if (toRecipients.Count > 0)
			{
				xml = xml + "<t:" + Constants.ToRecipients + ">";

				for (int i = 0; i < toRecipients.Count; i++)
				{
					xml = xml + toRecipients[i].ToString(Constants.Mailbox);
				}

				xml = xml + "</t:" + Constants.ToRecipients + ">";
			}

			if (ccRecipients.Count > 0)
			{
				xml = xml + "<t:" + Constants.CcRecipients + ">";

				for (int i = 0; i < ccRecipients.Count; i++)
				{
					xml = xml + ccRecipients[i].ToString(Constants.Mailbox);
				}

				xml = xml + "</t:" + Constants.CcRecipients + ">";
			}

			if (bccRecipients.Count > 0)
			{
				xml = xml + "<t:" + Constants.BccRecipients + ">";

				for (int i = 0; i < bccRecipients.Count; i++)
				{
					xml = xml + bccRecipients[i].ToString(Constants.Mailbox);
				}

				xml = xml + "</t:" + Constants.BccRecipients + ">";
			}

			// A false flag is left out. A true flag is written as the text 1.
			if (isReadReceiptRequested == true)
			{
				xml = xml + "<t:" + Constants.IsReadReceiptRequested + ">1</t:" + Constants.IsReadReceiptRequested + ">";
			}

			if (isDeliveryReceiptRequested == true)
			{
				xml = xml + "<t:" + Constants.IsDeliveryReceiptRequested + ">1</t:" + Constants.IsDeliveryReceiptRequested + ">";
			}

			if (from != null)
			{
				xml = xml + "<t:" + Constants.From + ">" + from.ToString(Constants.Mailbox) + "</t:" + Constants.From + ">";
			}

			// The ItemId writes its own element, named by the passed constant.
			if (referenceItemId != null)
			{
				xml = xml + referenceItemId.ToString(Constants.ReferenceItemId);
			}

			// Extended properties are appended after all the typed fields, in list order.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				xml = xml + extendedProperties[i].ToString();
			}

			// The element order in the output follows the order of the statements above.
			xml = xml + "</m:" + Constants.AcceptItem + ">";

			return xml;
		}
	}
}
