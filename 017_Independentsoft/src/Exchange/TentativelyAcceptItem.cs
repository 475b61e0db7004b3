/*
 * Represents a tentative acceptance of a meeting request in both directions. The internal reader
 * constructor fills the fields from an XmlTextReader, walking one node at a time and dispatching
 * on each element's local name within the types namespace. Nested lists (attachments, internet
 * headers, recipients) are read by inner loops that stop on their own closing tag. ToXml builds
 * the outgoing element as a string. It writes each field only when it is set, meaning non-null,
 * non-empty, true or not Sensitivity.None.
 */
using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A class to work with Tentatively Accept item.
	/// </summary>
    public class TentativelyAcceptItem : MeetingRegistrationResponse
    {
        /// <summary>
        /// Set from the ProposedStartOrigin element by the reader constructor, and written back by
        /// ToXml only when it is not null.
        /// </summary>
        internal Mailbox proposedStartOrigin;
        /// <summary>
        /// Both flags default to false, and ToXml writes each one only when it is true, so a false
        /// value and an absent element produce the same output.
        /// </summary>
        internal bool isDelegated;
        internal bool isAllDayEvent;
        /// <summary>
        /// Set only by the reader constructor, from the End and Start elements, each parsed as a
        /// Mailbox.
        /// </summary>
        internal Mailbox end;
        internal Mailbox start;

		/// <summary>
		/// Initializes new instance of TentativelyAcceptItem class.
		/// </summary>
        public TentativelyAcceptItem()
        {
        }

		/// <summary>
		/// Initializes new instance of TentativelyAcceptItem class.
		/// </summary>
		/// <param name="referenceItemId">Creates new instance of ReferenceItemId with specified ItemId</param>
		public TentativelyAcceptItem(ItemId referenceItemId)
        {
            // ToXml writes this id as t:ReferenceItemId; a null id leaves that element out.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Reads fields until the closing TentativelyAcceptItem element, so the reader must already
        /// be positioned on it. Elements with other names or namespaces are skipped one node at a time
        /// and leave their fields unchanged.
        /// </summary>
        internal TentativelyAcceptItem(System.Xml.XmlTextReader reader)
        {
            // Each pass looks at the current node, dispatches it if it is a start tag, checks for
            // the closing tag and then advances exactly one node.
            while (true)
            {
                // End tags, text and whitespace skip the dispatch and go straight to the end check
                // and Read.
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Subject" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // ReadString leaves the reader on the Subject end tag, which the end check
                        // ignores and the following Read steps past.
                        subject = reader.ReadString();
                    }
                    else if (reader.LocalName == "Sensitivity" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        string sensitivityText = reader.ReadString();

                        // An empty Sensitivity element keeps the previous value instead of passing
                        // an empty string to the parser.
                        if (sensitivityText != null && sensitivityText.Length > 0)
                        {
                            sensitivity = EnumConverter.ParseSensitivity(sensitivityText);
                        }
                    }
                    else if (reader.LocalName == "Body" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // The Body constructor receives the reader on the Body start tag and reads
                        // the element from there.
                        body = new Body(reader);
                    }
                    else if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // Recognized attachment children become info objects, appended in document
                        // order; any other child is passed over one node at a time. For an empty
                        // Attachments element, the first pass is still on that element,
                        // IsEmptyElement is true, and the loop breaks without reading.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    FileAttachmentInfo file = new FileAttachmentInfo(reader);
                                    attachments.Add(file);
                                }
                                else if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    ItemAttachmentInfo item = new ItemAttachmentInfo(reader);
                                    attachments.Add(item);
                                }
                            }

						    // Leaving on the Attachments end tag (or empty tag) hands that node
						    // back to the outer loop, whose Read then steps past it.
						    if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
							    break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    InternetMessageHeader internetMessageHeader = new InternetMessageHeader();
                                    // The attribute must be read first: after ReadString the
                                    // reader sits on the end tag, where HeaderName is no longer
                                    // available.
                                    internetMessageHeader.Name = reader.GetAttribute("HeaderName");
                                    internetMessageHeader.Value = reader.ReadString();
                                    internetMessageHeaders.Add(internetMessageHeader);
                                }
                            }

						    if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
							    break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "Sender" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        sender = new Mailbox(reader);
                    }
                    else if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // Only Mailbox children are added. The Cc and Bcc loops below repeat this
                        // pattern, each ending on its own wrapper's closing tag.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    Mailbox mailbox = new Mailbox(reader);
                                    toRecipients.Add(mailbox);
                                }
                            }

						    if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
							    break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    Mailbox mailbox = new Mailbox(reader);
                                    ccRecipients.Add(mailbox);
                                }
                            }

						    if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
							    break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    Mailbox mailbox = new Mailbox(reader);
                                    bccRecipients.Add(mailbox);
                                }
                            }

						    if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
							    break;
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "IsAllDayEvent" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            // Boolean.Parse accepts "true" or "false" in any letter case. Other
                            // text such as "1" throws FormatException, which escapes the
                            // constructor.
                            isAllDayEvent = Boolean.Parse(text);
                        }
                    }
                    else if (reader.LocalName == "IsDelegated" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            isDelegated = Boolean.Parse(text);
                        }
                    }
                    else if (reader.LocalName == "ProposedStartOrigin" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // ProposedStartOrigin, Start and End are each built by handing the reader
                        // to the Mailbox constructor at that element's start tag.
                        proposedStartOrigin = new Mailbox(reader);
                    }
                    else if (reader.LocalName == "Start" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        start = new Mailbox(reader);
                    }
                    else if (reader.LocalName == "End" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        end = new Mailbox(reader);
                    }
                    else if (reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // The element name is passed along, presumably so the ItemId constructor
                        // can tell where its element ends.
                        referenceItemId = new ItemId(reader, "ReferenceItemId");
                    }
                }

                // The loop ends only on the TentativelyAcceptItem end tag or an empty
                // TentativelyAcceptItem element. If the stream runs out first, Read keeps
                // returning false and the loop never exits.
                if (reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
					// The reader is left on the closing TentativelyAcceptItem node, so the caller
					// decides what to read next.
					break;
                }

                // The only advance in the outer loop; every branch above relies on it to move past
                // the node it ended on.
                reader.Read();
            }
        }

        internal override string ToXml()
        {
            // The m and t prefixes are not declared here, so the surrounding request must bind
            // them for the result to be well-formed XML.
            string xml = "<m:TentativelyAccept>";

            if(subject != null)
            {
                // The subject is escaped before insertion. A null subject omits the element, while
                // an empty string still writes an empty one.
                xml = xml + "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            }
            // Sensitivity.None counts as unset, so it is never written.
            if (sensitivity != Exchange.Sensitivity.None)
            {
                xml = xml + "<t:Sensitivity>" + EnumUtil.ToString(sensitivity) + "</t:Sensitivity>";
            }
            if (body != null)
            {
                xml = xml + body.ToXml();
            }
            if (sender != null)
            {
                // The sender mailbox is serialized as t:Mailbox inside a t:Sender wrapper.
                xml = xml + "<t:Sender>" + sender.ToXml("t:Mailbox") + "</t:Sender>";
            }

            // An empty list writes nothing at all rather than an empty wrapper. The same holds for
            // Cc and Bcc below.
            if (toRecipients.Count > 0)
            {
                xml = xml + "<t:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml = xml + toRecipients[i].ToXml("t:Mailbox");
                }
 
                xml = xml + "</t:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                xml = xml + "<t:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml = xml + ccRecipients[i].ToXml("t:Mailbox");
                }

                xml = xml + "</t:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                xml = xml + "<t:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml = xml + bccRecipients[i].ToXml("t:Mailbox");
                }

                xml = xml + "</t:BccRecipients>";
            }

            if (isAllDayEvent)
            {
                // bool.ToString gives "True", which is lowered to "true" to match the lowercase
                // boolean form the reader's Boolean.Parse also accepts.
                xml = xml + "<t:IsAllDayEvent>" + isAllDayEvent.ToString().ToLower() + "</t:IsAllDayEvent>";
            }

            if (isDelegated)
            {
                xml = xml + "<t:IsDelegated>" + isDelegated.ToString().ToLower() + "</t:IsDelegated>";
            }

            if (proposedStartOrigin != null)
            {
                xml = xml + "<t:ProposedStartOrigin>" + proposedStartOrigin.ToXml("t:Mailbox") + "</t:ProposedStartOrigin>";
            }

            if (referenceItemId != null)
            {
                // GetItemString receives the element name, so the id is written as
                // t:ReferenceItemId rather than a plain item id element.
                xml = xml + referenceItemId.GetItemString("t:ReferenceItemId");
            }

            // Extended properties come last, after all named fields, each contributing whatever
            // its ToString returns.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml = xml + extendedProperties[i].ToString();
            }

            xml = xml + "</m:TentativelyAccept>";

            return xml;
        }
    }
}
