/*
 * Models a mail item that travels as XML elements in the types namespace, and converts it in both
 * directions. The internal constructor hands an XmlTextReader to Parse, which walks forward node
 * by node and copies each recognized child element onto a field declared here or inherited from
 * Item, until it reaches the end of the Message element. ExtendedProperty children are matched by
 * tag, numeric id or custom id onto fields, and every one of them is also kept in
 * extendedProperties. ToXml builds the reverse: a "t:"-prefixed XML string in a fixed order, where
 * most values appear only when they differ from their default. The public properties read and
 * write the same fields, and collection properties hand out the lists themselves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Represents a mail item.
	/// </summary>
	public class Message : Item
	{
		/// <summary>
		/// Set only from the InferenceClassification element, and only when its text is non-empty;
		/// the text is kept as is, with no conversion.
		/// </summary>
		internal string inferenceClassification;
		/// <summary>
		/// reminderFilterText and reminderText are filled from string-typed custom properties in
		/// Parse; ToXml writes neither back.
		/// </summary>
		internal string reminderFilterText;
		internal string reminderText;

		/// <summary>
		/// Filled from the PR_ACTION extended property after 768 is subtracted from its integer
		/// value; see the worked case in Parse.
		/// </summary>
		internal BodyType bodyType;
		/// <summary>
		/// commonEndTime and commonStartTime come from SystemTime properties in the Common property
		/// set; ToXml writes neither.
		/// </summary>
		internal System.DateTime commonEndTime;
		internal System.DateTime commonStartTime;
		/// <summary>
		/// Parsed with the same converter as the inherited iconIndex, from the GlobalIconIndex
		/// element.
		/// </summary>
		internal IconIndex globalIconIndex;
		/// <summary>
		/// intendedStatus, itemStatus, itemType and recurring take integers from custom properties;
		/// when a value is empty the field stays at zero.
		/// </summary>
		internal int intendedStatus;
		internal bool isClutter;
		internal bool isPrivate;
		internal int itemStatus;
		internal int itemType;
		internal Body normalizedBody;
		/// <summary>
		/// Filled by passing a custom property's text straight to EnumUtil.ParseBodyType, unlike
		/// bodyType, whose value is shifted before conversion.
		/// </summary>
		internal BodyType objectType;
		internal int recurring;
		/// <summary>
		/// Holds the integer from a custom property; empty text leaves it at zero.
		/// </summary>
		internal int reminderOffset;

		/// <summary>
		/// reminderSignalTime and reminderTime are parsed from SystemTime custom properties and are
		/// not written by ToXml.
		/// </summary>
		internal System.DateTime reminderSignalTime;
		internal System.DateTime reminderTime;
		/// <summary>
		/// Parse appends each string from the matching string-array property to contacts or
		/// companies, in the order the values arrive.
		/// </summary>
		internal System.Collections.Generic.IList<object> contacts;
		internal System.Collections.Generic.IList<object> companies;

		/// <summary>
		/// Set only by Parse from DateTimeReceived; the public property has no setter and ToXml
		/// does not write it.
		/// </summary>
		internal DateTime receivedTime;
        internal string inReplyTo;
        /// <summary>
        /// isSubmitted, isDraft, isFromMe, isResend and isUnmodified are set by Parse from their
        /// elements; outside the class they can only be read, and ToXml writes none of them.
        /// </summary>
        internal bool isSubmitted;
        internal bool isDraft;
        internal bool isFromMe;
        internal bool isResend;
        internal bool isUnmodified;
        /// <summary>
        /// Starts as an empty list so that Parse can append headers without a null check.
        /// </summary>
        internal IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();
        /// <summary>
        /// Filled from DateTimeSent, but ToXml writes it back as the PR_CLIENT_SUBMIT_TIME extended
        /// property rather than as an element.
        /// </summary>
        internal DateTime sentTime;
        /// <summary>
        /// Receives one entry per recognized child of ResponseObjects; ToXml does not write this
        /// list.
        /// </summary>
        internal IList<ResponseItem> responseItems = new List<ResponseItem>();
        /// <summary>
        /// displayCc and displayTo are set only by Parse and are not part of the output of ToXml.
        /// </summary>
        internal string displayCc;
        internal string displayTo;
        /// <summary>
        /// Written by ToXml wrapped in a Sender element; null leaves the element out.
        /// </summary>
        internal Mailbox sender;
        /// <summary>
        /// The three recipient lists are created here and this class never reassigns them, so their
        /// getters keep returning the same list objects that ToXml later reads.
        /// </summary>
        internal IList<Mailbox> toRecipients = new List<Mailbox>();
        internal IList<Mailbox> ccRecipients = new List<Mailbox>();
        internal IList<Mailbox> bccRecipients = new List<Mailbox>();
        /// <summary>
        /// Both receipt flags are written by ToXml only when true; false leaves their elements out.
        /// </summary>
        internal bool isReadReceiptRequested;
        internal bool isDeliveryReceiptRequested;
        /// <summary>
        /// conversationIndex and conversationTopic come from Parse only and are not written by
        /// ToXml.
        /// </summary>
        internal string conversationIndex;
        internal string conversationTopic;
        internal Mailbox from;
        internal string internetMessageId;
        /// <summary>
        /// ToXml writes IsRead only when it is true, while IsResponseRequested is written as 1 or 0
        /// in every call.
        /// </summary>
        internal bool isRead;
        internal bool isResponseRequested;
        internal string references;
        /// <summary>
        /// Filled from Mailbox children of ReplyTo and written back in the same element only when
        /// the list is not empty.
        /// </summary>
        internal IList<Mailbox> replyTo = new List<Mailbox>();
        /// <summary>
        /// Set from the PR_LAST_VERB_EXECUTED property when its value is non-empty; read-only
        /// outside the class.
        /// </summary>
        internal LastVerbExecuted lastVerbExecuted;
        /// <summary>
        /// Comes from the PR_IN_REPLY_TO_ID property, while inReplyTo comes from the InReplyTo
        /// element; only inReplyTo is written by ToXml.
        /// </summary>
        internal string inReplyToId;
        /// <summary>
        /// flagStatus and flagIcon are written by ToXml only when not None, and flagCompleteTime
        /// only when later than DateTime.MinValue.
        /// </summary>
        internal FlagStatus flagStatus;
        internal FlagIcon flagIcon;
        internal DateTime flagCompleteTime;
        /// <summary>
        /// Taken from a String property in the Common set when parsing, and written through
        /// MessagePropertyPath.FlagRequest when not null.
        /// </summary>
        internal string flagRequest;
        /// <summary>
        /// Written by ToXml only when true, so a parsed true value cannot be reset to false through
        /// the mapped output.
        /// </summary>
        internal bool hideAttachments;
        /// <summary>
        /// Parse does not fill this list; callers add options through VotingOptions, and ToXml
        /// writes them joined by Util.Join as one extended property.
        /// </summary>
        internal IList<string> votingOptions = new List<string>();
        internal string votingResponse;
        /// <summary>
        /// Parse replaces this list with the result of Enumeration.ParseMessageFlags instead of
        /// appending to it.
        /// </summary>
        internal IList<MessageFlag> messageFlags = new List<MessageFlag>();
        /// <summary>
        /// The four DateTime fields below treat DateTime.MinValue, their default, as unset; ToXml
        /// writes each only when it is later than that.
        /// </summary>
        internal DateTime deferredDeliveryTime;
        internal DateTime deferredSendTime;
        internal DateTime startDate;
        internal DateTime dueDate;
        /// <summary>
        /// receivedBy and receivedRepresenting are read from single Mailbox elements and are not
        /// written by ToXml.
        /// </summary>
        internal Mailbox receivedBy;
        internal Mailbox receivedRepresenting;
        
		/// <summary>
		/// Creates a new instance of the <see cref="Message"/> class.
		/// </summary>
		public Message()
		{
			
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="Message"/> class.
		/// </summary>
		/// <param name="subject">Message subject.</param>
		public Message(string subject)
		{
			// Only the subject is assigned; the other fields keep their declared initial values.
			this.subject = subject;
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="Message"/> class.
		/// </summary>
		/// <param name="mimeContent">MIME encoded item Content.</param>
		public Message(MimeContent mimeContent)
		{
			// The MIME content is written first inside the Message element by ToXml.
			this.mimeContent = mimeContent;
		}		
		
		/// <summary>
		/// Expects the reader to be at the Message element, or before it within the same element;
		/// on return the reader rests on the Message end tag or on an empty Message element.
		/// </summary>
		internal Message(XmlTextReader reader)
		{
			// Parse is private and is called only from here, so each instance is parsed once and
			// its lists receive each parsed entry only once.
			Parse(reader);
		}

		/// <summary>
		/// Each pass looks at the current node, lets a matching branch consume that element, checks
		/// for the end of Message, and then calls Read once. Child constructors such as ItemId,
		/// Body and Mailbox advance the shared reader themselves. ReadString returns an element's
		/// text and moves the reader past it, so the Read at the bottom continues after the element
		/// that was just handled.
		/// </summary>
		private void Parse(XmlTextReader reader)
        { 			
			// The loop only ends at the break below, so termination depends on reaching the
			// Message end tag or an empty Message element.
			while(true)
        	{
				// Every branch requires a start element with both the expected local name and the
				// types namespace; end tags and elements from other namespaces fall through to the
				// Read at the bottom.
				if(reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Namespace.Types)
		    	{
					this.itemId = new ItemId(reader, "ItemId");
            	}
                else if(reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Namespace.Types)
                {
                    this.parentId = new FolderId(reader, "ParentFolderId");
                }
                else if(reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Namespace.Types)
                {
                    // Text elements such as ItemClass and Subject are copied as read; a second
                    // occurrence of the same element overwrites the first.
                    this.itemClass = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.Types)
                {
                    this.subject = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Namespace.Types)
                {
                    // MimeContent is built from the reader and is written back first by ToXml.
                    this.mimeContent = new MimeContent(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Namespace.Types)
                {
					// For enum, bool and int fields the text is converted only when it is
					// non-empty; empty text leaves the field at its current value.
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.sensitivity = EnumConverter.ParseSensitivity(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Namespace.Types)
                {
                    // The body parsed here is also consulted later by the PR_HTML branch of the
                    // extended-property handling.
                    this.body = new Body(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.Types)
                {
                    // Inner loop with the same shape as the outer one: handle a matching child,
                    // test for the container's end, then Read. Children other than file and item
                    // attachments are passed over.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Namespace.Types)
                        {
                            FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
                            // Attachments are appended to the inherited attachments list in
                            // document order.
                            this.attachments.Add(fileAttachment);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Namespace.Types)
                        {
                        	ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
                            this.attachments.Add(itemAttachment);
                        }
                        
                        // An empty element such as <t:Attachments/> is caught on the first pass:
                        // it matches no child branch, its name matches and IsEmptyElement is true,
                        // so the loop stops without reading past it. A non-empty container ends at
                        // its end tag.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
            	    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Namespace.Types)
                {
					// int.Parse throws a FormatException on non-numeric text and an
					// OverflowException above int.MaxValue; empty text is skipped before that.
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.size = int.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Namespace.Types)
                {
                    // Each String child is added to the inherited categories list in order;
                    // duplicates are kept.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Namespace.Types)
                        {
                        	string category = reader.ReadString();
                            this.categories.Add(category);
                        }
                        
                        if (reader.LocalName == "Categories" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
            	    }
                }                
                else if(reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.importance = EnumConverter.ParseImportance(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                        // white space, and throws a FormatException on any other non-empty text.
                        this.hasAttachments = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == Namespace.Types)
                {
                    // Culture is kept as a raw string, with no validation.
                    this.culture = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Namespace.Types)
                {
					// Date elements are passed to Util.ParseDateTime without the emptiness check
					// that the numeric and boolean fields get.
					string tmp = reader.ReadString();
					
					this.reminderDueBy = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == Namespace.Types)
                {
                    // Written back by ToXml in an InReplyTo element when not null.
                    this.inReplyTo = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        // The same pattern repeats for each boolean element below: skip empty
                        // text, otherwise bool.Parse.
                        this.isSubmitted = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsDraft" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isDraft = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsFromMe" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isFromMe = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsResend" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isResend = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsUnmodified" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isUnmodified = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Namespace.Types)
                {
                    // Each InternetMessageHeader child becomes one entry; headers with the same
                    // name are all kept, in document order.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == Namespace.Types)
                        {
                            InternetMessageHeader internetMessageHeader = new InternetMessageHeader();
                            // The attribute must be read before ReadString, which moves the reader
                            // off the start element where the attribute is available.
                            internetMessageHeader.Name = reader.GetAttribute("HeaderName");
                            internetMessageHeader.Value = reader.ReadString();
                            
                            internetMessageHeaders.Add(internetMessageHeader);
                        }
                        
                        if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
               	    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					// Stored in sentTime, which ToXml emits as an extended property rather than as
					// DateTimeSent.
					this.sentTime = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Namespace.Types)
                {
                    // Each recognized response element becomes an instance of its matching
                    // ResponseItem subclass; unrecognized children are skipped by the Read at the
                    // end of the pass.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            AcceptItem responseItem = new AcceptItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            TentativelyAcceptItem responseItem = new TentativelyAcceptItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            DeclineItem responseItem = new DeclineItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "ReplyToItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            // The element name and the class name differ here: ReplyToItem becomes
                            // ReplyItem, and below ReplyAllToItem becomes ReplyAllItem and
                            // CancelCalendarItem becomes CancelItem.
                            ReplyItem responseItem = new ReplyItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            ForwardItem responseItem = new ForwardItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            ReplyAllItem responseItem = new ReplyAllItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "CancelCalendarItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            CancelItem responseItem = new CancelItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            RemoveItem responseItem = new RemoveItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Namespace.Types)
                        {
                            SuppressReadReceipt responseItem = new SuppressReadReceipt(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            PostReplyItem responseItem = new PostReplyItem(reader);
                            responseItems.Add(responseItem);
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Namespace.Types)
                        {
                            AcceptSharingInvitation responseItem = new AcceptSharingInvitation(reader);
                            responseItems.Add(responseItem);
                        }
                        
                        // Ends on the ResponseObjects end tag or on an empty ResponseObjects
                        // element, as for Attachments.
                        if (reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "DisplayCc" && reader.NamespaceURI == Namespace.Types)
                {
                    this.displayCc = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "DisplayTo" && reader.NamespaceURI == Namespace.Types)
                {
                    this.displayTo = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Namespace.Types)
                {
                	// Sender, From, ReceivedBy and ReceivedRepresenting each hold a single Mailbox
                	// parsed from the reader at that element.
                	this.sender = new Mailbox(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // ToRecipients, CcRecipients, BccRecipients and ReplyTo share one loop shape:
                    // each Mailbox child is appended, and the loop stops at its own container's
                    // end.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            toRecipients.Add(mailbox);
                        }
                        
                        if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        // Without this Read the loop would test the same node again and never
                        // advance.
                        reader.Read(); 
               	    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ccRecipients.Add(mailbox);
                        }
                        
                        if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            bccRecipients.Add(mailbox);
                        }
                        
                        if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
               	    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isReadReceiptRequested = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isDeliveryReceiptRequested = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "ConversationIndex" && reader.NamespaceURI == Namespace.Types)
                {
                    this.conversationIndex = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == Namespace.Types)
                {
                    this.conversationTopic = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Namespace.Types)
                {
                	this.from = new Mailbox(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == Namespace.Types)
                {
                    this.internetMessageId = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isRead = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isResponseRequested = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "References" && reader.NamespaceURI == Namespace.Types)
                {
                    this.references = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == Namespace.Types)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            replyTo.Add(mailbox);
                        }
                        
                        if (reader.LocalName == "ReplyTo" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
					    {
						    break;
						}
                        
                        reader.Read(); 
             	    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == Namespace.Types)
                {
                    this.receivedBy = new Mailbox(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ReceivedRepresenting" && reader.NamespaceURI == Namespace.Types)
                {
                    this.receivedRepresenting = new Mailbox(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        // reminderIsSet is inherited; ToXml writes it as 1 or 0 in every call,
                        // whatever was parsed.
                        this.reminderIsSet = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        // ToXml writes this value only when it is 0 or more.
                        this.reminderMinutesBeforeStart = int.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					this.createdTime = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					// Fills receivedTime, which only the read-only ReceivedTime property exposes.
					this.receivedTime = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "IsAssociated" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isAssociated = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == Namespace.Types)
                {
                    this.webClientReadFormQueryString = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == Namespace.Types)
                {
                    this.webClientEditFormQueryString = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == Namespace.Types)
                {
                    // The conversation identifier is parsed with the ItemId type, with its own
                    // element name passed in.
                    this.conversationId = new ItemId(reader, "ConversationId");
                }
                else if(reader.IsStartElement() && reader.LocalName == "StoreEntryId" && reader.NamespaceURI == Namespace.Types)
                {
                    this.storeEntryId = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == Namespace.Types)
                {
                    // UniqueBody and NormalizedBody are parsed with the Body type, with their
                    // element names passed in; neither is written by ToXml.
                    this.uniqueBody = new Body(reader, "UniqueBody");
                }
                else if(reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Namespace.Types)
                {
                    this.effectiveRights = new EffectiveRights(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == Namespace.Types)
                {
                    this.lastModifierName = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					this.lastModifiedTime = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == Namespace.Types)
                {
                    this.flag = new Flag(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "InstanceKey" && reader.NamespaceURI == Namespace.Types)
                {
                    this.instanceKey = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Namespace.Types)
                {
                    // The PolicyTag element fills retentionTag, and ToXml writes retentionTag back
                    // under the PolicyTag name.
                    this.retentionTag = new RetentionTag(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Namespace.Types)
                {
                    this.archiveTag = new RetentionTag(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					this.retentionDate = Util.ParseDateTime(tmp);
                }
                else if(reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == Namespace.Types)
                {
                    this.preview = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        // IconIndex and GlobalIconIndex both go through
                        // ExchangeEnumStrings.ParseIconIndex, unlike the other enums here, which
                        // use EnumConverter or EnumUtil.
                        this.iconIndex = ExchangeEnumStrings.ParseIconIndex(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "GlobalIconIndex" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.globalIconIndex = ExchangeEnumStrings.ParseIconIndex(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "IsClutter" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.isClutter = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "HasBlockedImages" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.hasBlockedImages = bool.Parse(tmp);
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "NormalizedBody" && reader.NamespaceURI == Namespace.Types)
                {
                    this.normalizedBody = new Body(reader, "NormalizedBody");
                }
                else if(reader.IsStartElement() && reader.LocalName == "InferenceClassification" && reader.NamespaceURI == Namespace.Types)
                {
					string tmp = reader.ReadString();
					
					if(tmp != null && tmp.Length > 0)
                    {
                        this.inferenceClassification = tmp;
                    }
            	}
                else if(reader.IsStartElement() && reader.LocalName == "EntityExtractionResult" && reader.NamespaceURI == Namespace.Types)
                {
                    this.entityExtractionResult = new EntityExtractionResult(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Namespace.Types)
                {
                	// The property is parsed first and then matched by the kind of its
                	// PropertyPath: a MAPI tag, a numeric id in a named set, or a custom id with a
                	// set string.
                	ExtendedProperty extendedProperty = new ExtendedProperty(reader);
                	
                    if (extendedProperty.PropertyPath is PropertyTag)
			        {
			            PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;
			            
			            // A match needs both the tag and the type of the constant, so the same tag
			            // with another property type falls through every branch and is only kept
			            // in extendedProperties.
			            if(tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type && tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag)
                        {
                            this.displayName = extendedProperty.Value;
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            this.entryId = extendedProperty.Value;
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            this.searchKey = extendedProperty.Value;
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // This depends on element order: if Body came earlier in the stream
                            // and was HTML, its text is copied; if Body comes later or is not
                            // HTML, the property value is decoded instead.
                            if(this.body != null && this.body.Type == BodyType.HTML)
                            {
                            	this.bodyHtmlText = this.body.Text;
                            }
                            else
                            {
                            	string binHex = extendedProperty.Value;
				
								if(binHex != null && binHex.Length > 0)
								{
									// Convert.FromBase64String throws a FormatException when the
									// value is not valid base64; the decoded bytes are read as
									// UTF-8.
									byte[] bytes = Convert.FromBase64String(binHex);
									this.bodyHtmlText = Encoding.UTF8.GetString(bytes,0, bytes.Length);
								}
                            }
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            // The plain-text value becomes a new Body built from the string,
                            // replacing any earlier textBody.
                            this.textBody = new Body(extendedProperty.Value);
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            this.comment = extendedProperty.Value;
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_ACTION.Tag && tag.Type == MapiPropertyTag.PR_ACTION.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								// The integer is shifted before conversion: a value of "770"
								// becomes 2, and "2" is what ParseBodyType receives. Text that is
								// not an integer makes int.Parse throw.
								int type = int.Parse(value);
								type = type - 768;
								
								this.bodyType = EnumUtil.ParseBodyType(type.ToString());
							}
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Tag && tag.Type == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.lastVerbExecuted = EnumUtil.ParseLastVerbExecuted(value);
							}
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_MESSAGE_FLAGS.Tag && tag.Type == MapiPropertyTag.PR_MESSAGE_FLAGS.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								// uint.Parse rejects negative or non-numeric text, so only
								// non-negative values up to uint.MaxValue reach the flag
								// conversion.
								uint flags = uint.Parse(value);

                                // The parsed list replaces the initial one, so the MessageFlags
                                // property returns this new list from here on.
                                messageFlags = Enumeration.ParseMessageFlags(flags);
							}
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_IN_REPLY_TO_ID.Tag && tag.Type == MapiPropertyTag.PR_IN_REPLY_TO_ID.Type)
                        {
                            this.inReplyToId = extendedProperty.Value;
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_FLAG_STATUS.Tag && tag.Type == MapiPropertyTag.PR_FLAG_STATUS.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.flagStatus = EnumUtil.ParseFlagStatus(value);
							}
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_FLAG_ICON.Tag && tag.Type == MapiPropertyTag.PR_FLAG_ICON.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.flagIcon = EnumUtil.ParseFlagIcon(value);
							}
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_FLAG_COMPLETE.Tag && tag.Type == MapiPropertyTag.PR_FLAG_COMPLETE.Type)
                        {
                            // The three time properties below are passed to Util.ParseDateTime
                            // without an emptiness check.
                            string value = extendedProperty.Value;
                            this.flagCompleteTime = Util.ParseDateTime(value);
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Tag && tag.Type == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Type)
                        {
                            string value = extendedProperty.Value;
                            this.deferredDeliveryTime = Util.ParseDateTime(value);
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Tag && tag.Type == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Type)
                        {
                            string value = extendedProperty.Value;
                            this.deferredSendTime = Util.ParseDateTime(value);
                        }
                        else if(tag.Tag == MapiPropertyTag.PR_RTF_COMPRESSED.Tag && tag.Type == MapiPropertyTag.PR_RTF_COMPRESSED.Type)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								// The value is stored as decoded bytes; ToXml encodes them back to
								// base64 when writing.
								this.rtfCompressed = Convert.FromBase64String(value);
							}
                        }
			        }
                    else if (extendedProperty.PropertyPath is PropertyId)
			        {
			            // Named properties are matched on id, property set and type together; the
			            // same id in another set or with another type does not match.
			            PropertyId id = (PropertyId)extendedProperty.PropertyPath;
			            
			            if(id.Id == 0x8539 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.StringArray)
                        {
                            // A string-array property with no Values list adds nothing.
                            if(extendedProperty.Values != null)
                            {
                                for(int i=0; i<extendedProperty.Values.Count; i++)
                                {
                                    companies.Add(extendedProperty.Values[i]);
                                }
                            }
                    	}
                        else if(id.Id == 0x853A && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.StringArray)
                        {
                            if(extendedProperty.Values != null)
                            {
                                for(int i=0; i<extendedProperty.Values.Count; i++)
                                {
                                    contacts.Add(extendedProperty.Values[i]);
                                }
                            }
                    	}
                        else if(id.Id == 0x8506 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
                                // Boolean named properties follow the same rule as the elements:
                                // empty text is skipped and anything else goes through bool.Parse.
                                this.isPrivate = bool.Parse(value);
							}
                    	}
                        else if(id.Id == 0x8516 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                        {                            
							// SystemTime named properties are parsed without an emptiness check.
							this.commonStartTime = Util.ParseDateTime(extendedProperty.Value);
                    	}
                        else if(id.Id == 0x8517 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                        {
							this.commonEndTime = Util.ParseDateTime(extendedProperty.Value);
                    	}
                        else if(id.Id == 0x8530 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.String)
                        {
                            this.flagRequest = extendedProperty.Value;
                    	}
                        else if(id.Id == 0x8514 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
                                this.hideAttachments = bool.Parse(value);
							}
                    	}
                        else if(id.Id == MessagePropertyPath.VotingResponse.Id && id.Set == MessagePropertyPath.VotingResponse.Set && id.Type == MessagePropertyPath.VotingResponse.Type)
                        {
                            // The voting response, start date and due date are matched against the
                            // MessagePropertyPath definitions that ToXml also uses when writing
                            // them.
                            this.votingResponse = extendedProperty.Value;
                        }
                        else if(id.Id == MessagePropertyPath.StartDate.Id && id.Set == MessagePropertyPath.StartDate.Set && id.Type == MessagePropertyPath.StartDate.Type)
                        {
                            string value = extendedProperty.Value;
                            this.startDate = Util.ParseDateTime(value);
                        }
                        else if(id.Id == MessagePropertyPath.DueDate.Id && id.Set == MessagePropertyPath.DueDate.Set && id.Type == MessagePropertyPath.DueDate.Type)
                        {
                            string value = extendedProperty.Value;
                            this.dueDate = Util.ParseDateTime(value);
                        }
			        }
                    else if (extendedProperty.PropertyPath is CustomPropertyId)
			        {
						// Custom ids carry their property set as a string.
						CustomPropertyId customId = (CustomPropertyId)extendedProperty.PropertyPath;
			            
			            // The set is compared with ordinary string equality, which is
			            // case-sensitive, so the same set written in different letter case would
			            // not match.
			            if(customId.Id == 0x8706 && customId.Set == "4D5F2355-9DC5-686B-B8E3-0D2A7F4ECAE6" && customId.Type == MapiPropertyType.SystemTime)
                        {
                            reminderTime = Util.ParseDateTime(extendedProperty.Value);
                        }
                        else if(customId.Id == 0x8708 && customId.Set == "4D5F2355-9DC5-686B-B8E3-0D2A7F4ECAE6" && customId.Type == MapiPropertyType.SystemTime)
                        {
                            reminderSignalTime = Util.ParseDateTime(extendedProperty.Value);
                        }
                        else if(customId.Id == 0x8700 && customId.Set == "4D5F2355-9DC5-686B-B8E3-0D2A7F4ECAE6" && customId.Type == MapiPropertyType.String)
                        {
                            reminderText = extendedProperty.Value;
                        }
                        else if(customId.Id == 0x8712 && customId.Set == "4D5F2355-9DC5-686B-B8E3-0D2A7F4ECAE6" && customId.Type == MapiPropertyType.String)
                        {
                            reminderFilterText = extendedProperty.Value;
                        }
                        else if(customId.Id == 0x8707 && customId.Set == "4D5F2355-9DC5-686B-B8E3-0D2A7F4ECAE6" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.reminderOffset = int.Parse(value);
							}
                        }
                        else if(customId.Id == 0x8C02 && customId.Set == "00000000-0000-0000-0000-000000000000" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								// The four integer properties below follow the same rule: skip
								// empty text, otherwise int.Parse.
								this.itemType = int.Parse(value);
							}
                        }
                        else if(customId.Id == 0x8C03 && customId.Set == "00000000-0000-0000-0000-000000000000" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.recurring = int.Parse(value);
							}
                        }
                        else if(customId.Id == 0x8C04 && customId.Set == "00000000-0000-0000-0000-000000000000" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.intendedStatus = int.Parse(value);
							}
                        }
                        else if(customId.Id == 0x8C05 && customId.Set == "00000000-0000-0000-0000-000000000000" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
								this.itemStatus = int.Parse(value);
							}
                        }
                        else if(customId.Id == 0x8C00 && customId.Set == "00000000-0000-0000-0000-000000000000" && customId.Type == MapiPropertyType.Integer)
                        {
							string value = extendedProperty.Value;
				
							if(value != null && value.Length > 0)
							{
                                // The raw integer text goes straight to ParseBodyType, without the
                                // subtraction applied for PR_ACTION.
                                this.objectType = EnumUtil.ParseBodyType(value);
							}
                        }
			        }
                    
                    // Every extended property is kept here whether or not a branch above matched
                    // it, in document order; ToXml later writes this list again.
                    this.extendedProperties.Add(extendedProperty);
		        }

				// The outer loop ends on the Message end tag or on an empty Message element, and
				// leaves the reader on that node.
				if(reader.LocalName == "Message" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Unmatched nodes, including end tags of child elements, are stepped over here one
				// at a time.
				reader.Read(); 
			}
		}
		
		/// <summary>
		/// Builds the Message element by string concatenation in a fixed order: elements, mapped
		/// extended properties, the stored extended properties, then flag, retention, recipient and
		/// reply fields. Reordering these blocks changes the output.
		/// </summary>
		internal override string ToXml()
        {
        	// The "t:" prefix is written literally, so the document this string is embedded in
        	// must bind that prefix to the types namespace.
        	string s = "<t:Message>";
        	
        	if(mimeContent != null)
        	{
        		s = s + mimeContent.ToXml();
        	}
        	
	        if(itemClass != null)
	        {
	        	// Free text passes through Util.EscapeXml before it is placed between tags; enum
	        	// and numeric values are written without escaping.
	        	s = s + "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
	        }
	        
	        if(subject != null)
	        {
	        	s = s + "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
	        }
	        
	        // Sensitivity.None and Importance.None mean "not set" and leave their elements out.
	        if(sensitivity != Sensitivity.None)
	        {
	            s = s + "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
	        }
	        
	        if(body != null)
	        {
	        	s = s + body.ToXml();
	        }

	        // A list holding only null entries still produces an empty container: with categories
	        // equal to [null], Count is 1, so the output is <t:Categories></t:Categories>.
	        if(categories.Count > 0)
	        {
	            s = s + "<t:Categories>";
	            
	            for(int i=0; i<categories.Count; i++)
	            {
	            	if(categories[i] != null)
	            	{
	            		s = s + "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
	            	}
	            }
	            
	            s = s + "</t:Categories>";
	        }
	        
	        if(importance != Importance.None)
	        {
	            s = s + "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
	        }
	        
	        if(inReplyTo != null)
	        {
	        	s = s + "<t:InReplyTo>" + Util.EscapeXml(inReplyTo) + "</t:InReplyTo>";
	        }
	        
	        // DateTime.MinValue marks an unset time, so only later values are written.
	        if(reminderDueBy.CompareTo(DateTime.MinValue) > 0)
	        {
	        	// The time is converted to UTC and formatted with the invariant culture, so the
	        	// output does not depend on the thread's culture; a value with Kind Unspecified is
	        	// treated as local time by ToUniversalTime.
	        	s = s + "<t:ReminderDueBy>" + reminderDueBy.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</t:ReminderDueBy>";
	        }
	        
	        // ReminderIsSet is written as 1 or 0 in every call, so false is sent explicitly rather
	        // than left out.
	        if(reminderIsSet == true)
	        {
	        	s = s + "<t:ReminderIsSet>1</t:ReminderIsSet>";
	        }
	        else
	        {
	        	s = s + "<t:ReminderIsSet>0</t:ReminderIsSet>";
	        }
	        
	        // Values of 0 or more are written; any negative value leaves the element out.
	        if(reminderMinutesBeforeStart > -1)
	        {
	        	s = s + "<t:ReminderMinutesBeforeStart>" + reminderMinutesBeforeStart + "</t:ReminderMinutesBeforeStart>";
	        }
	        
	        if(displayName != null)
	        {
	        	// Display name and comment are written as MAPI tag properties; the loop below
	        	// skips the stored copies of these two so they do not appear twice.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(comment != null)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(flagStatus != FlagStatus.None)
	        {
	        	// The enum is turned into the property's string value by EnumUtil.ToString.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_FLAG_STATUS, EnumUtil.ToString(flagStatus));
	        	s = s + extendedProperty.ToString();
	        }

	        if(flagIcon != FlagIcon.None)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_FLAG_ICON, EnumUtil.ToString(flagIcon));
	        	s = s + extendedProperty.ToString();
	        }

	        if(flagCompleteTime.CompareTo(DateTime.MinValue) > 0)
	        {
	        	// The three dates below use the same MinValue test and are written as MAPI tag
	        	// properties carrying the DateTime value.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_FLAG_COMPLETE, flagCompleteTime);
	        	s = s + extendedProperty.ToString();
	        }

	        if(deferredDeliveryTime.CompareTo(DateTime.MinValue) > 0)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME, deferredDeliveryTime);
	        	s = s + extendedProperty.ToString();
	        }

	        if(deferredSendTime.CompareTo(DateTime.MinValue) > 0)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DEFERRED_SEND_TIME, deferredSendTime);
	        	s = s + extendedProperty.ToString();
	        }

	        if(flagRequest != null)
	        {
	        	// flagRequest is written through a MessagePropertyPath definition rather than a
	        	// MAPI tag.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.FlagRequest, flagRequest);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(hideAttachments == true)
	        {
	        	// Only true is written; false leaves the property out.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.HideAttachments, true);
	        	s = s + extendedProperty.ToString();
	        }

	        if(messageFlags != null && messageFlags.Count > 0)
	        {
	            // Enums.GetMessageFlags turns the flag list back into one numeric value, which is
	            // cast to int and then to long for the property.
	            ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.MessageFlags, (long)(int)Enums.GetMessageFlags(messageFlags));
	            s = s + extendedProperty.ToString();
	        }
	        
	        if(votingOptions != null && votingOptions.Count > 0)
	        {
	            // All voting options go into one property value, joined by Util.Join.
	            ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.VotingOptions, Util.Join(votingOptions));
	            s = s + extendedProperty.ToString();
	        }

	        if(votingResponse != null)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.VotingResponse, votingResponse);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(startDate.CompareTo(DateTime.MinValue) > 0)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.StartDate, startDate);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(dueDate.CompareTo(DateTime.MinValue) > 0)
	        {
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MessagePropertyPath.DueDate, dueDate);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(sentTime.CompareTo(DateTime.MinValue) > 0)
	        {
	        	// sentTime is written as the PR_CLIENT_SUBMIT_TIME tag property, not as a
	        	// DateTimeSent element.
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_CLIENT_SUBMIT_TIME, sentTime);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        if(rtfCompressed != null && rtfCompressed.Length > 0)
	        {
	        	// rtfCompressed is stored as raw bytes and base64-encoded here, which mirrors the
	        	// decoding done in Parse.
	        	string base64 = Convert.ToBase64String(rtfCompressed, 0, rtfCompressed.Length);
	        	ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_RTF_COMPRESSED, base64);
	        	s = s + extendedProperty.ToString();
	        }
	        
	        // Every entry in extendedProperties is written after the mapped properties above. A
	        // message produced by Parse holds in this list the properties it also mapped onto
	        // fields, so those appear again in the output.
	        // The display name and comment properties are skipped when they were written above.
	        for(int i=0; i<extendedProperties.Count; i++)
	        {
	        	if (WrittenAbove(extendedProperties[i], displayName, comment))
	        	{
	        		continue;
	        	}

	        	s = s + extendedProperties[i].ToString();
	        }

	        // The flag, retention tags and retention date come after the extended properties;
	        // retentionDate uses the same UTC format as ReminderDueBy.
	        if(flag != null)
	        {
	            s = s + flag.ToXml();
	        }
	        
	        if(retentionTag != null)
	        {
	            // retentionTag is written under the PolicyTag name, matching the element Parse
	            // reads it from.
	            s = s + retentionTag.ToXml("PolicyTag");
	        }
	        
	        if(archiveTag != null)
	        {
	            s = s + archiveTag.ToXml("ArchiveTag");
	        }
	        
	        if(retentionDate.CompareTo(DateTime.MinValue) > 0)
	        {
	        	s = s + "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</t:RetentionDate>";
	        }
	        
	        if(sender != null)
	        {
	        	// The Mailbox is written with its own element name and wrapped in Sender; From
	        	// below is wrapped the same way.
	        	s = s + "<t:Sender>" + sender.ToXml("Mailbox") + "</t:Sender>";
	        }

	        // Recipient containers are written only when their list has entries, so an empty list
	        // leaves no empty element.
	        if(toRecipients.Count > 0)
	        {
	            s = s + "<t:ToRecipients>";
	            
	            for(int i=0; i<toRecipients.Count; i++)
	            {
	            	s = s + toRecipients[i].ToXml("Mailbox");
	            }
	            
	            s = s + "</t:ToRecipients>";
	        }
	        
	        if(ccRecipients.Count > 0)
	        {
	            s = s + "<t:CcRecipients>";
	            
	            for(int i=0; i<ccRecipients.Count; i++)
	            {
	            	s = s + ccRecipients[i].ToXml("Mailbox");
	            }
	            
	            s = s + "</t:CcRecipients>";
	        }
	        
	        if(bccRecipients.Count > 0)
	        {
	            s = s + "<t:BccRecipients>";
	            
	            for(int i=0; i<bccRecipients.Count; i++)
	            {
	            	s = s + bccRecipients[i].ToXml("Mailbox");
	            }
	            
	            s = s + "</t:BccRecipients>";
	        }
	        
	        // Receipt requests are written only when true; false leaves their elements out.
	        if(isReadReceiptRequested == true)
	        {
	        	s = s + "<t:IsReadReceiptRequested>1</t:IsReadReceiptRequested>";
	        }
	        
	        if(isDeliveryReceiptRequested == true)
	        {
	        	s = s + "<t:IsDeliveryReceiptRequested>1</t:IsDeliveryReceiptRequested>";
	        }

	        if(from != null)
	        {
	        	s = s + "<t:From>" + from.ToXml("Mailbox") + "</t:From>";
	        }

	        // IsRead is written only when true.
	        if(isRead == true)
	        {
	        	s = s + "<t:IsRead>1</t:IsRead>";
	        }
	        
	        // Unlike IsRead, IsResponseRequested is written in every call, as 1 or 0.
	        if(isResponseRequested == true)
	        {
	        	s = s + "<t:IsResponseRequested>1</t:IsResponseRequested>";
	        }
	        else
	        {
	        	s = s + "<t:IsResponseRequested>0</t:IsResponseRequested>";
	        }
	        
	        if(references != null)
	        {
	        	s = s + "<t:References>" + Util.EscapeXml(references) + "</t:References>";
	        }
	        
	        // ReplyTo is the last field written before the closing tag.
	        if(replyTo.Count > 0)
	        {
	            s = s + "<t:ReplyTo>";
	            
	            for(int i=0; i<replyTo.Count; i++)
	            {
	            	s = s + replyTo[i].ToXml("Mailbox");
	            }
	            
	            s = s + "</t:ReplyTo>";
	        }
            
            s = s + "</t:Message>";
            
            return s;
		}
		
		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
		public override string ToString()
		{
			// A non-null subject is returned even when it is empty, so a message with subject ""
			// prints as an empty string; only null falls back to the base implementation.
			if(subject != null)
			{
				return subject;
			}
			
			return base.ToString();
		}
		
		/// <summary>
        /// Gets the time that the message was received.
        /// </summary>
		public DateTime ReceivedTime
		{
			// Read-only; the value comes only from DateTimeReceived during parsing.
			get{return receivedTime;}
		}
		
        /// <summary>
        /// Gets or sets the identifier of the item to which this message is a reply.
        /// </summary>
        public string InReplyTo
        {
        	get{return inReplyTo;}
        	set
	        {
        		// Any string is accepted, including null; null leaves InReplyTo out of ToXml.
        		inReplyTo = value;
        	}
        }
                
        /// <summary>
        /// Gets a value that indicates if the message has been submitted.
        /// </summary>
        public bool IsSubmitted
        {
        	get{return isSubmitted;}
        }
        
        /// <summary>
        /// Gets a value that indicates if the message is a draft.
        /// </summary>
         public bool IsDraft
        {
        	get{return isDraft;}
        }
         
        /// <summary>
        /// Gets a value that indicates if the message originated from the owner of the mailbox.
        /// </summary>
         public bool IsFromMe
        {
        	get{return isFromMe;}
        }
         
        /// <summary>
        /// Gets a value that indicates if the message is being resent.
        /// </summary>
         public bool IsResend
        {
        	get{return isResend;}
        }
         
        /// <summary>
        /// Gets a value that indicates if the content of the message has been replaced by content from another message.
        /// </summary>
         public bool IsUnmodified
        {
        	get{return isUnmodified;}
        }
         
        /// <summary>
        /// Gets the collection of SMTP internet message headers of the message.
        /// </summary>
         public IList<InternetMessageHeader> InternetMessageHeaders
        {
        	// Returns the list itself, not a copy, so changes made by callers stay in this
        	// message.
        	get{return internetMessageHeaders;}
        }
         
        /// <summary>
        /// Gets the time that the message was sent.
        /// </summary>
         public DateTime SentTime
        {
        	get{return sentTime;}
        }
         
        /// <summary>
        /// Gets the collection of response items of the message. 
        /// </summary>
        public IList<ResponseItem> ResponseItems
        {
        	// Returns the list Parse filled; it is not part of the ToXml output.
        	get{return responseItems;}
        }
         
        /// <summary>
        /// Gets the display text for the Cc recipients for the item.
        /// </summary>
         public string DisplayCc
        {
        	get{return displayCc;}
        }
         
        /// <summary>
        /// Gets the display text for the To recipients for the item.
        /// </summary>
         public string DisplayTo
        {
        	get{return displayTo;}
        }
         
        /// <summary>
        /// Gets or sets the identification information for the sender on the item.
        /// </summary>
        public Mailbox Sender
        {
        	get{return sender;}
        	// Setting null leaves the Sender element out of ToXml.
        	set{sender = value;}
        }
         
        /// <summary>
        /// Gets the collection of primary recipients to receive the message.
        /// </summary>
         public IList<Mailbox> ToRecipients
        {
        	// Returns the list itself; callers add recipients here and ToXml writes whatever the
        	// list holds at that time.
        	get{return toRecipients;}
        }
         
        /// <summary>
        /// Gets the collection of secondary recipients to receive the message.
        /// </summary>
          public IList<Mailbox> CcRecipients
        {
        	// Same live list behaviour as ToRecipients.
        	get{return ccRecipients;}
        }
          
        /// <summary>
        /// Gets the collection of recipients that are blind carbon copied on the item.
        /// </summary>
          public IList<Mailbox> BccRecipients
        {
        	// Same live list behaviour as ToRecipients.
        	get{return bccRecipients;}
        }
          
        /// <summary>
        /// Gets or sets a value that indicates if a read receipt is requested for the message.
        /// </summary>
          public bool IsReadReceiptRequested
        {
        	get{return isReadReceiptRequested;}
        	// Only true reaches the output of ToXml.
        	set{isReadReceiptRequested = value;}
        }
          
        /// <summary>
        /// Gets or sets a value that indicates if a delivery receipt is requested for the message.
        /// </summary>
            public bool IsDeliveryReceiptRequested
        {
        	get{return isDeliveryReceiptRequested;}
        	// Only true reaches the output of ToXml.
        	set{isDeliveryReceiptRequested = value;}
        }
            
        /// <summary>
        /// Gets the internet message identifier of the thread to which an item belongs.
        /// </summary>
            public string ConversationIndex
        {
        	get{return conversationIndex;}
        }
            
        /// <summary>
        /// Gets the subject of the first item as a string of the current conversation.
        /// </summary>
            public string ConversationTopic
        {
        	get{return conversationTopic;}
        }
            
        /// <summary>
        /// Gets or sets identification information of the sender of the message.
        /// </summary>
            public Mailbox From
        {
        	get{return from;}
        	// Setting null leaves the From element out of ToXml.
        	set{from = value;}
        }
            
        /// <summary>
        /// Gets the internet message identifier of the message.
        /// </summary>
            public string InternetMessageId
        {
        	get{return internetMessageId;}
        }
            
        /// <summary>
        /// Gets or sets a value that indicates if the message has been read already.
        /// </summary>
            public bool IsRead
        {
        	get{return isRead;}
        	// Only true reaches the output of ToXml; false is left out.
        	set{isRead = value;}
        }
            
        /// <summary>
        /// Gets or sets a value that indicates if a response message is requested by the sender of the message.
        /// </summary>
            public bool IsResponseRequested
        {
        	get{return isResponseRequested;}
        	// Written as 1 or 0 in every ToXml call.
        	set{isResponseRequested = value;}
        }
            
        /// <summary>
        /// Gets or sets reference information sent by the message prior to this message.
        /// </summary>
            public string References
        {
        	get{return references;}
        	// The value is escaped when ToXml writes it; null leaves the element out.
        	set{references = value;}
        }
            
        /// <summary>
        /// Gets the collection of messages to which responses should be directed.
        /// </summary>
            public IList<Mailbox> ReplyTo
        {
        	// Returns the live list written back by ToXml in a ReplyTo element.
        	get{return replyTo;}
        }

        /// <summary>
        /// Gets the last verb executed on the message.
        /// </summary>
            public LastVerbExecuted LastVerbExecuted
        {
            // Set only from the PR_LAST_VERB_EXECUTED property during parsing.
            get{return lastVerbExecuted;}
        }
            
        /// <summary>
        /// Gets the identifier of the message to which this message is a reply.
        /// </summary>
            public string InReplyToId
        {
        	// Set only from the PR_IN_REPLY_TO_ID property during parsing; ToXml does not write
        	// it.
        	get{return inReplyToId;}
        }
            
        /// <summary>
        /// Gets or sets the flag status of the message.
        /// </summary>
            public FlagStatus FlagStatus
        {
            get { return flagStatus; }
	        // FlagStatus.None leaves the property out of ToXml.
	        set	{ flagStatus = value; }
        }
            
        /// <summary>
        /// Gets or sets the custom icon that is associated with the mail item.
        /// </summary>
            public FlagIcon FlagIcon
        {
        	get{return flagIcon;}
        	// FlagIcon.None leaves the property out of ToXml.
        	set{flagIcon = value;}
        }
            
        /// <summary>
        /// Gets or sets the completed time of the flag.
        /// </summary>
            public DateTime FlagCompleteTime
        {
        	get{return flagCompleteTime;}
        	// DateTime.MinValue leaves the property out of ToXml.
        	set{flagCompleteTime = value;}
        }
            
        /// <summary>
        /// Gets or sets a request to follow up the message.
        /// </summary>
            public string FlagRequest
        {
        	get{return flagRequest;}
        	// Null leaves the property out of ToXml.
        	set{flagRequest = value;}
        }
            
        /// <summary>
        /// Gets or sets a value that indicates if the message attachments are hidden.
        /// </summary>
            public bool HideAttachments
        {
            get { return hideAttachments; }
            // Only true is written by ToXml.
            set { hideAttachments = value; }
        }
            
        /// <summary>
        /// Gets the voting options of the message.
        /// </summary>
            public IList<string> VotingOptions
        {
        	// Returns the live list; entries added here are written joined as one property by
        	// ToXml.
        	get{return votingOptions;}
        }
            
        /// <summary>
        /// Gets or sets the voting responses of the message.
        /// </summary>
            public string VotingResponse
        {
        	get{return votingResponse;}
        	// Null leaves the property out of ToXml.
        	set{votingResponse = value;}
        }
            
        /// <summary>
        /// Gets or sets the time value that indicates when the message will be delivered.
        /// </summary>
            public DateTime DeferredDeliveryTime
        {
        	get{return deferredDeliveryTime;}
        	// DateTime.MinValue leaves the property out of ToXml.
        	set{deferredDeliveryTime = value;}
        }
              
        /// <summary>
        /// Gets or sets the time value that indicates when the item will be delivered.
        /// </summary>
            public DateTime DeferredSendTime
        {
        	get{return deferredSendTime;}
        	// DateTime.MinValue leaves the property out of ToXml.
        	set{deferredSendTime = value;}
        }
        
        /// <summary>
        /// Gets or sets the time value that indicates when a task begins.
        /// </summary>
            public DateTime StartDate
        {
        	get{return startDate;}
        	// DateTime.MinValue leaves the property out of ToXml.
        	set{startDate = value;}
        }
            
        /// <summary>
        /// Gets or sets the time value that indicates when a task is due.
        /// </summary>
            public DateTime DueDate
        {
        	get{return dueDate;}
        	// DateTime.MinValue leaves the property out of ToXml.
        	set{dueDate = value;}
        }
            
        /// <summary>
        /// Gets the collection of flags on the item.
        /// </summary>
            public IList<MessageFlag> MessageFlags
        {
        	// After parsing a PR_MESSAGE_FLAGS property this is the list built by
        	// Enumeration.ParseMessageFlags, otherwise the initial empty list.
        	get{return messageFlags;}
        }
            
        /// <summary>
        /// Gets the identification information of the message recipient.
        /// </summary>
            public Mailbox ReceivedBy
        {
        	// Read-only; set only from the ReceivedBy element during parsing.
        	get{return receivedBy;}
        }
            
        /// <summary>
        /// Gets the identification information of the delegate recipient of a message.
        /// </summary>
            public Mailbox ReceivedRepresenting
        {
        	// Read-only; set only from the ReceivedRepresenting element during parsing.
        	get{return receivedRepresenting;}
        }
	}
}
