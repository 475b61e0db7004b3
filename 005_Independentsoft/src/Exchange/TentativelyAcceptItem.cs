/*
 * Represents a tentative acceptance of a meeting request, in Exchange Web Services XML. An
 * instance is either built by the caller, empty or around the item being answered, or filled from
 * an XmlTextReader by the internal constructor. That constructor walks the reader node by node and
 * hands each known child element to a small parser. ToXml writes the fields, which come from the
 * base class MeetingRegistrationResponse, back out as an m:TentativelyAcceptItem element with
 * t:-prefixed children.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies to respond to the same meeting request as the reference item but using a tentatively accept response.
	/// </summary>
	public class TentativelyAcceptItem : MeetingRegistrationResponse
	{
		/// <summary>
		/// Leaves every inherited field at its default, so ToXml emits only the bare element until
		/// properties are set.
		/// </summary>
		public TentativelyAcceptItem()
		{
		}

		/// <summary>
		/// Specifies to respond to the same meeting request as the reference item but using a tentatively accept response.
		/// </summary>
		/// <param name="referenceItemId">The item to which the response applies.</param>
		public TentativelyAcceptItem(ItemId referenceItemId)
		{
			// The reference id is kept in originalItemId, which ToXml writes out as the
			// ReferenceItemId element.
			this.originalItemId = referenceItemId;
		}

		/// <summary>
		/// Expects the reader to sit on or inside a TentativelyAcceptItem element in the EWS types
		/// namespace and leaves it on that element's end tag, or on the element itself if it is
		/// self-closing.
		/// </summary>
		internal TentativelyAcceptItem(XmlTextReader reader)
		{
			// Each pass tests the current node against the known child names and then calls Read
			// once, so children with other names are stepped over without being stored.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString takes the element's text and moves the reader past its content,
					// so the next checks see the Subject end tag, not a start element.
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringSensitivity = reader.ReadString();

					// An empty Sensitivity element leaves the field at its current value rather
					// than passing "" to the parser.
					if (stringSensitivity != null && stringSensitivity.Length > 0)
					{
						this.sensitivity = EnumUtil.ParseSensitivity(stringSensitivity);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Collects FileAttachment and ItemAttachment children in document order into
					// the one attachments list, until the Attachments end tag is reached.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							FileAttachmentInfo file = new FileAttachmentInfo(reader);
							this.attachments.Add(file);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemAttachmentInfo item = new ItemAttachmentInfo(reader);
							this.attachments.Add(item);
						}

						// The IsEmptyElement test covers a self-closing <t:Attachments/>, which
						// has no end tag, so the loop would otherwise read past it.
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							InternetMessageHeader header = new InternetMessageHeader();
							// The HeaderName attribute is read before ReadString because
							// ReadString moves the reader off the start element, where its
							// attributes can be read.
							header.Name = reader.GetAttribute("HeaderName");
							header.Value = reader.ReadString();
							this.internetMessageHeaders.Add(header);
						}

						if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					from = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						// Only Mailbox children are kept; any other node inside ToRecipients is
						// skipped by the Read below.
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Mailbox mailbox = new Mailbox(reader);
							toRecipients.Add(mailbox);
						}

						if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Mailbox mailbox = new Mailbox(reader);
							ccRecipients.Add(mailbox);
						}

						if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Mailbox mailbox = new Mailbox(reader);
							bccRecipients.Add(mailbox);
						}

						if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringIsReadReceiptRequested = reader.ReadString();

					if (stringIsReadReceiptRequested != null && stringIsReadReceiptRequested.Length > 0)
					{
						// Boolean.Parse accepts "true" or "false" in any letter case and throws
						// FormatException on other text.
						this.isReadReceiptRequested = Boolean.Parse(stringIsReadReceiptRequested);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringIsDeliveryReceiptRequested = reader.ReadString();

					if (stringIsDeliveryReceiptRequested != null && stringIsDeliveryReceiptRequested.Length > 0)
					{
						this.isDeliveryReceiptRequested = Boolean.Parse(stringIsDeliveryReceiptRequested);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.receivedBy = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedRepresenting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.receivedRepresenting = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.replyTo = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Writes the same field the public constructor sets, so a parsed item and a
					// built one serialize their reference id the same way.
					this.originalItemId = new ItemId(reader, "ReferenceItemId");
				}

				// Checked after every branch, because a child parser or ReadString can leave the
				// reader on the closing tag of the whole item, which must end the loop before
				// another Read.
				if (reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		internal override string ToXml()
		{
			// The m: and t: prefixes are not declared here, so the string is only valid XML inside
			// an enclosing element that binds both namespaces.
			string xml = "<m:TentativelyAcceptItem>";

			if (subject != null)
			{
				xml = xml + "<t:Subject>" + EncodingHandler.EncodeTextValue(subject) + "</t:Subject>";
			}

			// Sensitivity.None is treated as unset, so no Sensitivity element is written for it.
			if (sensitivity != Sensitivity.None)
			{
				xml = xml + "<t:Sensitivity>" + EnumUtil.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}

			if (body != null)
			{
				xml += body.ToXml();
			}

			if (from != null)
			{
				xml = xml + "<t:From>" + from.ToXml("Mailbox") + "</t:From>";
			}

			// An empty recipient list writes no wrapper element at all; with two mailboxes the
			// output is <t:ToRecipients> followed by two Mailbox elements and the closing tag.
			if (toRecipients.Count > 0)
			{
				xml = xml + "<t:ToRecipients>";

				for (int i = 0; i < toRecipients.Count; i++)
				{
					xml = xml + toRecipients[i].ToXml("Mailbox");
				}

				xml = xml + "</t:ToRecipients>";
			}

			if (ccRecipients.Count > 0)
			{
				xml = xml + "<t:CcRecipients>";

				for (int i = 0; i < ccRecipients.Count; i++)
				{
					xml = xml + ccRecipients[i].ToXml("Mailbox");
				}

				xml = xml + "</t:CcRecipients>";
			}

			if (bccRecipients.Count > 0)
			{
				xml = xml + "<t:BccRecipients>";

				for (int i = 0; i < bccRecipients.Count; i++)
				{
					xml = xml + bccRecipients[i].ToXml("Mailbox");
				}

				xml = xml + "</t:BccRecipients>";
			}

			// The flag is written only when true, as the lowercase text "true"; a false value
			// produces no element.
			if (isReadReceiptRequested)
			{
				xml = xml + "<t:IsReadReceiptRequested>" + isReadReceiptRequested.ToString().ToLower() + "</t:IsReadReceiptRequested>";
			}

			if (isDeliveryReceiptRequested)
			{
				xml = xml + "<t:IsDeliveryReceiptRequested>" + isDeliveryReceiptRequested.ToString().ToLower() + "</t:IsDeliveryReceiptRequested>";
			}

			if (receivedBy != null)
			{
				xml = xml + "<t:ReceivedBy>" + receivedBy.ToXml("Mailbox") + "</t:ReceivedBy>";
			}

			// Children are written in the order this method appends them, so the reference id
			// follows ReceivedBy and comes after all the recipient and receipt elements.
			if (originalItemId != null)
			{
				xml += originalItemId.ToXml("ReferenceItemId");
			}

			for (int i = 0; i < attachments.Count; i++)
			{
				// Each attachment is appended through ToString rather than ToXml, so what appears
				// here depends on each attachment type's ToString output; attachments are the last
				// children before the closing tag.
				xml += attachments[i].ToString();
			}

			xml = xml + "</m:TentativelyAcceptItem>";

			return xml;
		}
	}
}
