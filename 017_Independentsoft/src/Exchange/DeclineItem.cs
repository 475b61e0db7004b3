/*
 * Converts a meeting-decline response between its XML form and an object. The internal reader
 * constructor walks a DeclineItem element one node at a time. It fills fields inherited from the
 * base class, plus a reply-to mailbox and an item-id string. ToXml builds a t:DeclineItem string
 * from the same fields, so values set by parsing or by the public constructors are what it writes.
 * Parsing leaves the reader on the DeclineItem end tag, or on its self-closing start tag, so the
 * caller can continue reading from there.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a decline item, the response that declines a meeting request.
    /// </summary>
    public class DeclineItem : MeetingRegistrationResponse
    {
        /// <summary>
        /// Mailbox taken from a ReplyTo element; ToXml wraps it in t:ReplyTo only when it is
        /// non-null.
        /// </summary>
        internal Mailbox replyTo;
        /// <summary>
        /// Holds the text read from an ItemId element during parsing; ToXml writes it, XML-escaped,
        /// as the Id attribute of t:ItemId only when it is non-null.
        /// </summary>
        internal string itemIdAttachmentId;
   
        /// <summary>
        /// Initializes a new instance of the DeclineItem class.
        /// </summary>  
        public DeclineItem()
        {
        
        }

        /// <summary>
        /// Initializes a new instance of the DeclineItem class from a referenced item.
        /// </summary>
        /// <param name="referenceItemId">The identifier for the referenced item.</param> 
        public DeclineItem(ItemId referenceItemId)
        {
            // Only the reference id is set here; ToXml later writes it as t:ReferenceItemId.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Used when reading a response; all the work happens in ParseElement, which consumes the
        /// reader up to the end of the DeclineItem element.
        /// </summary>
        internal DeclineItem(XmlTextReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Dispatches on start elements in the types namespace. Each branch either reads the
        /// element's text or hands the reader to a child type's constructor, which advances it.
        /// Elements that no branch matches are passed over by the trailing Read. The DeclineItem
        /// end check runs after the branches and before Read, so the position a branch leaves
        /// behind is tested before the reader moves on.
        /// </summary>
        void ParseElement(XmlTextReader reader)
        {
            while(true)
            {
                // ReadString consumes the element's text and leaves the reader on the end tag, so
                // the next pass does not see this start element again.
                if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    itemIdAttachmentId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string valueString = reader.ReadString();

                    // An empty element yields an empty string, in which case the field keeps its
                    // previous value instead of being parsed.
                    if (valueString != null && valueString.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The Body constructor reads its own element and advances the reader past the
                    // body content.
                    body = new Body(reader);                        
                }                
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Collects attachments in document order until the Attachments end tag. A
                    // self-closing Attachments element ends the loop at once, because
                    // IsEmptyElement is true on the start node itself.
                    while(true)
                    {    
                        if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            // Appends to the attachment list inherited from the base class;
                            // attachments found in several Attachments elements all accumulate.
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemAttachmentInfo attachment =  new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // Tested after the child checks so that the position left by an attachment
                        // parser is examined before Read moves on.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    InternetMessageHeader internetMessageHeader;

                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            internetMessageHeader = new InternetMessageHeader();
                            // The header name is taken from the HeaderName attribute before
                            // ReadString, because ReadString moves the reader off the start
                            // element where that attribute lives.
                            internetMessageHeader.Name = reader.GetAttribute("HeaderName");
                            internetMessageHeader.Value = reader.ReadString();
                            internetMessageHeaders.Add(internetMessageHeader);
                        }

                        if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }  
                else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        // Each Mailbox child under To is parsed and appended in order; Cc and Bcc
                        // below follow the same pattern with their own lists and end tags.
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            toRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "To" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Cc" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ccRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "Cc" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Bcc" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            bccRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "Bcc" && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case with
                        // surrounding whitespace. Other text, such as "1", throws FormatException
                        // and aborts parsing.
                        isDeliveryReceiptRequested = Boolean.Parse(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        isReadReceiptRequested = Boolean.Parse(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    replyTo = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element name is passed so the ItemId reader recognises ReferenceItemId
                    // rather than ItemId.
                    referenceItemId = new ItemId(reader, "ReferenceItemId");
                }

                // The outer loop ends on the closing or self-closing DeclineItem element.
                if (reader.LocalName == "DeclineItem" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // A self-closing DeclineItem has no end tag, so IsEmptyElement on its start
                    // node also ends parsing.
                    if ((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                    {
                        break;
                    }
                }

                // Advances one node; elements no branch matches are passed over node by node here.
                reader.Read();
            }
        }      

        /// <summary>
        /// Builds the element by string concatenation in a fixed child order. Each optional child
        /// is written only when set, so empty lists, null references, false flags and
        /// Sensitivity.None produce nothing. The output uses the t: prefix, so the caller must
        /// place it where that prefix is declared.
        /// </summary>
        internal override string ToXml()
        {
            string elementString = @"<t:DeclineItem>";

            if (itemIdAttachmentId != null)
            {
                // EscapeXml is applied because the value is placed inside a double-quoted
                // attribute.
                elementString += @"<t:ItemId Id=""" + Util.EscapeXml(itemIdAttachmentId) + @"""/>";
            }

            // Sensitivity.None means no Sensitivity element is written at all.
            if (sensitivity != Sensitivity.None)
            {
                elementString += @"<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + @"</t:Sensitivity>";
            }

            if (body != null)
            {
                // Body.ToXml supplies its own enclosing tags, so no wrapper is added here.
                elementString += body.ToXml();
            }

            if (from != null)
            {
                elementString += @"<t:From>" + from.ToXml("Mailbox") + @"</t:From>";
            }

            if (toRecipients.Count > 0)
            {
                // Two recipients, for example, yield one ToRecipients wrapper holding two Mailbox
                // elements.
                elementString += @"<t:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    elementString += toRecipients[i].ToXml("Mailbox");
                }                

                elementString += @"</t:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                // Same pattern as ToRecipients, applied to the Cc list.
                elementString +=  @"<t:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    elementString += ccRecipients[i].ToXml("Mailbox");
                }                

                elementString += @"</t:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                // Same pattern as ToRecipients, applied to the Bcc list.
                elementString += @"<t:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    elementString += bccRecipients[i].ToXml("Mailbox");
                }

                elementString += @"</t:BccRecipients>";
            }
 
            // Only true is written, so a false flag and an unset one produce the same output.
            if (isDeliveryReceiptRequested)
            {
                elementString +=  @"<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if (isReadReceiptRequested)
            {
                elementString += @"<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }

            if (replyTo != null)
            {
                // The mailbox is rendered as a Mailbox element nested inside t:ReplyTo.
                elementString += @"<t:ReplyTo>" + replyTo.ToXml("Mailbox") + @"</t:ReplyTo>";
            }

            if (referenceItemId != null)
            {
                // GetItemString receives the qualified element name and emits the whole reference
                // element.
                elementString += referenceItemId.GetItemString("t:ReferenceItemId");
            }

            // Extended properties are appended last, each through its ToString output, in list
            // order.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                elementString += extendedProperties[i].ToString();
            }   
         
            // Closes the root element opened at the start; the returned string is a fragment with
            // no XML declaration.
            elementString += @"</t:DeclineItem>";

            return elementString; 
        }
    }
}
