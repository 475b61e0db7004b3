/*
 * Turns one find-items response message, read forward from an XmlTextReader, into an object whose
 * paging values and lists are then exposed read-only. The internal constructor hands the reader to
 * Parse, which first reads the ResponseClass attribute of the current element and then steps
 * through nodes one Read at a time until the ResponseMessage end tag. Along the way it fills the
 * status fields inherited from Response, the paging attributes of RootFolder, the highlight terms,
 * and the Items and Groups lists. Each item element is dispatched by local name to a typed
 * constructor that reads that element from the same shared reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Besides its own fields, Parse assigns responseClass, message, responseCode,
	/// descriptiveLinkKey and xmlMessage, which this class uses but does not declare, so they come
	/// from Response.
	/// </summary>
	public class FindItemResponse : Response
	{
        /// <summary>
        /// The paging fields keep these defaults of 0 and false whenever the matching RootFolder
        /// attribute is absent or empty, so a zero value does not show that the server actually
        /// sent zero.
        /// </summary>
        int indexedPagingOffset = 0;
        int numeratorOffset = 0;
        int absoluteDenominator = 0;
        bool includesLastItemInRange = false;
        int totalItemsInView = 0;
        /// <summary>
        /// The three lists are created once and never replaced; the properties return these same
        /// instances, so they are empty rather than null when the response has no matching
        /// elements.
        /// </summary>
        IList<HighlightTerm> highlightTerms = new List<HighlightTerm>();
        IList<Item> items = new List<Item>();
        IList<Group> groups = new List<Group>();

        /// <summary>
        /// Being private, this parameterless constructor leaves the internal constructor as the
        /// only way code outside the class can create an instance, and that constructor always
        /// parses.
        /// </summary>
        private FindItemResponse()
		{

		}

        /// <summary>
        /// Parsing runs inside the constructor, so any exception from the reader or from int.Parse
        /// and bool.Parse reaches the caller and no half-built object is returned.
        /// </summary>
        internal FindItemResponse(XmlTextReader reader)
		{
            Parse(reader);
        }

        /// <summary>
        /// Each pass of the outer loop tests the current node against the known start elements,
        /// handles at most one of them, then checks for the ResponseMessage end before calling
        /// Read. The nested loops for HighlightTerms and RootFolder follow the same test, check
        /// end, Read pattern one level down.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // GetAttribute returns null when the attribute is missing; a missing or empty value
            // leaves responseClass unchanged.
            string responseClassValue = reader.GetAttribute(Tags.ResponseClass);

            if (responseClassValue != null && responseClassValue.Length > 0)
            {
                responseClass = Enums.GetResponseClass(responseClassValue);
            }

			// The loop exits only through the return below, so the ResponseMessage end tag or an
			// empty ResponseMessage element is the sole way out.
			while(true)
			{
                // A match needs both the local name and the namespace URI to be equal under
                // ordinal comparison, so the prefix used in the document does not matter but case
                // does.
                if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.MessageText, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
                {
                    // ReadString gathers the element's text content, so the message holds plain
                    // text with no markup.
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.ResponseCode, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
                {
                    // The response code arrives as text and is converted by
                    // EnumUtil.ParseResponseCode before being stored.
                    string code = reader.ReadString();
                    responseCode = EnumUtil.ParseResponseCode(code);
                }
                else if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.DescriptiveLinkKey, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.MessageXml, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
                {
                    // Unlike the text elements above, MessageXml is kept as raw inner markup and
                    // is not parsed into objects.
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.HighlightTerms, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
                {
                    // This loop walks the children of HighlightTerms and stops on its end tag, so
                    // anything other than HighlightTerm start elements inside it is passed over by
                    // Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.HighlightTerm, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0)
                        {
                            // HighlightTerm receives the shared reader and reads its own element
                            // from it; the loop then continues from wherever that constructor
                            // leaves the reader.
                            HighlightTerm ht = new HighlightTerm(reader);
                            highlightTerms.Add(ht);
                        }

                        // The IsEmptyElement test covers a self-closing HighlightTerms element,
                        // which has no separate end tag and would otherwise never satisfy the
                        // EndElement check.
                        if (String.Compare(reader.LocalName, Tags.HighlightTerms, StringComparison.Ordinal) == 0 &&
                            String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0 &&
                            (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && String.Compare(reader.LocalName, Tags.RootFolder, StringComparison.Ordinal) == 0 && String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0)
				{
                    // The five paging values are read from attributes of the RootFolder start
                    // element before the reader moves into its children, because GetAttribute only
                    // sees the current element.
                    string id = reader.GetAttribute(Tags.indexedPagingOffset);
                    string numerator = reader.GetAttribute(Tags.numeratorOffset);
                    string denominator = reader.GetAttribute(Tags.absoluteDenominator);
                    string isLastItem = reader.GetAttribute(Tags.includesLastItemInRange);
                    string totalCount = reader.GetAttribute(Tags.totalItemsInView);

                    // Each value is parsed only when present and non-empty. For example,
                    // IndexedPagingOffset="50" and TotalItemsInView="120" give 50 and 120, while
                    // an absent denominator stays 0; a non-numeric value makes int.Parse throw.
                    if (id != null && id.Length > 0)
                    {
                        indexedPagingOffset = int.Parse(id);
                    }

                    if (numerator != null && numerator.Length > 0)
                    {
                        numeratorOffset = int.Parse(numerator);
                    }

                    if (denominator != null && denominator.Length > 0)
                    {
                        absoluteDenominator = int.Parse(denominator);
                    }

                    if (isLastItem != null && isLastItem.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case and throws on
                        // anything else, such as "1".
                        includesLastItemInRange = bool.Parse(isLastItem);
                    }

                    if (totalCount != null && totalCount.Length > 0)
                    {
                        totalItemsInView = int.Parse(totalCount);
                    }

                    // This loop walks the children of RootFolder until its end tag, checking in
                    // each pass for an Items block and then for a Groups block.
                    while (true)
                    {
                        // Items and Groups are matched in the Type namespace, while RootFolder
                        // itself is matched in the Message namespace.
                        if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Items, StringComparison.Ordinal) == 0)
				        {
					        while(true)
					        {
                                // A generic Item element is parsed first and then, depending on
                                // its ItemClass, rewrapped by passing it to the Journal or Note
                                // constructor; any other class keeps the plain Item.
                                if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Item, StringComparison.Ordinal) == 0)
                                {
                                    Item item = new Item(reader);

                                    // String.Compare treats a null ItemClass as unequal to a
                                    // non-null constant, so an item without a class falls through
                                    // to the final else and is added as a plain Item.
                                    if (String.Compare(item.ItemClass, ItemClass.Journal, StringComparison.Ordinal) == 0)
                                    {
                                        Journal journal = new Journal(item);
                                        items.Add(journal);
                                    }
                                    else if (String.Compare(item.ItemClass, ItemClass.Note, StringComparison.Ordinal) == 0)
                                    {
                                        Note note = new Note(item);
                                        items.Add(note);
                                    }
                                    else
                                    {
                                        items.Add(item);
                                    }
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Message, StringComparison.Ordinal) == 0)
                                {
                                    // A Message element gets the same ItemClass check, so a
                                    // journal or note entry can arrive as either an Item or a
                                    // Message element and still be added as Journal or Note.
                                    Message m = new Message(reader);

                                    if (String.Compare(m.ItemClass, ItemClass.Journal, StringComparison.Ordinal) == 0)
                                    {
                                        Journal journal = new Journal(m);
                                        items.Add(journal);
                                    }
                                    else if (String.Compare(m.ItemClass, ItemClass.Note, StringComparison.Ordinal) == 0)
                                    {
                                        Note note = new Note(m);
                                        items.Add(note);
                                    }
                                    else
                                    {
                                        items.Add(m);
                                    }
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Appointment, StringComparison.Ordinal) == 0)
                                {
                                    // From here on each element name maps straight to one class
                                    // with no ItemClass check; a child of Items that matches none
                                    // of these names is skipped by Read without being added.
                                    Appointment appointment = new Appointment(reader);
                                    items.Add(appointment);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Contact, StringComparison.Ordinal) == 0)
                                {
                                    Contact contact = new Contact(reader);
                                    items.Add(contact);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.DistributionList, StringComparison.Ordinal) == 0)
                                {
                                    DistributionList distributionList = new DistributionList(reader);
                                    items.Add(distributionList);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.MeetingMessage, StringComparison.Ordinal) == 0)
                                {
                                    MeetingMessage meetingMessage = new MeetingMessage(reader);
                                    items.Add(meetingMessage);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.MeetingRequest, StringComparison.Ordinal) == 0)
                                {
                                    MeetingRequest meetingRequest = new MeetingRequest(reader);
                                    items.Add(meetingRequest);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.MeetingResponse, StringComparison.Ordinal) == 0)
                                {
                                    MeetingResponse meetingResponse = new MeetingResponse(reader);
                                    items.Add(meetingResponse);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.MeetingCancellation, StringComparison.Ordinal) == 0)
                                {
                                    MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
                                    items.Add(meetingCancellation);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Task, StringComparison.Ordinal) == 0)
                                {
                                    Task task = new Task(reader);
                                    items.Add(task);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Post, StringComparison.Ordinal) == 0)
                                {
                                    Post post = new Post(reader);
                                    items.Add(post);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.ReplyItem, StringComparison.Ordinal) == 0)
                                {
                                    ReplyItem replyItem = new ReplyItem(reader);
                                    items.Add(replyItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.ForwardItem, StringComparison.Ordinal) == 0)
                                {
                                    ForwardItem forwardItem = new ForwardItem(reader);
                                    items.Add(forwardItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.ReplyAllItem, StringComparison.Ordinal) == 0)
                                {
                                    ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                                    items.Add(replyAllItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.AcceptItem, StringComparison.Ordinal) == 0)
                                {
                                    AcceptItem acceptItem = new AcceptItem(reader);
                                    items.Add(acceptItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.TentativelyAcceptItem, StringComparison.Ordinal) == 0)
                                {
                                    TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                                    items.Add(tentativelyAcceptItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.DeclineItem, StringComparison.Ordinal) == 0)
                                {
                                    DeclineItem declineItem = new DeclineItem(reader);
                                    items.Add(declineItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.CancelItem, StringComparison.Ordinal) == 0)
                                {
                                    CancelItem cancelItem = new CancelItem(reader);
                                    items.Add(cancelItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.RemoveItem, StringComparison.Ordinal) == 0)
                                {
                                    RemoveItem removeItem = new RemoveItem(reader);
                                    items.Add(removeItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.SuppressReadReceipt, StringComparison.Ordinal) == 0)
                                {
                                    SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                                    items.Add(suppressReadReceipt);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.PostReplyItem, StringComparison.Ordinal) == 0)
                                {
                                    PostReplyItem postReplyItem = new PostReplyItem(reader);
                                    items.Add(postReplyItem);
                                }
                                else if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.AcceptSharingInvitation, StringComparison.Ordinal) == 0)
                                {
                                    // The order of the else-if chain only decides which branch a
                                    // name hits; since every name is distinct, at most one branch
                                    // runs per node.
                                    AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                                    items.Add(acceptSharingInvitation);
                                }

                                // A self-closing Items element counts as its own end, so an empty
                                // result leaves the items list empty without reading further.
                                if (String.Compare(reader.LocalName, Tags.Items, StringComparison.Ordinal) == 0 &&
                                   String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 &&
                                   (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }

                                // Read moves on after each check, so when a typed constructor has
                                // already advanced the reader, the next pass starts from the node
                                // it left behind.
                                reader.Read();
					        }
				        }

                        // This test runs in the same pass as the Items test, but once the Items
                        // loop has stopped on the Items end tag it cannot match; a following
                        // Groups block is picked up in a later pass after Read.
                        if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Groups, StringComparison.Ordinal) == 0)
				        {
					        while(true)
					        {
						        if (reader.IsStartElement() && String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && String.Compare(reader.LocalName, Tags.Group, StringComparison.Ordinal) == 0)
						        {
                                    // Each Group constructor reads its own element from the shared
                                    // reader, and groups are appended in document order.
                                    Group group = new Group(reader);
                                    groups.Add(group);
						        }

						        // As with Items, the IsEmptyElement test lets a self-closing
						        // Groups element end the loop straight away.
						        if (String.Compare(reader.NamespaceURI, Namespace.Type, StringComparison.Ordinal) == 0 && 
							        String.Compare(reader.LocalName, Tags.Groups, StringComparison.Ordinal) == 0 &&
                                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						        {
							        break;
						        }

						        reader.Read();
					        }
				        }

                        // Reaching the RootFolder end tag, or a self-closing RootFolder, returns
                        // control to the outer loop with the reader still on that node.
                        if (String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0 && 
                            String.Compare(reader.LocalName, Tags.RootFolder, StringComparison.Ordinal) == 0 &&
                            (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
				}

                // On return the reader rests on the ResponseMessage end tag or on the empty
                // ResponseMessage element, so the caller continues reading from that point.
                if (String.Compare(reader.LocalName, Tags.ResponseMessage, StringComparison.Ordinal) == 0 &&
                    (String.Compare(reader.NamespaceURI, Namespace.Message, StringComparison.Ordinal) == 0) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    return;
                }

                // Read advances past whatever the current node is, including nodes that matched no
                // branch, so unknown elements are simply passed over.
                reader.Read();
            }
        }

       /// <summary>
       /// Every property is get-only and returns the value set during parsing; none of them can be
       /// changed after construction.
       /// </summary>
       public int IndexedPagingOffset
        {
            get{return indexedPagingOffset;}
        }

        public int NumeratorOffset
        {
            get{return numeratorOffset;}
        }

        public int AbsoluteDenominator
        {
            get{return absoluteDenominator;}
        }

        /// <summary>
        /// This is false both when the server sent "false" and when the attribute was missing.
        /// </summary>
        public bool IncludesLastItemInRange
        {
            get{return includesLastItemInRange;}
        }

        public int TotalItemsInView
        {
            get{return totalItemsInView;}
        }

        /// <summary>
        /// The list holds a mix of Item and subclass instances, such as Message, Journal or
        /// Appointment, in document order, so callers have to check the runtime type to reach
        /// type-specific members. Because it is the same list the parser filled, changes made by a
        /// caller show up through this property.
        /// </summary>
        public IList<Item> Items
        {
            get{return items;}
        }

        /// <summary>
        /// Groups returned here are filled only from a Groups element inside RootFolder; a response
        /// without one gives an empty list.
        /// </summary>
        public IList<Group> Groups
        {
            get{ return groups;}
        }

        /// <summary>
        /// Highlight terms come from the HighlightTerms element, which sits directly under the
        /// response message and not inside RootFolder.
        /// </summary>
        public IList<HighlightTerm> HighlightTerms
        {
            get{return highlightTerms;}
        }
    }
}
