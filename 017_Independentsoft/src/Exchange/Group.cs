/*
 * Builds one group of a grouped item-search result from an XML reader. The internal constructor
 * hands the reader to Parse, which walks forward node by node. Parse keeps the GroupIndex text and
 * turns each recognised child element into a typed item object, appending it to the list in
 * document order. It stops on the Group end tag or on an empty Group element, leaving the reader
 * on that node for the caller. Index and Items then expose what was read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents Exchange group by result element
    /// </summary>
    public class Group
    {
		/// <summary>
		/// Stays null when the group contains no GroupIndex element, and the Index property then
		/// returns null.
		/// </summary>
		private string index;

        /// <summary>
        /// Created when the field is initialised, so Items is never null; it stays empty when no
        /// recognised child element is found.
        /// </summary>
        private IList<Item> items = new List<Item>();
        
		/// <summary>
		/// Being private, this leaves the reader-based constructor as the only way to build a
		/// Group, so a Group is never created without being parsed.
		/// </summary>
		private Group()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned inside or on the Group element; all parsing happens
		/// here, and the object is complete once the constructor returns.
		/// </summary>
		internal Group(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Consumes nodes until the enclosing Group closes; unrecognised elements are stepped over
		/// one node at a time by the Read at the bottom of the loop.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			// The loop ends only through the two breaks in the Group check below.
			while(true)
			{	
				// IsStartElement first calls MoveToContent, which skips whitespace, comments and
				// processing instructions, so the name tests see a real content node.
				if(reader.IsStartElement())
				{
					if(reader.LocalName == "GroupIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
					{
						// ReadString returns the element's text and leaves the reader on the
						// GroupIndex end tag, so none of the later start-element tests match on
						// this pass.
						index = reader.ReadString();	
					}
				}

				// The blocks are separate ifs rather than else-ifs, and each one re-tests
				// IsStartElement. A later test therefore sees the reader wherever an earlier
				// constructor in the same pass left it.
				if(reader.IsStartElement())
				{	 
					if(reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
					{
						// The Item constructor reads its element from the same reader, so it moves
						// the shared position forward.
						Item item = new Item(reader);
						
                        // The comparisons are exact and case-sensitive, so "IPM.Activity" becomes
                        // a Journal, but a value such as "IPM.Activity.Phone" matches neither
                        // branch and is stored as a plain Item.
                        if(item.ItemClass == "IPM.Activity")
                        {
                            // Journal and Note are built from the already parsed Item rather than
                            // from the reader, so no further input is consumed here.
                            Journal journal = new Journal(item);
                            items.Add(journal);
                        }
                        else if(item.ItemClass == "IPM.StickyNote")
                        {
                            Note note = new Note(item);
                            items.Add(note);
                        }
                        else
                        {
                            items.Add(item);
                        }
                    }
				}

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        // Message elements get the same item-class remapping as Item elements:
                        // Journal and Note wrappers are built from the parsed message.
                        Message item = new Message(reader);

                        // A Message whose class is neither of the two values is added as the
                        // Message itself.
                        if (item.ItemClass == "IPM.Activity")
                        {
                            Journal journal = new Journal(item);
                            items.Add(journal);
                        }
                        else if (item.ItemClass == "IPM.StickyNote")
                        {
                            Note note = new Note(item);
                            items.Add(note);
                        }
                        else
                        {
                            items.Add(item);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        // This and every later element kind maps straight to its own class, with
                        // no item-class check.
                        Appointment item = new Appointment(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        Contact item = new Contact(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "DistList" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        DistributionList item = new DistributionList(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Meeting" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        MeetingMessage item = new MeetingMessage(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        MeetingRequest item = new MeetingRequest(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        MeetingResponse item = new MeetingResponse(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        MeetingCancellation item = new MeetingCancellation(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        Task item = new Task(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        Post item = new Post(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        ReplyItem item = new ReplyItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        ForwardItem item = new ForwardItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        ReplyAllItem item = new ReplyAllItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        AcceptItem item = new AcceptItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        TentativelyAcceptItem item = new TentativelyAcceptItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        DeclineItem item = new DeclineItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        CancelItem item = new CancelItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        RemoveItem item = new RemoveItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        SuppressReadReceipt item = new SuppressReadReceipt(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        PostReplyItem item = new PostReplyItem(reader);
                        items.Add(item);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
                    {
                        AcceptSharingInvitation item = new AcceptSharingInvitation(reader);
                        items.Add(item);
                    }
                }

                // Unlike the tests above, this one is not guarded by IsStartElement, so it also
                // matches end tags. For example, <Group/> stops through IsEmptyElement, a closing
                // </Group> stops through EndElement, and an opening <Group> with content falls
                // through to Read.
                if (reader.LocalName == "Group" && reader.NamespaceURI == "http://schemas.microsoft.com/mapi/proptag/")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if(reader.IsEmptyElement)
					{
						break;
					}
				}

				// This runs only when no break was taken, so after the loop the reader stays on
				// the Group end tag or empty element.
				reader.Read();
			}
		}

		/// <summary>
		/// The index of the group
		/// </summary>
		public string Index
		{
			// Returns null when the parsed group had no GroupIndex element.
			get
			{
				return index;
			}
		}

		/// <summary>
		/// A collection of the items that result from the group by
		/// </summary>
		public IList<Item> Items
		{
			// Returns the list instance itself rather than a copy, so a caller's changes to it
			// appear in this Group.
			get
			{
				return items;
			}
		}
    }
}
