/*
 * Turns a meeting decline into Exchange Web Services XML and reads one back from an XmlTextReader.
 * Both directions work on the fields inherited from MeetingRegistrationResponse. ParseElement
 * walks the reader forward one node at a time and fills the fields that match child elements in
 * the EWS types namespace. It stops when it reaches the DeclineItem end tag or an empty
 * DeclineItem element. ToString writes the fields that are set, in a fixed order, as m:-prefixed
 * elements.
 */
using System;
using System.Xml;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>Declines a meeting invitation or response received by a user.</summary>
	/// <remarks> 
	/// <para class="remarks"> 
	/// The attendee handles a meeting request by accepting, declining, or tentatively accepting the invitation. 
	/// If the meeting request is accepted or tentatively accepted, the meeting is created on the attendee's calendar. 
	/// If you decline the request, it is automatically removed from your calendar.  
	/// </para> 
	/// <para class="remarks"> 
	/// An organizer can delegate a meeting to an attendee. If the attendee receives a meeting request from the organizer's 
	/// delegated representative acting on behalf of the organizer, you respond to that request as you would a normal meeting request.
	/// </para> 
	/// <para class="remarks">
	/// If you are a delegate who accepts a meeting request for the primary individual, that meeting is automatically 
	/// added to the primary user's calendar.
	/// </para>
	/// </remarks>
	/// <example> 
	/// <para>The following code example shows how to decline meeting.
	/// (Note: not recommended for production applications, check for null or empty in real world).</para>
	/// <code> 
	/// //Create a connection to the service and declines meeting.
	/// class Program
	/// {    
	///   static void Main(string[] args)
	///   {            
	///      ExchangeService service = new ExchangeService();
	///      service.Credentials = new Credentials("user", "password", "domain");
	///      service.Url = "https://mail.example/ews/exchange.asmx";
	/// 
	///      DeclineItem declineItem = new DeclineItem();
	///      declineItem.ReferenceItemId = new ItemId("ITEM_ID_PLACEHOLDER");
	///      ResponseMessage responseMessage = service.DeclineItem(declineItem);      
	///     
	///      Console.WriteLine(responseMessage.ResponseCode);
	///   }
	/// }
	/// </code>  
	/// </example>
    public class DeclineItem : MeetingRegistrationResponse
    {
		/// <summary>Creates a new decline.</summary>
		public DeclineItem()
		{	
		}

		/// <summary>Creates a new decline for the provided reference item.</summary>
		public DeclineItem(ItemId referenceItemId)
		{
			// Only the reference item is set here; every other field keeps the default it gets
			// from the base class.
			this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader must be positioned at or before the DeclineItem element; parsing consumes the
		/// reader up to that element's end.
		/// </summary>
		internal DeclineItem(XmlTextReader reader)
		{
			ParseElement(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known elements, and at most one branch runs
		/// because they are chained with else-if. The loop then checks for the DeclineItem end and
		/// advances one node, so unrecognised elements and their content are stepped over node by
		/// node without being stored.
		/// </summary>
		private void ParseElement(XmlTextReader reader)
		{			
			while(true)
			{
				// Matching uses both local name and namespace, so a References element in another
				// namespace is skipped; ReadString returns the element's text content.
				if(reader.IsStartElement() && reader.LocalName == "References" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					references = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string sensitivityString = reader.ReadString();

					// An empty Sensitivity element leaves the current value unchanged instead of
					// passing an empty string to the parser.
					if(sensitivityString != null && sensitivityString.Length > 0)
					{
						sensitivity = Utility.ParseSensitivity(sensitivityString);
					}
				}
				else if(reader.IsStartElement("Body", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					// The Body constructor reads the Body element from the shared reader, so the
					// outer loop continues from wherever that constructor leaves it.
					body = new Body(reader);
				}
				else if(reader.IsStartElement("Attachments", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					// File and item attachments go into one list in document order; for example, a
					// file, then an item, then a file gives three entries in that order.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(reader);
							attachments.Add(fileAttachmentInfo);
						}
						else if(reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(reader);
							attachments.Add(itemAttachmentInfo);
						}
						
						// The inner loop ends on the closing Attachments tag or on a self-closing
						// Attachments element, so an empty element adds nothing. The outer loop's
						// own end check and Read then continue from that node.
						if((reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement("InternetMessageHeaders", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							InternetMessageHeader internetMessageHeader = new InternetMessageHeader();
							// The HeaderName attribute has to be read before ReadString, because
							// ReadString moves the reader off the start element, and the attribute
							// can no longer be read after that.
							internetMessageHeader.Name = reader.GetAttribute("HeaderName");
							internetMessageHeader.Value = reader.ReadString();
							internetMessageHeaders.Add(internetMessageHeader);
						}
					
						// This has the same stop rule as the attachments loop: a closing or empty
						// InternetMessageHeaders element ends the collection.
						if((reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}	
				else if(reader.IsStartElement("Sender", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					sender = new Mailbox(reader);
				}	
				else if(reader.IsStartElement("ToRecipients", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					// Only Mailbox children are collected; any other node inside ToRecipients is
					// stepped over by the Read at the bottom of this loop.
					while(true)
					{
                        if (reader.IsStartElement("Mailbox", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
						    Mailbox mailbox = new Mailbox(reader);
						    toRecipients.Add(mailbox);
                        }
					
						if((reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}	
				else if(reader.IsStartElement("CcRecipients", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					// This follows the same pattern as ToRecipients, and the Mailbox entries go
					// into the Cc list.
					while(true)
					{
                        if (reader.IsStartElement("Mailbox", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
						    Mailbox mailbox = new Mailbox(reader);
						    ccRecipients.Add(mailbox);
                        }

						if((reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}	
				else if(reader.IsStartElement("BccRecipients", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					// This follows the same pattern again, and the Mailbox entries go into the Bcc
					// list.
					while(true)
					{
                        if (reader.IsStartElement("Mailbox", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
						    Mailbox mailbox = new Mailbox(reader);
						    bccRecipients.Add(mailbox);
                        }

						if((reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if(reader.IsStartElement("IsReadReceiptRequested", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string isReadReceiptRequestedString = reader.ReadString();

					if(isReadReceiptRequestedString != null && isReadReceiptRequestedString.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case; other text such
						// as "1" throws a FormatException, which ends parsing.
						isReadReceiptRequested = bool.Parse(isReadReceiptRequestedString);	
					}
				}
                else if (reader.IsStartElement("IsDeliveryReceiptRequested", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string isDeliveryReceiptRequestedString = reader.ReadString();

                    if (isDeliveryReceiptRequestedString != null && isDeliveryReceiptRequestedString.Length > 0)
                    {
                        // This follows the same rule as the read receipt: empty text leaves the
                        // flag as it was, and non-boolean text throws.
                        isDeliveryReceiptRequested = bool.Parse(isDeliveryReceiptRequestedString);
                    }
                }
				else if(reader.IsStartElement("From", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					from = new Mailbox(reader);		
				}
                else if (reader.IsStartElement("ReceivedBy", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement("ReceivedRepresenting", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    receivedRepresenting = new Mailbox(reader);
                }
                else if (reader.IsStartElement("ReferenceItemId", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    // The element name is passed so that ItemId reads the ReferenceItemId element
                    // rather than a plain ItemId.
                    referenceItemId = new ItemId(reader, "ReferenceItemId");
                }
				
				// This check also runs after a branch has consumed a child element. If the reader
				// is left on the DeclineItem end tag, the loop stops without reading past it. A
				// self-closing DeclineItem element also stops it.
				if((reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					&& (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Advancing here after every iteration is what moves the parser forward when no
				// branch consumed any nodes.
				reader.Read();
			}
		}

		/// <summary>
		/// Builds the request XML by string concatenation. The wrapper and field elements use the
		/// m: prefix, and mailbox content uses t:Mailbox. Fields that are null, empty or at their
		/// default produce no element, so a decline with only a ReferenceItemId gives the wrapper
		/// plus that one child.
		/// </summary>
		internal override string ToString()
		{
            string xml = "<m:DeclineItem>";

            if (references != null)
            {
                xml += "<m:References>";
                // The reference text is XML-encoded so that characters such as & or < cannot break
                // the markup.
                xml += Utility.EncodeXmlValue(references);
                xml += "</m:References>";
            }

            // Sensitivity.None counts as unset, so no Sensitivity element is written for it.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<m:Sensitivity>";
                xml += Utility.SensitivityTypeToString(sensitivity);
                xml += "</m:Sensitivity>";
            }

            if (body != null)
            {
                // Body writes its own element, so no wrapper is added here.
                xml += body.ToString();
            }

            if (sender != null)
            {
                xml += "<m:Sender>";
                // Each mailbox is written as a t:Mailbox element inside the m:Sender container.
                xml += sender.ToString("t:Mailbox");
                xml += "</m:Sender>";
            }

            // An empty recipient list writes no container at all, rather than an empty
            // ToRecipients element.
            if (toRecipients.Count > 0)
            {
                xml += "<m:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml += toRecipients[i].ToString("t:Mailbox");
                }

                xml += "</m:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                xml += "<m:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToString("t:Mailbox");
                }

                xml += "</m:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                xml += "<m:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToString("t:Mailbox");
                }

                xml += "</m:BccRecipients>";
            }

            // Only a true flag is written; false produces no element, the same as leaving it
            // unset.
            if (isReadReceiptRequested == true)
            {
                xml += "<m:IsReadReceiptRequested>true</m:IsReadReceiptRequested>";
            }

            if (isDeliveryReceiptRequested == true)
            {
                // The delivery receipt flag follows the same rule: it appears only when true.
                xml += "<m:IsDeliveryReceiptRequested>true</m:IsDeliveryReceiptRequested>";
            }

            if (from != null)
            {
                xml += "<m:From>";
                xml += from.ToString("t:Mailbox");
                xml += "</m:From>";
            }

            if (referenceItemId != null)
            {
                // ReferenceItemId writes its own element under the given m:-prefixed name.
                xml += referenceItemId.ToString("m:ReferenceItemId");
            }

            // Extended properties come last, and each one writes its own markup in list order.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml += extendedProperties[i].ToString();
            }

            xml += "</m:DeclineItem>";

            return xml;
		}
    }
}
