/*
 * Reads a SearchMailboxes response from an Exchange services XML stream into a read-only object.
 * The internal constructor hands the stream to Parse, which walks the XML once in document order.
 * For each start element it recognises by local name and namespace, Parse fills either a field
 * inherited from the Response base (server version, response class and code, message text, link
 * key, message XML) or one of this class's own fields. Scalar values are read from element text,
 * while repeated children are collected by inner loops that pass the shared reader to each child
 * type's constructor. The properties only expose what Parse stored.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class SearchMailboxesResponse : Response
	{
		/// <summary>
		/// Each list starts empty and is only appended to by Parse, so a response without the
		/// matching container element exposes an empty list rather than null.
		/// </summary>
		private IList<MailboxQuery> mailboxQueries = new List<MailboxQuery>();
		/// <summary>
		/// Stays PreviewOnly when the response has no ResultType element.
		/// </summary>
		private SearchResultType resultType = SearchResultType.PreviewOnly;
		/// <summary>
		/// The four counters stay 0 when their element is missing or its text is empty.
		/// </summary>
		private int itemCount;
		private int size;
		private int pageItemCount;
		private int pageItemSize;
		private IList<KeywordStatisticsSearchResult> keywordStatisticsSearchResults = new List<KeywordStatisticsSearchResult>();
		private IList<PreviewItem> items = new List<PreviewItem>();
		private IList<FailedMailbox> failedMailboxes = new List<FailedMailbox>();
		private IList<RefinerItem> refiners = new List<RefinerItem>();
		private IList<MailboxStatisticsItem> mailboxStatisticsItems = new List<MailboxStatisticsItem>();

		/// <summary>
		/// Keeps callers from creating an empty response; instances come only from the stream
		/// constructor.
		/// </summary>
		private SearchMailboxesResponse()
		{
		}

		/// <summary>
		/// All parsing happens here, so once construction returns the object is fully filled, or an
		/// exception has already escaped.
		/// </summary>
		internal SearchMailboxesResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver, the reader does not fetch external DTDs or entities that the
			// document refers to.
			reader.XmlResolver = null;
			
			// Each nested collection loop leaves the reader on its container's end tag, and this
			// Read then moves past it.
			while (reader.Read())
			{
				if(reader.IsStartElement())
				{
					// Matching needs both local name and namespace: response-message parts use the
					// messages namespace and search data uses the types namespace, so a known name
					// in the other namespace is skipped.
					if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						serverVersionInfo = new ServerVersionInfo(reader);
					}
					else if (reader.LocalName == "SearchMailboxesResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string val = reader.GetAttribute("ResponseClass");

						// A missing or empty ResponseClass attribute leaves the base value
						// unchanged.
						if(val != null && val.Length > 0)
						{
							responseClass = Util.ParseResponseClass(val);
						}
					}
					else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{						
						// ReadString returns the element's text and leaves the reader on its end
						// tag; unlike ResponseClass, an empty code is still passed to
						// ParseResponseCode.
						string val = reader.ReadString();
						
						code = Util.ParseResponseCode(val);
					}
					else if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						messageText = reader.ReadString();
					}
					else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						descriptiveLinkKey = reader.ReadString();
					}
					else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						// ReadInnerXml keeps the child markup as a string instead of text only.
						messageXml = reader.ReadInnerXml();
					}
					else if (reader.LocalName == "Mailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
  					{
  						// This loop pattern repeats for each container below. It starts on the
  						// container's start tag, hands each matching child start tag to the
  						// child's constructor, which reads from the same reader, and ends on the
  						// container's end tag. For <Mailboxes/> the first pass sees a start
  						// element that is not MailboxQuery, then IsEmptyElement is true, so it
  						// breaks without reading further.
  						while (true)
  						{
							if (reader.IsStartElement())
							{
								// Other children, and whitespace or text nodes, are passed over by
								// the Read at the bottom of the loop.
								if (reader.LocalName == "MailboxQuery" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									MailboxQuery item = new MailboxQuery(reader);
									mailboxQueries.Add(item);
								}
							}
							if(reader.LocalName == "Mailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if(reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
								{
									break;;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "ResultType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{						
						var val = reader.ReadString();
						
						resultType = Util.ParseSearchResultType(val);
					}
					else if (reader.LocalName == "ItemCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{						
						string val = reader.ReadString();
						
						if(val != null && val.Length > 0)
						{
							// int.Parse throws on text that is not an integer or lies outside int
							// range, and that exception escapes the constructor.
							itemCount = int.Parse(val);
						}
					}
					else if (reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{						
						string val = reader.ReadString();
						
						if(val != null && val.Length > 0)
						{
							// Size is held as int, so a total over 2147483647 is stored as
							// int.MaxValue.
							long parsedSize = long.Parse(val);
							size = parsedSize > int.MaxValue ? int.MaxValue : (int)parsedSize;
						}
					}
					else if (reader.LocalName == "PageItemCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{						
						string val = reader.ReadString();
						
						if(val != null && val.Length > 0)
						{
							pageItemCount = int.Parse(val);
						}
					}
					else if (reader.LocalName == "PageItemSize" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{						
						string val = reader.ReadString();
						
						if(val != null && val.Length > 0)
						{
							pageItemSize = int.Parse(val);
						}
					}
					else if (reader.LocalName == "KeywordStats" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
  					{
  						// Same loop shape as Mailboxes, collecting KeywordStatisticsSearchResult
  						// children.
  						while (true)
  						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "KeywordStatisticsSearchResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									KeywordStatisticsSearchResult item = new KeywordStatisticsSearchResult(reader);
									keywordStatisticsSearchResults.Add(item);
								}
							}
							if(reader.LocalName == "KeywordStats" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if(reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
								{
									break;;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "PreviewItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
  					{
  						// PreviewItem children are stored in items, which the Items property
  						// exposes.
  						while (true)
  						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "PreviewItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									PreviewItem item = new PreviewItem(reader);
									items.Add(item);
								}
							}
							if(reader.LocalName == "PreviewItems" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if(reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
								{
									break;;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
  					{
  						// Same loop shape, collecting FailedMailbox children until the
  						// FailedMailboxes end tag.
  						while (true)
  						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "FailedMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									FailedMailbox item = new FailedMailbox(reader);
									failedMailboxes.Add(item);
								}
							}
							if(reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if(reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
								{
									break;;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "RefinementResults" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
  					{
  						// The container is named RefinementResults while its children are
  						// RefinerItem; both names must match for an item to be added.
  						while (true)
  						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "RefinerItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									RefinerItem item = new RefinerItem(reader);
									refiners.Add(item);
								}
							}
							if(reader.LocalName == "RefinementResults" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if(reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
								{
									break;;
								}
							}
							reader.Read();
						}
					}
					else if (reader.LocalName == "MailboxStats" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Written with one combined condition, but it stops on the same nodes as
						// the loops above: the MailboxStats end tag or a self-closing
						// MailboxStats.
						while (true)
						{
							if(reader.IsStartElement())
							{
								if(reader.LocalName == "MailboxStatisticsItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									MailboxStatisticsItem item = new MailboxStatisticsItem(reader);
									mailboxStatisticsItems.Add(item);
								}
							}

							if(reader.LocalName == "MailboxStats" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement)))
							{
								break;
							}
							else
							{
								reader.Read();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each list property returns the stored list itself, so additions or removals by a caller
		/// change what this response reports.
		/// </summary>
		public IList<MailboxQuery> MailboxQueries
		{
			get
			{
				return mailboxQueries;
			}
		}

		public SearchResultType ResultType
		{
			get
			{
				return resultType;
			}
		}

		public int ItemCount
		{
			get
			{
				return itemCount;
			}
		}

		/// <summary>
		/// Holds the clamped value from Parse, so int.MaxValue may stand for any larger total.
		/// </summary>
		public int Size
		{
			get
			{
				return size;
			}
		}

		public int PageItemCount
		{
			get
			{
				return pageItemCount;
			}
		}

		/// <summary>
		/// Holds 0 when the response carries no PageItemSize element.
		/// </summary>
		public int PageItemSize
		{
			get
			{
				return pageItemSize;
			}
		}

		public IList<KeywordStatisticsSearchResult> KeywordStatisticsSearchResults
		{
			get
			{
				return keywordStatisticsSearchResults;
			}
		}

		public IList<PreviewItem> Items
		{
			get
			{
				return items;
			}
		}

		public IList<FailedMailbox> FailedMailboxes
		{
			get
			{
				return failedMailboxes;
			}
		}

		public IList<RefinerItem> Refiners
		{
			get
			{
				return refiners;
			}
		}

		public IList<MailboxStatisticsItem> MailboxStatisticsItems
		{
			get
			{
				return mailboxStatisticsItems;
			}
		}
	}
}
