/*
 * Turns the XML stream of a SyncFolderItems reply into a response object holding a sync state, an
 * end-of-range flag and four lists of changes. The internal constructor runs Parse once, and the
 * read-only properties then expose what it collected. Parse moves one XmlTextReader forward
 * through the stream in nested loops, one per container element (response message, Changes,
 * Create, Update, Delete). Each loop dispatches on the start element under the cursor, stops when
 * the cursor sits on its own container's end tag or empty tag, and otherwise advances one node.
 * Status fields such as the response code and message text are assigned to members this class does
 * not declare, so they come from the Response base.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Outside this class, instances are built only from a response stream. The lists start empty
	/// and are filled in document order, so a reply with no changes yields empty lists rather than
	/// null.
	/// </summary>
	public class SyncItemsResponse : Response
	{
		/// <summary>
		/// Holds the text of the SyncState element and stays null when the reply has none.
		/// </summary>
		private String syncState;		
		/// <summary>
		/// Stays false unless an IncludesLastItemInRange element with non-empty text parsed as
		/// true.
		/// </summary>
		private bool includesLastItemInRange;
		/// <summary>
		/// Created and updated items are stored as the most specific type the parser recognizes,
		/// all held through the Item base type.
		/// </summary>
		private IList<Item> createdItems = new List<Item>();
		private IList<Item> updatedItems = new List<Item>();
		/// <summary>
		/// Deleted entries carry only identifiers, since the Delete branch reads nothing but ItemId
		/// elements.
		/// </summary>
		private IList<ItemId> deletedItems = new List<ItemId>();
		/// <summary>
		/// Read-flag changes are collected straight from the Changes element, outside any Create,
		/// Update or Delete wrapper.
		/// </summary>
		private IList<ReadFlagChange> readFlagChangedItems = new List<ReadFlagChange>();
		
		/// <summary>
		/// Being private and unused here, it leaves the stream constructor as the only way for
		/// other code to get an instance.
		/// </summary>
		private SyncItemsResponse()
        {
        }
				
		/// <summary>
		/// Parsing happens entirely during construction, so any exception from the reader or from a
		/// parsed value propagates out of the constructor and no object is returned.
		/// </summary>
		internal SyncItemsResponse(Stream stream)
		{
			Parse(stream);
		}	
		
		/// <summary>
		/// Reads the stream to its end. Because the outer loop does not stop after the first
		/// response message, a second SyncFolderItemsResponseMessage would overwrite the scalar
		/// fields and append more entries to the same lists.
		/// </summary>
		private void Parse(Stream stream)
		{	
			String value = null;
			
			XmlTextReader reader = new XmlTextReader(stream);
			// Clearing the resolver keeps the reader from fetching external resources named by a
			// DTD or entity reference.
			reader.XmlResolver = null;

            // Each pass looks at one node, and nodes outside the two recognized elements, such as
            // the SOAP envelope, are simply read past.
            while (reader.Read())
			{	
				// Element names are matched together with their namespace URI, so an element with
				// the same local name in another namespace is ignored.
				if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new Independentsoft.Exchange.ServerVersionInfo(reader);
				} 
				else if(reader.IsStartElement() && reader.LocalName == "SyncFolderItemsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// The ResponseClass attribute is read while the cursor is still on the
					// message's start tag, before the loop moves into its children.
					value = reader.GetAttribute("ResponseClass");

					// A missing or empty attribute leaves responseClass at whatever value it
					// already had.
					if (value != null && value.Length > 0)
					{                            
						responseClass = Enums.GetResponseClass(value);
					}

					// The cursor starts on the message's own start tag, which matches none of the
					// child names. If that tag is empty, the end test below stops at once;
					// otherwise the loop steps into the children one node at a time.
					while (true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								// ReadString collects the element's text content, which EnumUtil
								// then maps to a response code value.
								value = reader.ReadString();
								responseCode = EnumUtil.ParseResponseCode(value);
							}					
							else if(reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								message = reader.ReadString();
							}
							else if(reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								descriptiveLinkKey = reader.ReadString();
							}
							else if(reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								// MessageXml may hold child markup, so it is kept as raw inner XML
								// text rather than read as plain text.
								xmlMessage = reader.ReadInnerXml();
							}					
							else if(reader.LocalName == "SyncState" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								// This state string is stored unchanged and is what callers read
								// through State.
								syncState = reader.ReadString();
							}					
							else if(reader.LocalName == "IncludesLastItemInRange" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								// An empty element gives an empty string, which the check below
								// skips so the flag stays false.
								value = reader.ReadString();

								if (value != null && value.Length > 0)
								{
									// Boolean.Parse accepts "true" or "false" in any letter case,
									// ignores surrounding white space, and throws FormatException
									// for other text such as "1". For example, "true" sets the
									// flag to true.
									includesLastItemInRange = Boolean.Parse(value);
								}						
							}
							else if(reader.LocalName == "Changes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
							{
								// Walks the children of Changes. Create, Update and Delete each
								// get their own inner loop, and a ReadFlagChange is parsed in
								// place.
								while(true)
								{	
									if(reader.IsStartElement())
									{
										if(reader.LocalName == "Create" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
										{										
											// The cursor enters this loop on the Create start tag,
											// so an empty Create tag ends it immediately.
											// Otherwise each child element named below is turned
											// into one object and appended to createdItems.
											while(true)
											{	
												if(reader.IsStartElement())
												{
													if(reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														// A generic Item element is parsed first and then
														// checked by its ItemClass value.
														Item itemResponse = new Item(reader);

														// Items of class IPM.Activity are wrapped as Journal
														// and IPM.StickyNote as Note, and any other class is
														// stored as the plain Item. For example, an Item
														// element whose ItemClass is IPM.StickyNote lands in
														// createdItems as a Note built from the parsed Item.
														if (itemResponse.ItemClass == "IPM.Activity")
														{
															Journal item = new Journal(itemResponse);
															createdItems.Add(item);
														}
														else if (itemResponse.ItemClass == "IPM.StickyNote")
														{
															Note item = new Note(itemResponse);
															createdItems.Add(item);
														}
														else
														{
															createdItems.Add(itemResponse);
														}
													}
													else if(reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														// Message elements get the same ItemClass check as
														// Item, so a message of class IPM.Activity is stored
														// as a Journal rather than a Message.
														Message itemResponse = new Message(reader);

														if (itemResponse.ItemClass == "IPM.Activity")
														{
															Journal item = new Journal(itemResponse);
															createdItems.Add(item);
														}
														else if (itemResponse.ItemClass == "IPM.StickyNote")
														{
															Note item = new Note(itemResponse);
															createdItems.Add(item);
														}
														else
														{
															createdItems.Add(itemResponse);
														}
													}
													else if(reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														// The remaining branches map each element name
														// directly to one class. ReplyAllToItem becomes
														// ReplyAllItem and PostItem becomes Post, while
														// elements with unlisted names are not stored and
														// are read through node by node.
														Appointment item = new Appointment(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Contact item = new Contact(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "DistributionList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														DistributionList item = new DistributionList(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingMessage item = new MeetingMessage(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingRequest item = new MeetingRequest(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingResponse item = new MeetingResponse(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingCancellation item = new MeetingCancellation(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Task item = new Task(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Post item = new Post(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ReplyItem item = new ReplyItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ForwardItem item = new ForwardItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ReplyAllItem item = new ReplyAllItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														AcceptItem item = new AcceptItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														TentativelyAcceptItem item = new TentativelyAcceptItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														DeclineItem item = new DeclineItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														CancelItem item = new CancelItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														RemoveItem item = new RemoveItem(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														SuppressReadReceipt item = new SuppressReadReceipt(reader);
														createdItems.Add(item);
													}
													else if(reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														PostReplyItem item = new PostReplyItem(reader);
														createdItems.Add(item);
													}
													else if (reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														AcceptSharingInvitation item = new AcceptSharingInvitation(reader);
														createdItems.Add(item);
													}
												}

												// Leaves the loop on the Create end tag (or an empty
												// Create tag) without reading past it, so the
												// Changes loop sees that same node next and advances
												// from there.
												if (reader.LocalName == "Create" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
												{
													break;
												}
    
												// Advances one node. Where an item constructor has
												// already moved the cursor, this read continues from
												// wherever that constructor left it.
												reader.Read();
											}
										}
										else if(reader.LocalName == "Update" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
										{										
											// Mirrors the Create loop with the same
											// element-to-class mapping but appends to
											// updatedItems, so a change to one mapping needs the
											// same change in the other.
											while(true)
											{	
												if(reader.IsStartElement())
												{
													if(reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Item itemResponse = new Item(reader);

														if (itemResponse.ItemClass == "IPM.Activity")
														{
															Journal item = new Journal(itemResponse);
															updatedItems.Add(item);
														}
														else if (itemResponse.ItemClass == "IPM.StickyNote")
														{
															Note item = new Note(itemResponse);
															updatedItems.Add(item);
														}
														else
														{
															updatedItems.Add(itemResponse);
														}
													}
													else if(reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Message itemResponse = new Message(reader);

														if (itemResponse.ItemClass == "IPM.Activity")
														{
															Journal item = new Journal(itemResponse);
															updatedItems.Add(item);
														}
														else if (itemResponse.ItemClass == "IPM.StickyNote")
														{
															Note item = new Note(itemResponse);
															updatedItems.Add(item);
														}
														else
														{
															updatedItems.Add(itemResponse);
														}
													}
													else if(reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Appointment item = new Appointment(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Contact item = new Contact(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "DistributionList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														DistributionList item = new DistributionList(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingMessage item = new MeetingMessage(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingRequest item = new MeetingRequest(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingResponse item = new MeetingResponse(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														MeetingCancellation item = new MeetingCancellation(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Task item = new Task(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														Post item = new Post(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ReplyItem item = new ReplyItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ForwardItem item = new ForwardItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														ReplyAllItem item = new ReplyAllItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														AcceptItem item = new AcceptItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														TentativelyAcceptItem item = new TentativelyAcceptItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														DeclineItem item = new DeclineItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														CancelItem item = new CancelItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														RemoveItem item = new RemoveItem(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														SuppressReadReceipt item = new SuppressReadReceipt(reader);
														updatedItems.Add(item);
													}
													else if(reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														PostReplyItem item = new PostReplyItem(reader);
														updatedItems.Add(item);
													}
													else if (reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														AcceptSharingInvitation item = new AcceptSharingInvitation(reader);
														updatedItems.Add(item);
													}
												}

												// Uses the same stop rule as for Create, keyed on
												// the Update element.
												if (reader.LocalName == "Update" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
												{
													break;
												}
    
												reader.Read();
											}
										} 
										else if(reader.LocalName == "Delete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
										{										
											// Only ItemId children are recorded, and any other
											// element inside Delete is passed over.
											while(true)
											{
												if(reader.IsStartElement())
												{
													if(reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
													{
														// The element name being read is passed to the
														// ItemId constructor along with the reader.
														ItemId item = new ItemId(reader, "ItemId");											
														deletedItems.Add(item);
													}
												}

												// For an empty Delete tag such as <t:Delete/>, this
												// is true on the first pass, so nothing is added and
												// control returns to the Changes loop on that tag.
												if (reader.LocalName == "Delete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
												{
													break;
												}
    
												reader.Read();
											}
										}
										else if(reader.LocalName == "ReadFlagChange" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
										{
											// Parsed from the cursor at the ReadFlagChange start
											// tag and appended in document order.
											ReadFlagChange item = new ReadFlagChange(reader);
											readFlagChangedItems.Add(item);	
										}
									}

									// Changes lives in the messages namespace while its Create,
									// Update and Delete children use the types namespace, so this
									// end test must use the messages URI.
									if (reader.LocalName == "Changes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
									{
										break;
									}
    
									reader.Read();
								}
							}
						}

						// Stops at the end of the response message, and control returns to the
						// outer loop, which keeps reading the rest of the stream.
						if (reader.LocalName == "SyncFolderItemsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}	
		
		/// <summary>
		/// Returns the SyncState text as received, or null if the reply had none.
		/// </summary>
		public String State
		{
			get
			{
				return syncState;
			}
		}
		
		/// <summary>
		/// Returns false when the reply omitted the element or left it empty.
		/// </summary>
		public bool IncludesLastItemInRange
		{
			get
			{
				return includesLastItemInRange;
			}
		}
		
		/// <summary>
		/// Returns the live list rather than a copy, so changes a caller makes to it are seen by
		/// this object.
		/// </summary>
		public IList<Item> CreatedItems
		{
			get
			{
				return createdItems;
			}
		}
		
		/// <summary>
		/// Filled by the Update branch with the same typing rules as CreatedItems.
		/// </summary>
		public IList<Item> UpdatedItems
		{
			get
			{
				return updatedItems;
			}
		}
		
		/// <summary>
		/// Holds identifiers only; none of the deleted items' other properties are in this list.
		/// </summary>
		public IList<ItemId> DeletedItems
		{
			get
			{
				return deletedItems;
			}
		}
		
		/// <summary>
		/// Entries appear in the order their ReadFlagChange elements occurred inside Changes.
		/// </summary>
		public IList<ReadFlagChange> ReadFlagChangedItems
		{
			get
			{
				return readFlagChangedItems;
			}
		}
	}
}
