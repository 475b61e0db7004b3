/*
 * Builds a FindItem result from an XmlTextReader in one forward pass over a response message. It
 * reads the ResponseClass attribute, the status elements stored in fields inherited from Response,
 * any highlight terms, and the paging attributes, items and groups found under RootFolder. Nested
 * loops move the reader node by node, and each stops on the end tag or self-closing form of the
 * element it handles, so the enclosing loop resumes on that node. Each item element goes to the
 * constructor of a matching item type, which reads it from the shared reader, and the results are
 * appended in document order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a FindItem response.
	/// </summary>
	public class FindItemResponse : Response
	{
		/// <summary>
		/// Paging values copied from the RootFolder attributes; any attribute that is missing or
		/// empty leaves its field at 0, or false for includesLastItemInRange.
		/// </summary>
		private int indexedPagingOffset;
		private int numeratorOffset;
		private int absoluteDenominator;
		private bool includesLastItemInRange;
		private int totalItemsInView;
        /// <summary>
        /// Filled in document order from HighlightTerm elements and left empty when the response
        /// has none.
        /// </summary>
        private IList<HighlightTerm> highlightTerms = new List<HighlightTerm>();
		/// <summary>
		/// Holds one entry per recognised item element under RootFolder/Items, typed by element
		/// name; unrecognised elements add nothing.
		/// </summary>
		private IList<Item> items = new List<Item>();
        /// <summary>
        /// Filled from Group elements under RootFolder/Groups; stays empty when there are none.
        /// </summary>
        private IList<Group> groups = new List<Group>();

		/// <summary>
		/// Being private, this constructor lets no outside code build a response that was never
		/// parsed.
		/// </summary>
		private FindItemResponse()
		{
		}

        /// <summary>
        /// The reader must be on the response message element itself, because ParseResponse reads
        /// ResponseClass from the current node before it moves anywhere.
        /// </summary>
        internal FindItemResponse( XmlTextReader reader )
		{
			ParseResponse( reader );
		}

        /// <summary>
        /// Returns once the reader sits on the closing node of the response message, so the caller
        /// can go on reading after it; a malformed int or bool attribute under RootFolder throws
        /// out of this method.
        /// </summary>
        private void ParseResponse( XmlTextReader reader )
		{
			// GetAttribute reads the current element, so this has to run before the first Read; a
			// missing or empty attribute leaves responseClass as the base class set it.
			string responseClassValue = reader.GetAttribute( "ResponseClass" );

			if ( responseClassValue != null && responseClassValue.Length > 0 )
			{
				responseClass = EnumUtil.ParseResponseClass( responseClassValue );
			}
			
			// Outer loop: each pass handles at most one recognised element and then reaches the
			// shared end check and Read at the bottom.
			while ( true )
			{
				if ( reader.IsStartElement() )
				{
					// Elements are matched by local name and namespace together, so an element
					// named ResponseCode in any other namespace falls through every branch and is
					// stepped over.
					if ( reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
						responseCode = reader.ReadString();
					}
					else if ( reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
                        string key = reader.ReadString();
                        descriptiveLinkKey = EnumUtil.ParseDescriptiveLinkKey( key );
					}
					else if ( reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
						messageText = reader.ReadString();
					}
					else if ( reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
						// ReadInnerXml keeps the child markup as a string rather than parsing it,
						// and leaves the reader after the MessageXml end tag.
						messageXml = reader.ReadInnerXml();
					}
					else if ( reader.LocalName == "HighlightTerms" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
						// Walks the children of HighlightTerms; each HighlightTerm constructor
						// reads its own element from the shared reader before this loop moves on.
						while ( true )
						{
							if ( reader.IsStartElement() )
							{
								if ( reader.LocalName == "HighlightTerm" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  )
								{
									HighlightTerm highlightTerm = new HighlightTerm( reader );
									highlightTerms.Add( highlightTerm );
								}
							}

                            // The IsEmptyElement test stops at once on a self-closing
                            // HighlightTerms, which has no end tag; without it, Read would run on
                            // into the following siblings.
                            if ( reader.LocalName == "HighlightTerms" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}

							reader.Read();
						}
					}
					else if ( reader.LocalName == "RootFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"  )
					{
						// All five attributes are read while the reader is still on RootFolder;
						// once the inner loop moves, GetAttribute would look at another element.
						string indexedPagingOffsetValue = reader.GetAttribute( "IndexedPagingOffset" );
						string numeratorOffsetValue = reader.GetAttribute( "NumeratorOffset" );
						string absoluteDenominatorValue = reader.GetAttribute( "AbsoluteDenominator" );
						string includesLastItemInRangeValue = reader.GetAttribute( "IncludesLastItemInRange" );
						string totalItemsInViewValue = reader.GetAttribute( "TotalItemsInView" );

						// Example: IndexedPagingOffset="10" gives 10. A value such as "ten" makes
						// int.Parse throw a FormatException, which ends the whole parse.
						if ( indexedPagingOffsetValue != null && indexedPagingOffsetValue.Length > 0 )
						{
							indexedPagingOffset = int.Parse( indexedPagingOffsetValue );
						}

						if ( numeratorOffsetValue != null && numeratorOffsetValue.Length > 0 )
						{
							numeratorOffset = int.Parse( numeratorOffsetValue );
						}

						if ( absoluteDenominatorValue != null && absoluteDenominatorValue.Length > 0 )
						{
							absoluteDenominator = int.Parse( absoluteDenominatorValue);
						}

						// bool.Parse accepts "true" or "false" in any letter case and throws on
						// anything else, including "1".
						if ( includesLastItemInRangeValue != null && includesLastItemInRangeValue.Length > 0 )
						{
							includesLastItemInRange = bool.Parse( includesLastItemInRangeValue );
						}

						if ( totalItemsInViewValue != null && totalItemsInViewValue.Length > 0 )
						{
							totalItemsInView = int.Parse( totalItemsInViewValue );
						}

                        // Scans the children of RootFolder until its closing node, taking Items
                        // and Groups from the types namespace and stepping over anything else.
                        while (true)
                        {
                            if ( reader.IsStartElement() )
                            {
                            	// After this block the reader rests on the Items end tag, so the
                            	// Groups test below cannot match the same node and control goes on
                            	// to the RootFolder check.
                            	if ( reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  )
                            	{
                            		// Walks the children of Items; a self-closing Items ends the
                            		// walk at once and adds nothing.
                            		while (true)
                            		{
                            			if ( reader.IsStartElement() )
                            			{
                            				if ( reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
                            				{
												// The element is first read as a plain Item; its
												// ItemClass then decides whether it is kept as is or
												// wrapped as a Journal or Note.
												Item item = new Item( reader );

                                                // The comparison is exact and case-sensitive, so
                                                // "IPM.Note" becomes a Note, while a class such as
                                                // "IPM.Note.Custom" stays a plain Item.
                                                if ( item.ItemClass == "IPM.Activity" )
                                                {
                                                    Journal journal = new Journal( item );
                                                    items.Add( journal );
                                                }
                                                else if ( item.ItemClass == "IPM.Note" )
                                                {
                                                    Note note = new Note( item );
                                                    items.Add( note );
                                                }
                                                else
                                                {
                                                    items.Add( item );
                                                }
											}
											else if ( reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                // Message elements get the same ItemClass check as
                                                // Item: "IPM.Activity" becomes a Journal, "IPM.Note"
                                                // becomes a Note, and any other class is added as
                                                // the Message itself.
                                                Message message = new Message( reader );

                                                if ( message.ItemClass == "IPM.Activity" )
                                                {
                                                    Journal journal = new Journal( message );
                                                    items.Add( journal );
                                                }
                                                else if ( message.ItemClass == "IPM.Note" )
                                                {
                                                    Note note = new Note( message );
                                                    items.Add( note );
                                                }
                                                else
                                                {
                                                    items.Add( message );
                                                }
											}
											else if ( reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                // From here on each element name maps to exactly one
                                                // type, with no ItemClass check, and the object is
                                                // added as constructed.
                                                Appointment appointment = new Appointment( reader );

												items.Add( appointment );
											}
											else if ( reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                Contact contact = new Contact( reader );

												items.Add( contact );
											}
											else if ( reader.LocalName == "DistributionList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                DistributionList dictributionList = new DistributionList( reader );

												items.Add( dictributionList );
											}
											else if ( reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                MeetingMessage meetingMessage = new MeetingMessage( reader );

												items.Add( meetingMessage );
											}
											else if ( reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                MeetingRequest meetingRequest = new MeetingRequest( reader );

												items.Add( meetingRequest );
											}
											else if ( reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                MeetingResponse meetingResponse = new MeetingResponse( reader );

												items.Add( meetingResponse );
											}
											else if ( reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                MeetingCancellation meetingCancellation = new MeetingCancellation( reader );

												items.Add( meetingCancellation );
											}
											else if ( reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                Task task = new Task( reader );

												items.Add( task );
											}
											else if ( reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                Post postItem = new Post( reader );

												items.Add( postItem );
											}
											else if ( reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                ReplyItem replyItem = new ReplyItem( reader );

												items.Add( replyItem );
											}
											else if ( reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                ForwardItem forwardItem = new ForwardItem( reader );

												items.Add( forwardItem );
											}
											else if ( reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                ReplyAllItem replyAllItem = new ReplyAllItem( reader );

												items.Add( replyAllItem );
											}
											else if ( reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                AcceptItem acceptItem = new AcceptItem( reader );

												items.Add( acceptItem );
											}
											else if ( reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem( reader );

												items.Add( tentativelyAcceptItem );
											}
											else if ( reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                DeclineItem declineItem = new DeclineItem( reader );

												items.Add( declineItem );
											}
											else if ( reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                CancelItem cancelItem = new CancelItem( reader );

												items.Add( cancelItem );
											}
											else if ( reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                RemoveItem removeItem = new RemoveItem( reader );

												items.Add( removeItem );
											}
											else if ( reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt( reader );

												items.Add( suppressReadReceipt );
											}
											else if ( reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                PostReplyItem postReplyItem = new PostReplyItem( reader );

												items.Add( postReplyItem );
											}
											else if ( reader.LocalName == "SharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
											{
                                                // An element named SharingInvitation is stored as an
                                                // AcceptSharingInvitation, so callers find it under
                                                // that type in Items.
                                                AcceptSharingInvitation sharingInvitation = new AcceptSharingInvitation( reader );

												items.Add( sharingInvitation );
                                            }
                            			}

                                        // Same stop rule as for HighlightTerms: the Items end tag,
                                        // or Items itself when self-closing.
                                        if ( reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            			{
                            				break;
                            			}

                            			reader.Read();
                            		}
                            	}

                            	// Groups is tested on the current node only, so it is handled only
                            	// when the reader meets it as a start element of this inner loop.
                            	if ( reader.LocalName == "Groups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  )
                            	{
                            		while (true)
                            		{
                            			if ( reader.IsStartElement() )
                            			{
                            				if ( reader.LocalName == "Group" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
                            				{
                                                Group group = new Group( reader );

												groups.Add( group );
                                            }
                            			}

							            // Stops on the Groups end tag, or right away when Groups
							            // is self-closing, leaving the reader there for the
							            // RootFolder check.
							            if ( reader.LocalName == "Groups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							            {
								            break;
							            }

							            reader.Read();
						            }
                            	}
                            }
								
							// Leaves the RootFolder walk on its closing node, or at once when
							// RootFolder is self-closing, so no attribute-only RootFolder causes a
							// read past it.
							if ( reader.LocalName == "RootFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}

							reader.Read();
						}
					}
				}
				
				// This is the only exit of the whole parse. The reader must reach the end of an
				// element whose name ends in ResponseMessage in the messages namespace, such as
				// FindItemResponseMessage, or a self-closing one.
				// Input that never reaches either ends only when Read throws or keeps returning
				// the same node.
				if ( reader.LocalName.EndsWith( "ResponseMessage" ) && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Moves one node at a time, so the children of unrecognised elements are walked
				// node by node and ignored, since none of them match a branch.
				reader.Read();
			}
		}

        /// <summary>
		/// Gets the indexed paging offset.
		/// </summary>
		public int IndexedPagingOffset
		{
            get { return indexedPagingOffset; }
		}

        /// <summary>
        /// Gets the numerator offset.
        /// </summary>
        public int NumeratorOffset
        {
            get { return numeratorOffset; }
        }

        /// <summary>
        /// Gets the absolute denominator.
        /// </summary>
        public int AbsoluteDenominator
        {
            get { return absoluteDenominator; }
        }

        /// <summary>
        /// Gets the flag indicating whether it is the last item in range.
        /// </summary>
        public bool IncludesLastItemInRange
        {
            get { return includesLastItemInRange; }
        }

        /// <summary>
        /// Gets the total items in view.
        /// </summary>
        public int TotalItemsInView
        {
            get { return totalItemsInView; }
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        public IList<Item> Items
        {
            // Returns the list held by this object, so changes made through it show in every later
            // read of Items.
            get { return items; }
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        public IList<Group> Groups
        {
            // Returns the list held by this object; it is empty when the response had no Groups
            // element.
            get { return groups; }
        }

        /// <summary>
        /// Gets the highlight terms.
        /// </summary>
        public IList<HighlightTerm> HighlightTerms
        {
            // Returns the list held by this object; it is empty when the response had no
            // HighlightTerms element.
            get { return highlightTerms; }
        }
	}
}
