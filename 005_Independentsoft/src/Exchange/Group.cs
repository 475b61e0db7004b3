/*
 * Builds a read-only grouping from an Exchange Web Services XML response by pulling an index
 * string and a list of typed items out of a Group element. The internal constructor hands an
 * XmlTextReader to Parse, which walks forward node by node until it reaches the end of the Group
 * element. Each recognised child of Items becomes a subclass instance created from the same reader
 * and is stored as an Item. Once construction returns, Index and Items expose the results; nothing
 * changes them afterwards.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a grouping. 
    /// </summary>
    public class Group
    {
        /// <summary>
        /// Holds the text of the Index element; stays null when the Group has no Index child.
        /// </summary>
        private string index;
        /// <summary>
        /// Created empty up front so Items is never null, even for an empty Group or an empty Items
        /// element.
        /// </summary>
        private IList<Item> items = new List<Item>();

        /// <summary>
        /// Kept private so a Group can only be obtained by parsing XML through the internal
        /// constructor.
        /// </summary>
        private Group()
        {
        }

        /// <summary>
        /// The reader is shared with Parse and with every item constructor it calls, so on return
        /// it sits on the closing or empty Group node.
        /// </summary>
        internal Group(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Index and Items are checked on every pass of the outer loop, so their order inside Group
        /// does not matter, and a repeated Index overwrites the earlier value.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            Journal journal = null;

            // Ends only by reaching the Group end tag or an empty Group element, so input lacking
            // either keeps reading until the reader itself fails at end of stream.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Index" && reader.NamespaceURI == Ews.TypesUri)
                {
                    // Takes the element's text content as the index string.
                    index = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == Ews.TypesUri)
                {
                    // Scans the children of Items in document order, which is the order they end
                    // up in the list.
                    while (true)
                    {
                        // Plain Item elements may carry an item class that calls for a richer
                        // wrapper, so the generic parse comes first and the class is checked
                        // afterwards.
                        if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            Item item = new Item(reader);

                            // Journal and Note items are rebuilt from the parsed Item; any other
                            // class is stored as the plain Item.
                            if (item.ItemClass == ItemClassType.Journal)
                            {
                                // The wrapper takes the already parsed Item instead of the reader,
                                // so no further XML is consumed here.
                                journal = new Journal((Item)item);
                                items.Add(journal);
                            }
                            else if (item.ItemClass == ItemClassType.Note)
                            {
                                Note note = new Note(item);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add(item);
                            }

                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            // Messages get the same Journal and Note check as plain items, and any
                            // other message class is stored as the Message itself.
                            Message message = new Message(reader);

                            if (message.ItemClass == ItemClassType.Journal)
                            {
                                journal = new Journal((Item)message);
                                items.Add(journal);
                            }
                            else if (message.ItemClass == ItemClassType.Note)
                            {
                                Note note = new Note((Item)message);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add((Item)message);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            // From here on, each element name maps straight to one type, which is
                            // built from the reader with no item-class check.
                            Appointment appointment = new Appointment(reader);
                            items.Add(appointment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            Contact contact = new Contact(reader);
                            items.Add(contact);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DistributionList" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            DistributionList distributionList = new DistributionList(reader);
                            items.Add(distributionList);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            MeetingMessage meetingMessage = new MeetingMessage(reader);
                            items.Add(meetingMessage);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            MeetingRequest meetingRequest = new MeetingRequest(reader);
                            items.Add(meetingRequest);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            MeetingResponse meetingResponse = new MeetingResponse(reader);
                            items.Add(meetingResponse);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
                            items.Add(meetingCancellation);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            Task task = new Task(reader);
                            items.Add(task);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            Post post = new Post(reader);
                            items.Add(post);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyToItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            ReplyItem replyItem = new ReplyItem(reader);
                            items.Add(replyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            ForwardItem forwardItem = new ForwardItem(reader);
                            items.Add(forwardItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                            items.Add(replyAllItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            AcceptItem acceptItem = new AcceptItem(reader);
                            items.Add(acceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                            items.Add(tentativelyAcceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            DeclineItem declineItem = new DeclineItem(reader);
                            items.Add(declineItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "CancelItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            CancelItem cancelItem = new CancelItem(reader);
                            items.Add(cancelItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            RemoveItem removeItem = new RemoveItem(reader);
                            items.Add(removeItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                            items.Add(suppressReadReceipt);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            PostReplyItem postReplyItem = new PostReplyItem(reader);
                            items.Add(postReplyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                            items.Add(acceptSharingInvitation);
                        }

                        // Runs after every branch, including the one where no element name
                        // matched, so an empty Items element such as <Items/> ends the inner loop
                        // at once without parsing anything.
                        if (reader.LocalName == "Items" && reader.NamespaceURI == Ews.TypesUri)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement)
                            {
                                // On an empty Items element the reader is not advanced here; the
                                // Read at the bottom of the outer loop moves past it.
                                break;
                            }
                        }

                        // Elements not named above are skipped one node at a time, so their
                        // descendants are also visited and checked against the same names.
                        reader.Read();
                    }
                }

                // Checked whether or not Items was just handled, so the Group end tag found right
                // after the inner loop's exit is caught on the same pass.
                if (reader.LocalName == "Group" && reader.NamespaceURI == Ews.TypesUri)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        // Covers an empty Group element, whose Index stays null and whose list
                        // stays empty.
                        break;
                    }
                }

                // Moves to the next node; for example, when the reader starts on a non-empty Group
                // start tag, this step reaches its first child.
                reader.Read();
            }
        }

        /// <summary>
        /// Gets the group index.
        /// </summary>
        public string Index
        {
            // Returns the raw text of the Index element, or null if none was present.
            get { return index; }
        }

        /// <summary>
        /// Gets the group items.
        /// </summary>
        public IList<Item> Items
        {
            // Returns the live list filled during parsing, so changes a caller makes to it are
            // seen by later readers of this Group.
            get { return items; }
        }
    }
}
