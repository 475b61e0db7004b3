/*
 * Parses and builds the XML for a "remove item" response that carries message fields such as
 * subject, body, sender, recipient lists, read and receipt flags, and a reference item id. The
 * XmlTextReader constructor calls Load, which walks the reader node by node and fills the fields.
 * Repeated containers such as ToRecipients are handled by inner loops that collect child elements
 * until the container closes. ToXml goes the other way and concatenates an m:RemoveItem fragment
 * from the fields, skipping unset or empty ones. Public properties expose the fields; several of
 * them have getters only, so their values come from Load alone.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an item response structure.
	/// </summary>
	public class RemoveItem : ResponseItem
	{
		/// <summary>
		/// Holds both FileAttachmentInfo and ItemAttachmentInfo objects in the order they appear
		/// under the Attachments element, which is why the element type is object.
		/// </summary>
		internal System.Collections.Generic.IList<object> attachmentInfos;

		/// <summary>
		/// Filled only by Load from InternetMessageHeader elements; ToXml never writes these
		/// headers back out.
		/// </summary>
		private IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();
		/// <summary>
		/// Null means no Sender element is written by ToXml.
		/// </summary>
		private Mailbox sender = null;
		/// <summary>
		/// ToXml writes each recipient list only when it has at least one entry, so an empty list
		/// produces no container element.
		/// </summary>
		private IList<Mailbox> toRecipients = new List<Mailbox>();
		private IList<Mailbox> ccRecipients = new List<Mailbox>();
		private IList<Mailbox> bccRecipients = new List<Mailbox>();
		/// <summary>
		/// False is the default both when the element is absent and when its text is empty.
		/// </summary>
		private bool isReadReceiptRequested = false;
		private bool isDeliveryReceiptRequested = false;
		/// <summary>
		/// These internal fields are assigned by Load; ConversationIndex, ConversationTopic,
		/// InternetMessageId, ReceivedBy and ReceivedRepresenting have no public setter.
		/// </summary>
		internal string conversationIndex = null;
		internal string conversationTopic = null;
		internal Mailbox from = null;
		internal string internetMessageId = null;
		internal bool isRead = false;
		internal bool isResponseRequested = false;
		internal string references = null;
		internal IList<Mailbox> replyTo = new List<Mailbox>();
		internal Mailbox receivedBy = null;
		internal Mailbox receivedRepresenting = null;

		/// <summary>
		/// A constructor. Initializes a new <see cref="RemoveItem" />.
		/// </summary>
		public RemoveItem()
		{
		}

		/// <summary>
		/// A constructor. Initializes a new <see cref="RemoveItem" />.
		/// </summary>
		/// <param name="referenceItemId">The reference identifier of the item.</param>
		public RemoveItem(ItemId referenceItemId)
		{
			// The field is inherited rather than declared here; ToXml writes it as
			// t:ReferenceItemId when it is not null.
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// Builds the object from a server response by reading from the reader's current position.
		/// </summary>
		internal RemoveItem(XmlTextReader reader)
		{
			Load(reader);
		}

		/// <summary>
		/// Loops over nodes, dispatching on the local name of each start element in
		/// Constants.TypeNamespace; names it does not recognise are passed over one Read at a time,
		/// and parsing ends only at the end or empty element named by
		/// Constants.AssociatedCalendarItemIdElement.
		/// </summary>
		private void Load(XmlTextReader reader)
		{
			do
			{
				if (reader.IsStartElement() && reader.LocalName == Constants.SubjectElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					// ReadString returns the element's text content and moves the reader on, so
					// the next loop pass continues after this element.
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Constants.TypeNamespace)
				{
					string s = reader.ReadString();

					// An empty Sensitivity element keeps the inherited default instead of being
					// passed to the parser.
					if (s != null && s.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(s);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BodyElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					// The Body constructor reads the Body element from the reader itself.
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.AttachmentsElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					// Stays on this container until its own closing tag. For
					// <t:Attachments><t:FileAttachment>…</t:FileAttachment></t:Attachments>, the
					// first child becomes a FileAttachmentInfo and the loop stops at
					// </t:Attachments>.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachmentElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							FileAttachmentInfo attachmentInfo = new FileAttachmentInfo(reader);
							attachmentInfos.Add(attachmentInfo);
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachmentElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							ItemAttachmentInfo attachmentInfo = new ItemAttachmentInfo(reader);
							attachmentInfos.Add(attachmentInfo);
						}

						// An empty container such as <t:Attachments/> matches on its first pass
						// because IsEmptyElement is true, so the loop breaks without calling Read.
						if (reader.LocalName == Constants.AttachmentsElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageHeadersElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageHeaderElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							InternetMessageHeader header = new InternetMessageHeader();
							// The name attribute has to be read before ReadString, because
							// ReadString moves the reader past the start tag and its attributes.
							header.Name = reader.GetAttribute(Constants.HeaderNameAttribute);
							header.Value = reader.ReadString();

							internetMessageHeaders.Add(header);
						}

						if (reader.LocalName == Constants.InternetMessageHeadersElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.SenderElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					sender = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ToRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					while (true)
					{
						// Each Mailbox child is parsed by the Mailbox constructor and appended in
						// document order; other children are passed over.
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							Mailbox mailbox = new Mailbox(reader);
							toRecipients.Add(mailbox);
						}

						if (reader.LocalName == Constants.ToRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CcRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							Mailbox mailbox = new Mailbox(reader);
							ccRecipients.Add(mailbox);
						}

						if (reader.LocalName == Constants.CcRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BccRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							Mailbox mailbox = new Mailbox(reader);
							bccRecipients.Add(mailbox);
						}

						if (reader.LocalName == Constants.BccRecipientsElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsReadReceiptRequestedElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					string s = reader.ReadString();

					if (s != null && s.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case with surrounding
						// whitespace, and throws FormatException for any other text.
						isReadReceiptRequested = bool.Parse(s);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsDeliveryReceiptRequestedElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					string s = reader.ReadString();

					if (s != null && s.Length > 0)
					{
						isDeliveryReceiptRequested = bool.Parse(s);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationIndexElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					conversationIndex = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationTopicElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					conversationTopic = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FromElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					// From, ReceivedBy and ReceivedRepresenting are each parsed from their wrapper
					// element by the Mailbox constructor.
					from = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageIdElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					internetMessageId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsReadElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					string s = reader.ReadString();

					if (s != null && s.Length > 0)
					{
						isRead = bool.Parse(s);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.IsResponseRequestedElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					string s = reader.ReadString();

					if (s != null && s.Length > 0)
					{
						isResponseRequested = bool.Parse(s);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReferencesElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					references = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReplyToElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxElement && reader.NamespaceURI == Constants.TypeNamespace)
						{
							Mailbox mailbox = new Mailbox(reader);
							replyTo.Add(mailbox);
						}

						if (reader.LocalName == Constants.ReplyToElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReceivedByElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					receivedBy = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ReceivedRepresentingElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					receivedRepresenting = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ItemIdElement && reader.NamespaceURI == Constants.TypeNamespace)
				{
					// Fills the inherited referenceItemId from an ItemId element, which is the
					// same field the ItemId constructor sets.
					referenceItemId = new ItemId(reader, Constants.ItemIdElement);
				}

				// Outer exit check. It runs after any branch above, so the element that ends
				// parsing is found even on a node that a branch has just reached.
				if (reader.LocalName == Constants.AssociatedCalendarItemIdElement && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Moves to the next node for the next dispatch pass.
				reader.Read();
			}
			while (true);
		}

		/// <summary>
		/// Builds the request body as a string with m: and t: prefixes. Elements are written in a
		/// fixed order: subject, sensitivity, body, sender, recipient lists, flags, from,
		/// references, reply-to, reference id and attachments.
		/// </summary>
		internal override string ToXml()
		{
			// Starting from null works because string concatenation treats null as empty, so the
			// first += produces "<m:RemoveItem>".
			string soap = null;

			soap += "<m:RemoveItem>";

			if (subject != null)
			{
				// Subject and References text go through Util.EscapeXml before they are embedded;
				// the other string values are not escaped here.
				soap += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
			}

			// Sensitivity.None is treated as unset and writes no element.
			if (sensitivity != Sensitivity.None)
			{
				soap += "<t:Sensitivity>" + EnumUtil.ToString(sensitivity) + "</t:Sensitivity>";
			}

			if (body != null)
			{
				soap += body.ToXml();
			}

			if (sender != null)
			{
				// Each Mailbox is written through ToXml with the element name "t:Mailbox" and
				// wrapped in its container tag.
				soap += "<t:Sender>" + sender.ToXml("t:Mailbox") + "</t:Sender>";
			}

			if (toRecipients.Count > 0)
			{
				soap += "<t:ToRecipients>";

				for(int i = 0; i < toRecipients.Count; ++i)
				{
					soap += toRecipients[i].ToXml("t:Mailbox");
				}

				soap += "</t:ToRecipients>";
			}

			if (ccRecipients.Count > 0)
			{
				soap += "<t:CcRecipients>";

				for (int i = 0; i < ccRecipients.Count; ++i)
				{
					soap += ccRecipients[i].ToXml("t:Mailbox");
				}

				soap += "</t:CcRecipients>";
			}

			if (bccRecipients.Count > 0)
			{
				soap += "<t:BccRecipients>";

				for (int i = 0; i < bccRecipients.Count; ++i)
				{
					soap += bccRecipients[i].ToXml("t:Mailbox");
				}

				soap += "</t:BccRecipients>";
			}

			// These flags are written as "1" only when true; a false value writes no element at
			// all.
			if (isReadReceiptRequested == true)
			{
				soap += "<t:IsReadReceiptRequested>1</t:IsReadReceiptRequested>";
			}

			if (isDeliveryReceiptRequested == true)
			{
				soap += "<t:IsDeliveryReceiptRequested>1</t:IsDeliveryReceiptRequested>";
			}

			if (from != null)
			{
				soap += "<t:From>" + from.ToXml("t:Mailbox") + "</t:From>";
			}

			if (isRead == true)
			{
				soap += "<t:IsRead>1</t:IsRead>";
			}

			// Unlike the other flags, IsResponseRequested is written in both cases, as "1" or "0".
			if (isResponseRequested == true)
			{
				soap += "<t:IsResponseRequested>1</t:IsResponseRequested>";
			}
			else
			{
				soap += "<t:IsResponseRequested>0</t:IsResponseRequested>";
			}

			if (references != null)
			{
				soap += "<t:References>" + Util.EscapeXml(references) + "</t:References>";
			}

			if (replyTo.Count > 0)
			{
				soap += "<t:ReplyTo>";

				for (int i = 0; i < replyTo.Count; ++i)
				{
					soap += replyTo[i].ToXml("t:Mailbox");
				}

				soap += "</t:ReplyTo>";
			}

			if (referenceItemId != null)
			{
				// GetItemString writes the id under the element name t:ReferenceItemId, while Load
				// reads it from an ItemIdElement.
				soap += referenceItemId.GetItemString("t:ReferenceItemId");
			}

			// Uses the inherited attachments list, not attachmentInfos, and adds each entry's
			// ToString output directly to the fragment.
			for (int i = 0; i < attachments.Count; ++i)
			{
				soap += attachments[i].ToString();
			}

			soap += "</m:RemoveItem>";

			return soap;
		}

		/// <summary>
		/// Returns the live list, so changes made by a caller are seen by this object.
		/// </summary>
		public IList<InternetMessageHeader> InternetMessageHeaders
		{
			get { return internetMessageHeaders; }
		}

		/// <summary>
		/// The settable properties here are the ones ToXml writes, so setting them changes the
		/// outgoing XML.
		/// </summary>
		public Mailbox Sender
		{
			get { return sender; }
			set { sender = value; }
		}

		public IList<Mailbox> ToRecipients
		{
			get { return toRecipients; }
		}

		public IList<Mailbox> CcRecipients
		{
			get { return ccRecipients; }
		}

		public IList<Mailbox> BccRecipients
		{
			get { return bccRecipients; }
		}

		public bool IsReadReceiptRequested
		{
			get { return isReadReceiptRequested; }
			set { isReadReceiptRequested = value; }
		}

		public bool IsDeliveryReceiptRequested
		{
			get { return isDeliveryReceiptRequested; }
			set { isDeliveryReceiptRequested = value; }
		}

		/// <summary>
		/// Read-only, set only by Load when the object is built from a response.
		/// </summary>
		public string ConversationIndex
		{
			get { return conversationIndex; }
		}

		public string ConversationTopic
		{
			get { return conversationTopic; }
		}

		public Mailbox From
		{
			get { return from; }
			set { from = value; }
		}

		public string InternetMessageId
		{
			get { return internetMessageId; }
		}

		public bool IsRead
		{
			get { return isRead; }
			set { isRead = value; }
		}

		public bool IsResponseRequested
		{
			get { return isResponseRequested; }
			set { isResponseRequested = value; }
		}

		public string References
		{
			get { return references; }
			set { references = value; }
		}

		/// <summary>
		/// Exposes the live reply-to list; entries a caller adds are written by ToXml inside
		/// t:ReplyTo.
		/// </summary>
		public IList<Mailbox> ReplyTo
		{
			get { return replyTo; }
		}

		/// <summary>
		/// Null unless a ReceivedBy element was parsed; ToXml never writes this value.
		/// </summary>
		public Mailbox ReceivedBy
		{
			get { return receivedBy; }
		}

		public Mailbox ReceivedRepresenting
		{
			get { return receivedRepresenting; }
		}
	}
}
